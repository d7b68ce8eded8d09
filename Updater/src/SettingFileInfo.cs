using System;

namespace Updater
{
    /// <summary>
    /// کلاس مدیریت فایل های تنظیمات
    /// </summary>
    [Serializable]
    public class SettingFileInfo
    {
        /// <summary>
        /// وضعیت
        /// </summary>
        public string Status;

        /// <summary>
        /// نام کاربری
        /// </summary>
        public string UserName;
        /// <summary>
        /// رمز ورود
        /// </summary>
        public string Password;
        
    }

    /// <summary>
    /// The type is byte-backed, so values must stay within 0–255. The numbers are explicit, with
    /// gaps at 27–29, 31–34 and 36–39.
    /// </summary>
    public enum AccessEnum : byte
    {
        /// <summary>
        /// Used as dictionary keys in LorrivioWcfManager, so renumbering a member changes which
        /// entry it reads.
        /// </summary>
        Association = 1,                        //انجمن
        /// <summary>
        /// Child members repeat their parent's name as a prefix, for example EnterData_Production
        /// under EnterData.
        /// </summary>
        EnterData = 2,                          //ورود و خروج اطلاعات
        EnterData_Production = 3,               //ورود و خروج اطلاعات تولید         
        EnterData_Delivery = 4,                 //ورود و خروج اطلاعات تحویل 
        EnterData_Remain = 5,                   //ورود و خروج اطلاعات مازاد        
        EnterData_Use = 6,                      //ورود و خروج اطلاعات مصرف        
        EnterData_Stop = 7,                     //ورود و خروج اطلاعات توقف   
        /// <summary>
        /// The Report children have their own sub-groups: Report_Association_* for 13–17,
        /// Report_Company_* for 18–23, and Report_Group_* for 24–26.
        /// </summary>
        Report = 8,                             //گزارشات
        Report_Association = 9,                 //گزارشات انجمن
        Report_Company = 10,                    //گزارشات واحدهای تولیدی و خدماتی
        Report_Group = 11,                      //گزارشات گروهی
        Report_Budget = 12,                     //گزارش سهمیه
        Report_Association_Holdings = 13,       //گزارش انجمن هلدینگ ها
        Report_Association_Regions = 14,        //گزارش انجمن مناطق
        Report_Association_Holding = 15,        //گزارش انجمن هلدینگ
        Report_Association_Region = 16,         //گزارش انجمن منطقه
        Report_Association_HoldingsRegions = 17, // گزارش انجمن هلدینگ و منطقه
        Report_Company_Production =  18,        // گزارش واحد تولیدی تولید
        Report_Company_Delivery= 19,            // گزارش واحد تولیدی تحویل
        Report_Company_ProductAndDelivery= 20,  // گزارش واحد تولیدی تولیدو تحویل
        Report_Company_Remain= 21,              // گزارش واحد تولیدی مازاد
        Report_Company_Use = 22,                // گزارش واحد تولیدی مصرف
        Report_Company_Stop= 23,                // گزارش واحد تولیدی توقف
        Report_Group_Production = 24,           // گزارش گروهی تولید
        Report_Group_Delivery = 25,             // گزارش گروهی تحویل
        Report_Group_CountryCompare = 26,       // گزارش مقایسه با کشور
        /// <summary>
        /// Monitor and MultiMediaSender are single entries with no child members.
        /// </summary>
        Monitor = 30,                           // پایش لحظه ای
        MultiMediaSender = 35,                  // ارتباطات موثر اطلاعات
        /// <summary>
        /// The Documents members run from 40 to 44, and the Setting members continue from 45 to 58.
        /// </summary>
        Documents = 40,                         // گزارشات
        Documents_ReadFile = 41,                // اسناد قابل دسترس
        Documents_AddFile = 42,                 // افزودن سند
        Documents_ModifyFile = 43,              // بروزرسانی فایل
        Documents_Admin = 44,                   // مدیریت اسناد و فایل ها
        Setting = 45,                           // تنظیمات
        Setting_Basic = 46,                     // تنظیمات اصلی
        Setting_UnitMachine = 47,               // تنظیمات واحدها و دستگاه ها
        Setting_DeliveryUse = 48,               // تنظیمات تحویل و مصرف
        Setting_Budget = 49,                    // تنظیمات سهمیه
        Setting_CompanyShare = 50,              // تنظیمات روابط عملیاتی واحدها
        Setting_Users = 51,                     // ایجاد و حذف کاربران
        /// <summary>
        /// The Setting_Basic_* members (52–58) are children of Setting_Basic (46), not of the
        /// Setting value they sit next to.
        /// </summary>
        Setting_Basic_CompanyAndUnit = 52,      // تنظیمات اصلی / واحدهای تولیدی / صنایع
        Setting_Basic_RegionAndCompany = 53,    // تنظیمات اصلی / مناطق / هلدینگ
        Setting_Basic_ProductAndDelivery = 54,  // تنظیمات اصلی / محصولات و خدمات
        Setting_Basic_Energy = 55,              // تنظیمات اصلی / انرژی
        Setting_Basic_Budget =56,               // تنظیمات اصلی / تخصیص
        Setting_Basic_Justification =57,        // تنظیمات اصلی / توجیه
        Setting_Basic_Message = 58,             // تنظیمات اصلی / پیام سیستمی

    }
}
