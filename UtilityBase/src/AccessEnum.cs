namespace UtilityBase
{
    /// <summary>
    /// Values are stored as per-user access codes, so renumbering a member changes what existing
    /// grants mean. New members need an unused code, and the byte backing caps codes at 255.
    /// </summary>
    public enum AccessEnum : byte
    {
        Association = 1,

        /// <summary>
        /// Each top-level area starts on a code ending in 1.
        /// </summary>
        EnterData                       = 11,
        EnterData_Production            = 12,
        EnterData_Delivery              = 13,
        EnterData_Remain                = 14,
        EnterData_Use                   = 15,
        EnterData_Stop                  = 16,

        Report                                  = 21,
        Report_Association                      = 22,
        Report_Company                          = 23,
        Report_Group                            = 24,
        Report_Budget                           = 25,
        Report_Builder                          = 26,
        Report_Association_Holdings             = 27,
        Report_Association_Regions              = 28,
        Report_Association_Holding              = 29,
        Report_Association_Region               = 30,
        Report_Association_HoldingsRegions      = 31,
        /// <summary>
        /// Report sub-areas run past 30 into 31-44, so numbers in the thirties and forties belong
        /// to Report, not to separate areas.
        /// </summary>
        Report_Company_Production               = 32,
        Report_Company_Delivery                 = 33,
        Report_Company_ProductAndDelivery       = 34,
        Report_Company_Remain                   = 35,
        Report_Company_Use                      = 36,
        Report_Company_Stop                     = 37,
        Report_Group_Production                 = 38,
        Report_Group_Delivery                   = 39,
        Report_Group_CountryCompare             = 40,
        Report_Builder_View                     = 41,
        Report_Builder_Create                   = 42,
        Report_Builder_Modify                   = 43,
        Report_Builder_Admin                    = 44,

        Monitor = 51,
        MultiMediaSender = 61,

        Documents                               = 71,
        Documents_ReadFile                      = 72,
        Documents_AddFile                       = 73,
        Documents_ModifyFile                    = 74,
        Documents_Admin                         = 75,

        Setting                         = 81,
        Setting_Basic                   = 82,
        Setting_CompanyAndUnit          = 83,
        Setting_UnitMachine             = 84,
        Setting_Energy                  = 85,
        Setting_DeliveryUse             = 86,
        Setting_Budget                  = 87,
        Setting_CompanyShare            = 88,
        Setting_License                 = 89,
        Setting_Users                   = 90,
        /// <summary>
        /// Setting_Basic sub-areas start at 91, after Setting_Users, rather than following
        /// Setting_Basic at 82.
        /// </summary>
        Setting_Basic_HoldingCompany    = 91,
        Setting_Basic_RegionAndCompany  = 92,
        Setting_Basic_ProductAndDelivery = 93,
        Setting_Basic_CountryAndCostum  = 94,
        Setting_Basic_Budget            = 95,
        Setting_Basic_Event             = 96,
        Setting_Basic_Post              = 97,
        Setting_Basic_Message           = 98,

        Costum = 101,

        /// <summary>
        /// Names the screens and managers read. The codes come from the server, so each one is an
        /// alias of the member that gates the same job and takes no code of its own.
        /// </summary>
        DepartmentProducOperatorReportAccess = Report_Company_Production, // ProductForm and DataEntryManager: units of the production form
        Company                         = EnterData_Delivery,           // DataEntryManager: delivery and export (Gomrok) form info
        Print                           = EnterData_Delivery,           // Forms_Delivery: unit columns of the delivery form
        EqUnit                          = EnterData_Remain,             // RemainForm: unit columns of the remain form
        Stock                           = EnterData_Remain,             // DataEntryManager.Forms_RemainGetOtherData
        MaterialDetail                  = EnterData_Use,                // UsedForm: companies and units of the use form
        UsedProductControl              = EnterData_Use,                // DataEntryManager: use form info and data
        ProductionStop                  = EnterData_Stop,               // StopForm: units of the stop form

        SignReport                      = Report_Association,           // ReportSetting: association report tab
        ResolutionReport                = Report_Company,               // ReportSetting: itemised (Tafkiky) report tab
        GroupReport                     = Report_Group,                 // ReportSetting: group report tab
        BudgetReport                    = Report_Budget,                // ReportSetting: budget tab (also gates the report-builder tab there)
        Budgets_Budgets                 = Report_Budget,                // BudgetReportSetting: company tree
        Report_Product_MajmooTolid_Show = Report_Company_Production,    // TafkikyReport: production tab
        SemiProductReportAccess         = Report_Company_Production,    // TafkikyReportSetting: opened from the production tab
        Report_Product_MajmooTahvilToolid_Show = Report_Company_Delivery, // TafkikyReport: deliveries tab
        MatarialDeliveryReportAccess    = Report_Company_Delivery,      // TafkikyReportSetting: opened from the deliveries tab
        Report_Product_MajmooTahvilToolidNMasrafToolid_Show = Report_Company_Remain, // TafkikyReport: stock tab
        بررسی_میزان_کسر_کار_کاربر       = Report_Company_Remain,        // TafkikyRemainReportSetting: opened from the stock tab
        Report_Product_MajmooMasrefToolid_Show = Report_Company_Use,    // TafkikyReport: consumption tab
        UsedMatarialReportAccess        = Report_Company_Use,           // TafkikyReportSetting: opened from the consumption tab
        Report_Product_MajmooTavaghofUToolid_Show = Report_Company_Stop, // TafkikyReport: stoppages tab
        گزارشگروهی_تولید                = Report_Group_Production,      // GroupReport: production tab
        گزارشگروهی_تحویل                = Report_Group_Delivery,        // GroupReport: delivery tab
        Setting_Budget_Fields           = Report_Group_Delivery,        // DeliveryGroupReportSetting: company tree of the delivery tab
        گزارشگروهی_مقایسه               = Report_Group_CountryCompare,  // GroupReport: compare tab
        key_Production                  = Report_Group_CountryCompare,  // CompareGroupReportSetting: company tree of the compare tab
        گزارشگروهی_تولید_تحویل          = Report_Company_ProductAndDelivery, // GroupReport: production-and-delivery tab, the only screen of that report
        ViewAndSet                      = Report_Company_ProductAndDelivery, // ToolidTahvilReportSetting: company tree of that tab

        Production                      = Monitor,                      // MonitorDataManager: companies and units of the charts
        ucMultiMediaReader              = Monitor,                      // MultimediaReciever: scheduled media played on the monitors
        ucMultiMediaSender              = MultiMediaSender,             // MultimediaSenderManager
        SpacesManagement                = Documents,                    // BankManager: companies of the document bank

        سیستم                           = Setting_Users,                // SettingManager: access levels and users
        امور_صنف                        = Setting_Basic_Post,           // SettingManager: posts and their accesses
        مدیریت_فروش                     = Setting_DeliveryUse,          // SettingManager: second delivery and packet types
        مدیریت_تولید                    = Setting_UnitMachine           // SettingManager: machines of the units
    };
}
