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

        Costum = 101
    };
}
