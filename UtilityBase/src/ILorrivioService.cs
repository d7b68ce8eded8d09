namespace UtilityBase {
    using System.ServiceModel;
    using System.Collections.Generic;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference2.ILorrivioService")]
    public interface ILorrivioService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Question_DeleteQuestion", ReplyAction="http://tempuri.org/ILorrivioService/Question_DeleteQuestionResponse")]
        void Question_DeleteQuestion(int UserId, int QuestionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Question_GetActiveQuestions", ReplyAction="http://tempuri.org/ILorrivioService/Question_GetActiveQuestionsResponse")]
        UtilityBase.QuestionInfo[] Question_GetActiveQuestions(int UserId, int TopicId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Question_GetUnActiveQuestions", ReplyAction="http://tempuri.org/ILorrivioService/Question_GetUnActiveQuestionsResponse")]
        UtilityBase.QuestionInfo[] Question_GetUnActiveQuestions(int UserId, int TopicId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Question_AddTopic", ReplyAction="http://tempuri.org/ILorrivioService/Question_AddTopicResponse")]
        int Question_AddTopic(int UserId, string Topic);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Question_EditTopic", ReplyAction="http://tempuri.org/ILorrivioService/Question_EditTopicResponse")]
        void Question_EditTopic(int UserId, short Id, string Topic);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Question_DeleteTopic", ReplyAction="http://tempuri.org/ILorrivioService/Question_DeleteTopicResponse")]
        void Question_DeleteTopic(int UserId, int Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Question_GetTopics", ReplyAction="http://tempuri.org/ILorrivioService/Question_GetTopicsResponse")]
        System.Collections.Generic.KeyValuePair<short, string>[] Question_GetTopics(int UserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_AddNode", ReplyAction="http://tempuri.org/ILorrivioService/Report_AddNodeResponse")]
        string Report_AddNode(string ParentID, string NodeName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_EditNode", ReplyAction="http://tempuri.org/ILorrivioService/Report_EditNodeResponse")]
        void Report_EditNode(string NodeID, string NewNodeName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_DeleteNode", ReplyAction="http://tempuri.org/ILorrivioService/Report_DeleteNodeResponse")]
        void Report_DeleteNode(string NodeID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_GetNodes", ReplyAction="http://tempuri.org/ILorrivioService/Report_GetNodesResponse")]
        Node[] Report_GetNodes();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_AddReport", ReplyAction="http://tempuri.org/ILorrivioService/Report_AddReportResponse")]
        int Report_AddReport(string parentNodeID, string FileName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_RenameReportFile", ReplyAction="http://tempuri.org/ILorrivioService/Report_RenameReportFileResponse")]
        void Report_RenameReportFile(int fileId, string newName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_EditReportFile", ReplyAction="http://tempuri.org/ILorrivioService/Report_EditReportFileResponse")]
        void Report_EditReportFile(int id, byte[] FileContent);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_DeleteReportFile", ReplyAction="http://tempuri.org/ILorrivioService/Report_DeleteReportFileResponse")]
        void Report_DeleteReportFile(int fileID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_GetReportFiles", ReplyAction="http://tempuri.org/ILorrivioService/Report_GetReportFilesResponse")]
        UtilityBase.ReportDetail[] Report_GetReportFiles(string NodeID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_RecieveFile", ReplyAction="http://tempuri.org/ILorrivioService/Report_RecieveFileResponse")]
        byte[] Report_RecieveFile(int FileID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_GetReportParameter", ReplyAction="http://tempuri.org/ILorrivioService/Report_GetReportParameterResponse")]
        UtilityBase.Report_Variable[] Report_GetReportParameter(int userId, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_GetReportView", ReplyAction="http://tempuri.org/ILorrivioService/Report_GetReportViewResponse")]
        int Report_GetReportView(int userId, int id, UtilityBase.Report_Variable[] Variables, int bufferSize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_GetReportFile", ReplyAction="http://tempuri.org/ILorrivioService/Report_GetReportFileResponse")]
        int Report_GetReportFile(int userId, int fileId, int bufferSize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_SetReportFile", ReplyAction="http://tempuri.org/ILorrivioService/Report_SetReportFileResponse")]
        void Report_SetReportFile(int userId, int reportId, int fileSize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Association_EditCustoms", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Association_EditCustomsResponse")]
        void Setting_Association_EditCustoms(int userId, string customsId, string customsName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Association_DeleteCustoms", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Association_DeleteCustomsResponse")]
        void Setting_Association_DeleteCustoms(int userId, string customsId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Association_GetAllCustoms", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Association_GetAllCustomsResponse")]
        System.Collections.Generic.KeyValuePair<string, string>[] Setting_Association_GetAllCustoms(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Association_AddCountry", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Association_AddCountryResponse")]
        string Setting_Association_AddCountry(int userId, string countryName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Association_EditCountry", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Association_EditCountryResponse")]
        void Setting_Association_EditCountry(int userId, string countryId, string countryName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Association_DeleteCountry", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Association_DeleteCountryResponse")]
        void Setting_Association_DeleteCountry(int userId, string countryId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Association_GetAllCountry", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Association_GetAllCountryResponse")]
        System.Collections.Generic.KeyValuePair<string, string>[] Setting_Association_GetAllCountry(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Association_AddTypeOfPrice", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Association_AddTypeOfPriceResponse")]
        string Setting_Association_AddTypeOfPrice(int userId, string typeOfPriceName, int price);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Association_EditTypeOfPrice", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Association_EditTypeOfPriceResponse")]
        void Setting_Association_EditTypeOfPrice(int userId, string typeOfPriceId, string typeOfPriceName, int price);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Association_DeleteTypeOfPrice", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Association_DeleteTypeOfPriceResponse")]
        void Setting_Association_DeleteTypeOfPrice(int userId, string typeOfPriceId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Association_GetAllTypeOfPrice", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Association_GetAllTypeOfPriceResponse")]
        System.Collections.Generic.KeyValuePair<System.Collections.Generic.KeyValuePair<string, string>, int>[] Setting_Association_GetAllTypeOfPrice(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Association_SetCountryCustoms", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Association_SetCountryCustomsResponse")]
        void Setting_Association_SetCountryCustoms(int userId, string[] countryId, string customsId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Association_GetCountryCustoms", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Association_GetCountryCustomsResponse")]
        string[] Setting_Association_GetCountryCustoms(int userId, string customsId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/SystemNews_AddNews", ReplyAction="http://tempuri.org/ILorrivioService/SystemNews_AddNewsResponse")]
        int SystemNews_AddNews(int userId, string NewsText, System.DateTime Start, System.DateTime End);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/SystemNews_UpdateNews", ReplyAction="http://tempuri.org/ILorrivioService/SystemNews_UpdateNewsResponse")]
        void SystemNews_UpdateNews(int userId, int Id, string NewsText, System.DateTime Start, System.DateTime End);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/SystemNews_deleteNews", ReplyAction="http://tempuri.org/ILorrivioService/SystemNews_deleteNewsResponse")]
        void SystemNews_deleteNews(int userId, int Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/SystemNews_GetAllNews", ReplyAction="http://tempuri.org/ILorrivioService/SystemNews_GetAllNewsResponse")]
        System.Collections.Generic.Dictionary<int, string> SystemNews_GetAllNews(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/SystemNews_GetNewNews", ReplyAction="http://tempuri.org/ILorrivioService/SystemNews_GetNewNewsResponse")]
        System.Collections.Generic.Dictionary<int, string> SystemNews_GetNewNews(int userId, int[] RecievedNews);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/UserNews_AddNews", ReplyAction="http://tempuri.org/ILorrivioService/UserNews_AddNewsResponse")]
        int UserNews_AddNews(int userId, int SelectedUserId, string NewsText, System.DateTime Start, System.DateTime End);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/UserNews_UpdateNews", ReplyAction="http://tempuri.org/ILorrivioService/UserNews_UpdateNewsResponse")]
        void UserNews_UpdateNews(int userId, int Id, string NewsText, System.DateTime Start, System.DateTime End);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/UserNews_GetUsersList", ReplyAction="http://tempuri.org/ILorrivioService/UserNews_GetUsersListResponse")]
        UtilityBase.IdName[] UserNews_GetUsersList(int userId, int NewsId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/UserNews_UpdateUsers", ReplyAction="http://tempuri.org/ILorrivioService/UserNews_UpdateUsersResponse")]
        void UserNews_UpdateUsers(int userId, int NewsId, string NewsText, int[] UserIds, System.DateTime Start, System.DateTime End);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/UserNews_deleteNews", ReplyAction="http://tempuri.org/ILorrivioService/UserNews_deleteNewsResponse")]
        void UserNews_deleteNews(int userId, int Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/UserNews_GetAllNews", ReplyAction="http://tempuri.org/ILorrivioService/UserNews_GetAllNewsResponse")]
        System.Collections.Generic.Dictionary<int, string> UserNews_GetAllNews(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/UserNews_GetAllNewsList", ReplyAction="http://tempuri.org/ILorrivioService/UserNews_GetAllNewsListResponse")]
        System.Collections.Generic.Dictionary<int, string> UserNews_GetAllNewsList(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/UserNews_GetNewNews", ReplyAction="http://tempuri.org/ILorrivioService/UserNews_GetNewNewsResponse")]
        System.Collections.Generic.Dictionary<int, string> UserNews_GetNewNews(int userId, int[] RecievedNews);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Department_GetAllCompany", ReplyAction="http://tempuri.org/ILorrivioService/Department_GetAllCompanyResponse")]
        UtilityBase.IdName[] Department_GetAllCompany();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Department_GetDeliveryFormInfo", ReplyAction="http://tempuri.org/ILorrivioService/Department_GetDeliveryFormInfoResponse")]
        UtilityBase.DeliveryFormInfo1 Department_GetDeliveryFormInfo(int userId, int companyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Department_GetDeliveryData", ReplyAction="http://tempuri.org/ILorrivioService/Department_GetDeliveryDataResponse")]
        System.Collections.Generic.KeyValuePair<string, double>[] Department_GetDeliveryData(int userId, System.DateTime date, int[] unitIds, int deliveryType, int seconddeliveryType, int materialType, string dest1, string dest2, string dest3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Department_ModifyDeliveryData", ReplyAction="http://tempuri.org/ILorrivioService/Department_ModifyDeliveryDataResponse")]
        System.Collections.Generic.KeyValuePair<string, string> Department_ModifyDeliveryData(int userId, System.DateTime date, System.Collections.Generic.KeyValuePair<string, double>[] data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Department_GetExportFormInfo", ReplyAction="http://tempuri.org/ILorrivioService/Department_GetExportFormInfoResponse")]
        UtilityBase.ExportFormInfo Department_GetExportFormInfo(int userId, int companyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Department_GetExportData", ReplyAction="http://tempuri.org/ILorrivioService/Department_GetExportDataResponse")]
        System.Collections.Generic.KeyValuePair<string, double>[] Department_GetExportData(int userId, System.DateTime date, int companyId, int materialType, string dest1, string dest2, string dest3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Department_ModifyExportData", ReplyAction="http://tempuri.org/ILorrivioService/Department_ModifyExportDataResponse")]
        void Department_ModifyExportData(int userId, System.DateTime date, System.Collections.Generic.KeyValuePair<string, double>[] data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Department_GetRemainCementFormInfo", ReplyAction="http://tempuri.org/ILorrivioService/Department_GetRemainCementFormInfoResponse")]
        System.Collections.Generic.KeyValuePair<int, string>[] Department_GetRemainCementFormInfo(int userId, int unitId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Department_GetProductionFormInfo", ReplyAction="http://tempuri.org/ILorrivioService/Department_GetProductionFormInfoResponse")]
        UtilityBase.ProductionFormInfo Department_GetProductionFormInfo(int userId, int unitId, int machineTypeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Department_GetProductionData", ReplyAction="http://tempuri.org/ILorrivioService/Department_GetProductionDataResponse")]
        System.Collections.Generic.KeyValuePair<string, double>[] Department_GetProductionData(int userId, System.DateTime date, int[] unitIds, int machineTypeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Department_ModifyProductionData", ReplyAction="http://tempuri.org/ILorrivioService/Department_ModifyProductionDataResponse")]
        void Department_ModifyProductionData(int userId, System.DateTime date, System.Collections.Generic.KeyValuePair<string, double>[] data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Department_GetRemainForminfo", ReplyAction="http://tempuri.org/ILorrivioService/Department_GetRemainForminfoResponse")]
        System.Collections.Generic.KeyValuePair<int, string>[] Department_GetRemainForminfo(int userId, int machineTypeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Department_GetRemainData", ReplyAction="http://tempuri.org/ILorrivioService/Department_GetRemainDataResponse")]
        System.Collections.Generic.KeyValuePair<string, double>[] Department_GetRemainData(int userId, System.DateTime Date, int[] unitIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Department_ModifyRemainData", ReplyAction="http://tempuri.org/ILorrivioService/Department_ModifyRemainDataResponse")]
        void Department_ModifyRemainData(int userId, System.DateTime Date, System.Collections.Generic.KeyValuePair<string, double>[] RemainData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Department_GetUsedFormInfo", ReplyAction="http://tempuri.org/ILorrivioService/Department_GetUsedFormInfoResponse")]
        UtilityBase.UsedFormInfo Department_GetUsedFormInfo(int userId, int unitId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Department_GetUsedData", ReplyAction="http://tempuri.org/ILorrivioService/Department_GetUsedDataResponse")]
        System.Collections.Generic.KeyValuePair<string, double>[] Department_GetUsedData(int userId, System.DateTime date, int[] unitIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Department_ModifyUsedData", ReplyAction="http://tempuri.org/ILorrivioService/Department_ModifyUsedDataResponse")]
        void Department_ModifyUsedData(int userId, int companyId, System.DateTime date, System.Collections.Generic.KeyValuePair<string, double>[] usedData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Department_GetEventData", ReplyAction="http://tempuri.org/ILorrivioService/Department_GetEventDataResponse")]
        UtilityBase.EventInfo[] Department_GetEventData(int userId, int machineId, System.DateTime startDateTime, System.DateTime endDateTime);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Department_SetEventData", ReplyAction="http://tempuri.org/ILorrivioService/Department_SetEventDataResponse")]
        int Department_SetEventData(int userId, int machineId, UtilityBase.EventInfo eventInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Department_DeleteEventData", ReplyAction="http://tempuri.org/ILorrivioService/Department_DeleteEventDataResponse")]
        void Department_DeleteEventData(int userId, int eventInfo_Id);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ILorrivioService/Report_GetForm_Production", ReplyAction = "http://tempuri.org/ILorrivioService/Report_GetForm_ProductionResponse")]
        UtilityBase.Report_Form_Production Report_GetForm_Production(int userId, int companyId, int machineTypeId, int[] selectedUnits);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_GetData_Production", ReplyAction="http://tempuri.org/ILorrivioService/Report_GetData_ProductionResponse")]
        UtilityBase.Report_Data_Production Report_GetData_Production(int userId, int companyId, int machineTypeId, int[] selectedUnitId, System.DateTime start, System.DateTime end);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_GetForm_Delivery", ReplyAction="http://tempuri.org/ILorrivioService/Report_GetForm_DeliveryResponse")]
        UtilityBase.Report_Form_Delivery Report_GetForm_Delivery(int userId, int[] selectedUnits);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_GetData_Delivery", ReplyAction="http://tempuri.org/ILorrivioService/Report_GetData_DeliveryResponse")]
        System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, double>>>>> Report_GetData_Delivery(int userId, int[] selectedUnitId, System.DateTime start, System.DateTime end);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_GetForm_Remain", ReplyAction="http://tempuri.org/ILorrivioService/Report_GetForm_RemainResponse")]
        UtilityBase.Report_Form_Remain Report_GetForm_Remain(int userId, int[] selectedUnits);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_GetData_Remain", ReplyAction="http://tempuri.org/ILorrivioService/Report_GetData_RemainResponse")]
        System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, double>> Report_GetData_Remain(int userId, int[] selectedUnitId, System.DateTime date);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_Use", ReplyAction="http://tempuri.org/ILorrivioService/Report_UseResponse")]
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>>> Report_Use(int userId, int[] selectedUnitId, System.DateTime start, System.DateTime end);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_Production_Group_Month", ReplyAction="http://tempuri.org/ILorrivioService/Report_Production_Group_MonthResponse")]
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>>>> Report_Production_Group_Month(int userId, System.Collections.Generic.Dictionary<int, int[]> companyId_and_Units, int[] machineTypeIds, int budgetId, int year_sh, int startMonth_sh, int endMonth_sh, int compareYear_sh, int[] selectedItems, bool showMonths);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_Production_Group_Year", ReplyAction="http://tempuri.org/ILorrivioService/Report_Production_Group_YearResponse")]
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>>>> Report_Production_Group_Year(int userId, System.Collections.Generic.Dictionary<int, int[]> companyId_and_Units, int[] machineTypeIds, int budgetId, int year_sh, int compareYear_Start_sh, int compareYear_End_sh);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_Production_Group_TimeLine", ReplyAction="http://tempuri.org/ILorrivioService/Report_Production_Group_TimeLineResponse")]
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>>>> Report_Production_Group_TimeLine(int userId, System.Collections.Generic.Dictionary<int, int[]> companyId_and_Units, int[] machineTypeIds, int budgetId, System.DateTime start, System.DateTime end);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_Delivery_Group_Month", ReplyAction="http://tempuri.org/ILorrivioService/Report_Delivery_Group_MonthResponse")]
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>>>>> Report_Delivery_Group_Month(int userId, System.Collections.Generic.Dictionary<int, int[]> companyId_and_Units, int budgetId, int year_sh, int startMonth_sh, int endMonth_sh, int compareYear_sh, int[] selectedItems, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, int[]>> selectedParts, bool showMonths);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_Delivery_Group_Year", ReplyAction="http://tempuri.org/ILorrivioService/Report_Delivery_Group_YearResponse")]
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>>>>> Report_Delivery_Group_Year(int userId, System.Collections.Generic.Dictionary<int, int[]> companyId_and_Units, int budgetId, int year_sh, int compareYear_Start_sh, int compareYear_End_sh, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, int[]>> selectedParts);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_Delivery_Group_TimeLine", ReplyAction="http://tempuri.org/ILorrivioService/Report_Delivery_Group_TimeLineResponse")]
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>>>>> Report_Delivery_Group_TimeLine(int userId, System.Collections.Generic.Dictionary<int, int[]> companyId_and_Units, int budgetId, System.DateTime start, System.DateTime end, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, int[]>> selectedParts);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_Production_Group_Month2", ReplyAction="http://tempuri.org/ILorrivioService/Report_Production_Group_Month2Response")]
        System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, double[]>>>> Report_Production_Group_Month2(int userId, System.Collections.Generic.Dictionary<int, int[]> companyId_and_Units, int[] machineTypeIds, int budgetId, int year_sh, int startMonth_sh, int endMonth_sh, int compareYear_sh, int[] selectedItems, bool showMonths);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_Production_Group_Year2", ReplyAction="http://tempuri.org/ILorrivioService/Report_Production_Group_Year2Response")]
        System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, double[]>>>> Report_Production_Group_Year2(int userId, System.Collections.Generic.Dictionary<int, int[]> companyId_and_Units, int[] machineTypeIds, int budgetId, int year_sh, int compareYear_Start_sh, int compareYear_End_sh);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_Production_Group_TimeLine2", ReplyAction="http://tempuri.org/ILorrivioService/Report_Production_Group_TimeLine2Response")]
        System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, double[]>>>> Report_Production_Group_TimeLine2(int userId, System.Collections.Generic.Dictionary<int, int[]> companyId_and_Units, int[] machineTypeIds, int budgetId, System.DateTime start, System.DateTime end);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_Delivery_Group_Month2", ReplyAction="http://tempuri.org/ILorrivioService/Report_Delivery_Group_Month2Response")]
        System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, double[]>>>>> Report_Delivery_Group_Month2(int userId, System.Collections.Generic.Dictionary<int, int[]> companyId_and_Units, int budgetId, int year_sh, int startMonth_sh, int endMonth_sh, int compareYear_sh, int[] selectedItems, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, int[]>> selectedParts, bool showMonths);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_Delivery_Group_Year2", ReplyAction="http://tempuri.org/ILorrivioService/Report_Delivery_Group_Year2Response")]
        System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, double[]>>>>> Report_Delivery_Group_Year2(int userId, System.Collections.Generic.Dictionary<int, int[]> companyId_and_Units, int budgetId, int year_sh, int compareYear_Start_sh, int compareYear_End_sh, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, int[]>> selectedParts);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_Delivery_Group_TimeLine2", ReplyAction="http://tempuri.org/ILorrivioService/Report_Delivery_Group_TimeLine2Response")]
        System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, double[]>>>>> Report_Delivery_Group_TimeLine2(int userId, System.Collections.Generic.Dictionary<int, int[]> companyId_and_Units, int budgetId, System.DateTime start, System.DateTime end, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, int[]>> selectedParts);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_Compare_Group_Month", ReplyAction="http://tempuri.org/ILorrivioService/Report_Compare_Group_MonthResponse")]
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>>>> Report_Compare_Group_Month(int userId, int[] selectedCompanies, int year_sh, int startMonth_sh, int endMonth_sh, int compareYear_sh, int[] selectedItems, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, int[]>> selectedParts, bool showMonths);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_Compare_Group_Year", ReplyAction="http://tempuri.org/ILorrivioService/Report_Compare_Group_YearResponse")]
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>>>> Report_Compare_Group_Year(int userId, int[] selectedCompanies, int year_sh, int compareYear_Start_sh, int compareYear_End_sh, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, int[]>> selectedParts);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_Budget_Month", ReplyAction="http://tempuri.org/ILorrivioService/Report_Budget_MonthResponse")]
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>>>>> Report_Budget_Month(int userId, System.Collections.Generic.Dictionary<int, int[]> companyId_and_Units, int budgetId, int year_sh, int startMonth_sh, int endMonth_sh, int[] selectedMaterialTypes, System.Collections.Generic.Dictionary<int, int[]> selectedDelivery, bool product, bool showMonths, bool showWeeks);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_Budget_TimeLine", ReplyAction="http://tempuri.org/ILorrivioService/Report_Budget_TimeLineResponse")]
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>>>> Report_Budget_TimeLine(int userId, System.Collections.Generic.Dictionary<int, int[]> companyId_and_Units, int budgetId, System.DateTime start, System.DateTime end, int[] selectedMaterialTypes, System.Collections.Generic.Dictionary<int, int[]> selectedDelivery, bool product);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_Budget_Month2", ReplyAction="http://tempuri.org/ILorrivioService/Report_Budget_Month2Response")]
        System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, double[]>>>>> Report_Budget_Month2(int userId, System.Collections.Generic.Dictionary<int, int[]> companyId_and_Units, int budgetId, int year_sh, int startMonth_sh, int endMonth_sh, int[] selectedMaterialTypes, System.Collections.Generic.Dictionary<int, int[]> selectedDelivery, bool product, bool showMonths, bool showWeeks);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_Budget_TimeLine2", ReplyAction="http://tempuri.org/ILorrivioService/Report_Budget_TimeLine2Response")]
        System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, double[]>>>> Report_Budget_TimeLine2(int userId, System.Collections.Generic.Dictionary<int, int[]> companyId_and_Units, int budgetId, System.DateTime start, System.DateTime end, int[] selectedMaterialTypes, System.Collections.Generic.Dictionary<int, int[]> selectedDelivery, bool product);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_ProductDelivery_Month", ReplyAction="http://tempuri.org/ILorrivioService/Report_ProductDelivery_MonthResponse")]
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>>>>> Report_ProductDelivery_Month(int userId, System.Collections.Generic.Dictionary<int, int[]> companyId_and_Units, int year_sh, int startMonth_sh, int endMonth_sh, int[] selectedMaterialTypes, System.Collections.Generic.Dictionary<int, int[]> selectedDelivery, bool product, bool showMonths, bool showWeeks);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_ProductDelivery_TimeLine", ReplyAction="http://tempuri.org/ILorrivioService/Report_ProductDelivery_TimeLineResponse")]
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>>>> Report_ProductDelivery_TimeLine(int userId, System.Collections.Generic.Dictionary<int, int[]> companyId_and_Units, System.DateTime start, System.DateTime end, int[] selectedMaterialTypes, System.Collections.Generic.Dictionary<int, int[]> selectedDelivery, bool product);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_Association_Holdings", ReplyAction="http://tempuri.org/ILorrivioService/Report_Association_HoldingsResponse")]
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>> Report_Association_Holdings(int userId, short startYear, short endYear, short[] selectedMonths, int showType, int[] selectedItems);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_Association_Holdings_TimeLine", ReplyAction="http://tempuri.org/ILorrivioService/Report_Association_Holdings_TimeLineResponse")]
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>> Report_Association_Holdings_TimeLine(int userId, short startYear, short startMonth, short endYear, short endMonth, int showType, int[] selectedItems);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_Association_Regions", ReplyAction="http://tempuri.org/ILorrivioService/Report_Association_RegionsResponse")]
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>>>>>>>>> Report_Association_Regions(int userId, short startYear, short endYear, short[] selectedMonths, int showType, int[] selectedItems);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_Association_Regions_TimeLine", ReplyAction="http://tempuri.org/ILorrivioService/Report_Association_Regions_TimeLineResponse")]
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>>>>>>>>> Report_Association_Regions_TimeLine(int userId, short startYear, short startMonth, short endYear, short endMonth, int showType, int[] selectedItems);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_Association_Holding", ReplyAction="http://tempuri.org/ILorrivioService/Report_Association_HoldingResponse")]
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>> Report_Association_Holding(int userId, int holdingId, short startYear, short endYear, short[] selectedMonths, int showType, int[] selectedItems);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_Association_Holding_TimeLine", ReplyAction="http://tempuri.org/ILorrivioService/Report_Association_Holding_TimeLineResponse")]
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>> Report_Association_Holding_TimeLine(int userId, int holdingId, short startYear, short startMonth, short endYear, short endMonth, int showType, int[] selectedItems);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_Association_Region", ReplyAction="http://tempuri.org/ILorrivioService/Report_Association_RegionResponse")]
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>>>>>>>>> Report_Association_Region(int userId, string regionId, short startYear, short endYear, short[] selectedMonths, int showType, int[] selectedItems);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_Association_Region_TimeLine", ReplyAction="http://tempuri.org/ILorrivioService/Report_Association_Region_TimeLineResponse")]
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>>>>>>>>> Report_Association_Region_TimeLine(int userId, string regionId, short startYear, short startMonth, short endYear, short endMonth, int showType, int[] selectedItems);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_Association_HoldingsRegions", ReplyAction="http://tempuri.org/ILorrivioService/Report_Association_HoldingsRegionsResponse")]
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>> Report_Association_HoldingsRegions(int userId, short startYear, short endYear, short[] selectedMonths, int showType, int[] selectedItems);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Report_Association_HoldingsRegions_TimeLine", ReplyAction="http://tempuri.org/ILorrivioService/Report_Association_HoldingsRegions_TimeLineResponse")]
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>> Report_Association_HoldingsRegions_TimeLine(int userId, short startYear, short startMonth, short endYear, short endMonth, int showType, int[] selectedItems);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Question_AddQuestion", ReplyAction="http://tempuri.org/ILorrivioService/Question_AddQuestionResponse")]
        int Question_AddQuestion(int UserId, UtilityBase.QuestionInfo Info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Question_EditQuestion", ReplyAction="http://tempuri.org/ILorrivioService/Question_EditQuestionResponse")]
        void Question_EditQuestion(int UserId, UtilityBase.QuestionInfo Info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_RenameCompany", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_RenameCompanyResponse")]
        void Setting_Department_RenameCompany(int userId, string companyName, string newName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_RenameUnit", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_RenameUnitResponse")]
        void Setting_Department_RenameUnit(int userId, int unitId, string newName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_RenameMaterial", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_RenameMaterialResponse")]
        void Setting_Department_RenameMaterial(int userId, int materialId, string newName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_EditMachine", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_EditMachineResponse")]
        void Setting_Department_EditMachine(int userId, UtilityBase.MachineDetail machineDetail);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_DeleteCompany", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_DeleteCompanyResponse")]
        void Setting_Department_DeleteCompany(int userId, string companyName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_DeleteUnit", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_DeleteUnitResponse")]
        void Setting_Department_DeleteUnit(int userId, int unitId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_DeleteMaterial", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_DeleteMaterialResponse")]
        void Setting_Department_DeleteMaterial(int userId, int materialId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_DeleteMachine", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_DeleteMachineResponse")]
        void Setting_Department_DeleteMachine(int userId, int machineId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_AddDeliveryType", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_AddDeliveryTypeResponse")]
        int Setting_Department_AddDeliveryType(int userId, string typeName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_RenameDeliveryType", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_RenameDeliveryTypeResponse")]
        void Setting_Department_RenameDeliveryType(int userId, int DeliveryTypeId, string newName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_GetDeliveryTypes", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_GetDeliveryTypesResponse")]
        UtilityBase.IdName[] Setting_Department_GetDeliveryTypes();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_DeleteDeliveryType", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_DeleteDeliveryTypeResponse")]
        void Setting_Department_DeleteDeliveryType(int userId, string typeName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_AddDeliverySecondType", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_AddDeliverySecondTypeResponse")]
        int Setting_Department_AddDeliverySecondType(int userId, string secondTypeName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_RenameDeliverySecondType", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_RenameDeliverySecondTypeResponse")]
        void Setting_Department_RenameDeliverySecondType(int userId, int DeliverySecondTypeId, string secondTypeName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_GetDeliverySecondTypes", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_GetDeliverySecondTypesResponse")]
        UtilityBase.IdName[] Setting_Department_GetDeliverySecondTypes(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_DeleteDeliverySecondType", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_DeleteDeliverySecondTypeResponse")]
        void Setting_Department_DeleteDeliverySecondType(int userId, string secondTypeName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_AddPacketType", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_AddPacketTypeResponse")]
        int Setting_Department_AddPacketType(int userId, string packetName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_GetPacketTypeList", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_GetPacketTypeListResponse")]
        UtilityBase.IdName[] Setting_Department_GetPacketTypeList();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_DeletePacketType", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_DeletePacketTypeResponse")]
        void Setting_Department_DeletePacketType(int userId, string packetName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_RenamePacketType", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_RenamePacketTypeResponse")]
        void Setting_Department_RenamePacketType(int userId, int PacketTypeId, string newName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_AddPacketSecondType", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_AddPacketSecondTypeResponse")]
        int Setting_Department_AddPacketSecondType(int userId, string packetName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_GetPacketSecondTypeList", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_GetPacketSecondTypeListResponse")]
        UtilityBase.IdName[] Setting_Department_GetPacketSecondTypeList(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_DeletePacketSecondType", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_DeletePacketSecondTypeResponse")]
        void Setting_Department_DeletePacketSecondType(int userId, string packetName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_RenamePacketSecondType", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_RenamePacketSecondTypeResponse")]
        void Setting_Department_RenamePacketSecondType(int userId, int PacketTypeId, string newName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_SetFirstAndSecondPacketType", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_SetFirstAndSecondPacketTypeResponse")]
        void Setting_Department_SetFirstAndSecondPacketType(int userId, string[] secondPacketIdList, int firstPacketId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_GetSecondPacketType", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_GetSecondPacketTypeResponse")]
        UtilityBase.IdName[] Setting_Department_GetSecondPacketType(int userId, int firstPacketId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_SetFirstAndSecondDeliveryType", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_SetFirstAndSecondDeliveryTypeResponse")]
        void Setting_Department_SetFirstAndSecondDeliveryType(int userId, string[] secondDeliveryIdList, int firstDeliveryId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_GetSecondDeliveryType", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_GetSecondDeliveryTypeResponse")]
        UtilityBase.IdName[] Setting_Department_GetSecondDeliveryType(int userId, int firstDeliveryId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_GetMachineList", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_GetMachineListResponse")]
        UtilityBase.IdName[] Setting_Department_GetMachineList(int unitId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_GetMachineDetail", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_GetMachineDetailResponse")]
        UtilityBase.MachineDetail Setting_Department_GetMachineDetail(int machineId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_GetMachineTypes", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_GetMachineTypesResponse")]
        UtilityBase.IdName[] Setting_Department_GetMachineTypes();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_GetAllFields", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_GetAllFieldsResponse")]
        UtilityBase.IdName[] Setting_Department_GetAllFields();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_GetFields", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_GetFieldsResponse")]
        UtilityBase.IdName[] Setting_Department_GetFields(int machineId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_GetMaterials", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_GetMaterialsResponse")]
        UtilityBase.IdName[] Setting_Department_GetMaterials(int MaterialTypeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_GetProductedMaterials", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_GetProductedMaterialsResponse")]
        UtilityBase.IdName[] Setting_Department_GetProductedMaterials(int userId, UtilityBase.PartType partType, int partId, int MaterialTypeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_GetDeliveryMaterials", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_GetDeliveryMaterialsResponse")]
        UtilityBase.IdName[] Setting_Department_GetDeliveryMaterials(int userId, int unitId, int deliveryTypeId, int packetTypeId, int deliverySecondTypeId, int packetSecondTypeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_SetDeliveryMaterials", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_SetDeliveryMaterialsResponse")]
        void Setting_Department_SetDeliveryMaterials(int userId, int unitId, int deliveryTypeId, int packetTypeId, int[] MaterialsId, int deliverySecondTypeId, int packetSecondTypeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Budget_AddBudgetType", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Budget_AddBudgetTypeResponse")]
        int Setting_Budget_AddBudgetType(int userId, string name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Budget_RenameBudgetType", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Budget_RenameBudgetTypeResponse")]
        void Setting_Budget_RenameBudgetType(int userId, int budgetId, string newName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Budget_DeleteBudgetType", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Budget_DeleteBudgetTypeResponse")]
        void Setting_Budget_DeleteBudgetType(int userId, int budgetId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Budget_GetBudgetTypes", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Budget_GetBudgetTypesResponse")]
        System.Collections.Generic.KeyValuePair<int, string>[] Setting_Budget_GetBudgetTypes(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Budget_SetTimeRange", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Budget_SetTimeRangeResponse")]
        void Setting_Budget_SetTimeRange(int userId, int companyId, int budgetId, int shamsiYear, System.DateTime start);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Budget_GetTimeRange", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Budget_GetTimeRangeResponse")]
        System.Collections.Generic.KeyValuePair<System.DateTime, System.DateTime> Setting_Budget_GetTimeRange(int companyId, int budgetId, int shamsiYear);
   
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Budget_Day_SetProductionBudget", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Budget_Day_SetProductionBudgetResponse")]
        void Setting_Budget_Day_SetProductionBudget(int userId, int budgetId, int machineId, UtilityBase.DayBudget[] data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Budget_Month_SetProductionBudget", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Budget_Month_SetProductionBudgetResponse")]
        void Setting_Budget_Month_SetProductionBudget(int userId, int budgetId, int companyId, int machineId, int year_sh, UtilityBase.MonthBudget[] data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Budget_Year_SetProductionBudget", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Budget_Year_SetProductionBudgetResponse")]
        void Setting_Budget_Year_SetProductionBudget(int userId, int budgetId, int companyId, int machineId, int year_sh, double budget);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Budget_Day_SetDeliveryBudget", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Budget_Day_SetDeliveryBudgetResponse")]
        void Setting_Budget_Day_SetDeliveryBudget(int userId, int budgetId, int unitId, int machineTypeId, int deliveryTypeId, int packetTypeId, UtilityBase.DayBudget[] data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Budget_Month_SetDeliveryBudget", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Budget_Month_SetDeliveryBudgetResponse")]
        void Setting_Budget_Month_SetDeliveryBudget(int userId, int budgetId, int unitId, int companyId, int machineTypeId, int deliveryTypeId, int packetTypeId, int year_sh, UtilityBase.MonthBudget[] data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Budget_Year_SetDeliveryBudget", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Budget_Year_SetDeliveryBudgetResponse")]
        void Setting_Budget_Year_SetDeliveryBudget(int userId, int budgetId, int companyId, int unitId, int machineTypeId, int deliveryTypeId, int packetTypeId, int year_sh, double budget);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Budget_Day_GetProductionBudget", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Budget_Day_GetProductionBudgetResponse")]
        UtilityBase.DayBudget[] Setting_Budget_Day_GetProductionBudget(int budgetId, int machineId, System.DateTime start, System.DateTime end);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Budget_Month_GetProductionBudget", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Budget_Month_GetProductionBudgetResponse")]
        UtilityBase.MonthBudget[] Setting_Budget_Month_GetProductionBudget(int budgetId, int companyId, int machineId, int year_sh);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Budget_Day_GetDeliveryBudget", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Budget_Day_GetDeliveryBudgetResponse")]
        System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, UtilityBase.DayBudget[]>>> Setting_Budget_Day_GetDeliveryBudget(int budgetId, int unitId, System.DateTime start, System.DateTime end);
       
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Budget_Month_GetDeliveryBudget", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Budget_Month_GetDeliveryBudgetResponse")]
        System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, UtilityBase.MonthBudget[]>>> Setting_Budget_Month_GetDeliveryBudget(int budgetId, int companyId, int unitId, int year_sh);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_SetUsedMaterials", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_SetUsedMaterialsResponse")]
        void Setting_Department_SetUsedMaterials(int userId, int unitId, int[] materialsId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_GetUsedMaterials", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_GetUsedMaterialsResponse")]
        System.Collections.Generic.KeyValuePair<int, string>[] Setting_Department_GetUsedMaterials(int userId, int unitId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_AddStopingReason", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_AddStopingReasonResponse")]
        int Setting_Department_AddStopingReason(int userId, string text);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_GetStopingReasons", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_GetStopingReasonsResponse")]
        System.Collections.Generic.KeyValuePair<int, string>[] Setting_Department_GetStopingReasons(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_ChangeStopingReasonText", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_ChangeStopingReasonTextResponse")]
        void Setting_Department_ChangeStopingReasonText(int userId, int reasonId, string newText);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_DeleteStopingReason", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_DeleteStopingReasonResponse")]
        void Setting_Department_DeleteStopingReason(int userId, int reasonId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Fuel_SetCost", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Fuel_SetCostResponse")]
        void Setting_Fuel_SetCost(int userId, System.DateTime date, int fuelId, double cost, int unitId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Fuel_GetCost", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Fuel_GetCostResponse")]
        System.Collections.Generic.KeyValuePair<System.Collections.Generic.KeyValuePair<int, int>, double>[] Setting_Fuel_GetCost(int userId, int year, int month, int companyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Fuel_SetCalory", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Fuel_SetCaloryResponse")]
        void Setting_Fuel_SetCalory(int userId, System.DateTime date, int fuelId, double calory, int unitId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Fuel_GetCalory", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Fuel_GetCaloryResponse")]
        System.Collections.Generic.KeyValuePair<System.Collections.Generic.KeyValuePair<int, int>, double>[] Setting_Fuel_GetCalory(int userId, int year, int month, int companyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Add_Fuel", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Add_FuelResponse")]
        int Setting_Add_Fuel(int userId, string name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Edit_Fuel", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Edit_FuelResponse")]
        void Setting_Edit_Fuel(int userId, int id, string newName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Delete_Fuel", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Delete_FuelResponse")]
        void Setting_Delete_Fuel(int userId, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Get_Fuel", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Get_FuelResponse")]
        UtilityBase.IdName[] Setting_Get_Fuel(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Events_AddEventType", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Events_AddEventTypeResponse")]
        int Setting_Events_AddEventType(int userId, string name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Events_EditEventType", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Events_EditEventTypeResponse")]
        void Setting_Events_EditEventType(int userId, int id, string newName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Events_DeleteEventType", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Events_DeleteEventTypeResponse")]
        void Setting_Events_DeleteEventType(int userId, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Events_AddReasonType", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Events_AddReasonTypeResponse")]
        int Setting_Events_AddReasonType(int userId, int eventTypeId, string name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Events_EditReasonType", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Events_EditReasonTypeResponse")]
        void Setting_Events_EditReasonType(int userId, int id, string newName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Events_DeleteReasonType", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Events_DeleteReasonTypeResponse")]
        void Setting_Events_DeleteReasonType(int userId, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Events_AddReasonSubType", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Events_AddReasonSubTypeResponse")]
        int Setting_Events_AddReasonSubType(int userId, int reasonTypeId, string name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Events_EditReasonSubType", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Events_EditReasonSubTypeResponse")]
        void Setting_Events_EditReasonSubType(int userId, int id, string newName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Events_DeleteReasonSubType", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Events_DeleteReasonSubTypeResponse")]
        void Setting_Events_DeleteReasonSubType(int userId, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Events_AddReason", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Events_AddReasonResponse")]
        int Setting_Events_AddReason(int userId, int reasonSubTypeId, string text);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Events_EditReason", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Events_EditReasonResponse")]
        void Setting_Events_EditReason(int userId, int id, string newText);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Events_DeleteReason", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Events_DeleteReasonResponse")]
        void Setting_Events_DeleteReason(int userId, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Events_GetList", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Events_GetListResponse")]
        System.Collections.Generic.Dictionary<UtilityBase.IdName, System.Collections.Generic.Dictionary<UtilityBase.IdName, UtilityBase.IdName[]>> Setting_Events_GetList(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Events_GetReasons", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Events_GetReasonsResponse")]
        System.Collections.Generic.KeyValuePair<int, string>[] Setting_Events_GetReasons(int userId, int reasonSubTypeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Event_SetReasonSubType", ReplyAction="http://tempuri.org/ILorrivioService/Event_SetReasonSubTypeResponse")]
        void Event_SetReasonSubType(int userId, int machineTypeId, int[] subReasonTypeIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Event_GetReasonSubType", ReplyAction="http://tempuri.org/ILorrivioService/Event_GetReasonSubTypeResponse")]
        UtilityBase.IdName[] Event_GetReasonSubType(int userId, int eventTypeId, int machineTypeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Association_AddCustoms", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Association_AddCustomsResponse")]
        string Setting_Association_AddCustoms(int userId, string customsName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/GetCompaniesAndUnits", ReplyAction="http://tempuri.org/ILorrivioService/GetCompaniesAndUnitsResponse")]
        System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<System.Collections.Generic.KeyValuePair<int, string>, System.Collections.Generic.KeyValuePair<int, string>[]>> GetCompaniesAndUnits();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/PacketSendToClient", ReplyAction="http://tempuri.org/ILorrivioService/PacketSendToClientResponse")]
        byte[] PacketSendToClient(int userId, int startIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/CompleteSendToClient", ReplyAction="http://tempuri.org/ILorrivioService/CompleteSendToClientResponse")]
        void CompleteSendToClient(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/PacketSendToServer", ReplyAction="http://tempuri.org/ILorrivioService/PacketSendToServerResponse")]
        void PacketSendToServer(int userId, int startIndex, int endIndex, byte[] packet);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/CompleteSendToServer", ReplyAction="http://tempuri.org/ILorrivioService/CompleteSendToServerResponse")]
        int CompleteSendToServer(int UserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Version_Upload", ReplyAction="http://tempuri.org/ILorrivioService/Version_UploadResponse")]
        void Version_Upload(int userId, string version, string fileName, int fileSize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Version_GetLastVer", ReplyAction="http://tempuri.org/ILorrivioService/Version_GetLastVerResponse")]
        UtilityBase.ClientVersion Version_GetLastVer(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Version_GetVersions", ReplyAction="http://tempuri.org/ILorrivioService/Version_GetVersionsResponse")]
        UtilityBase.ClientVersion[] Version_GetVersions(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Version_Delete", ReplyAction="http://tempuri.org/ILorrivioService/Version_DeleteResponse")]
        void Version_Delete(int userId, int versionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Version_Download", ReplyAction="http://tempuri.org/ILorrivioService/Version_DownloadResponse")]
        int Version_Download(int userId, int versionId, int bufferSize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/AccountLogin", ReplyAction="http://tempuri.org/ILorrivioService/AccountLoginResponse")]
        int AccountLogin(string userName, string passWord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/AccountLogOut", ReplyAction="http://tempuri.org/ILorrivioService/AccountLogOutResponse")]
        void AccountLogOut(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/AccountGetProfile", ReplyAction="http://tempuri.org/ILorrivioService/AccountGetProfileResponse")]
        UtilityBase.PersonalInfo AccountGetProfile(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/AccountEditProfile", ReplyAction="http://tempuri.org/ILorrivioService/AccountEditProfileResponse")]
        void AccountEditProfile(UtilityBase.PersonalInfo info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/AccountGetProfileImage", ReplyAction="http://tempuri.org/ILorrivioService/AccountGetProfileImageResponse")]
        int AccountGetProfileImage(int userId, int bufferSize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/AccountEditProfileImage", ReplyAction="http://tempuri.org/ILorrivioService/AccountEditProfileImageResponse")]
        void AccountEditProfileImage(int userId, int fileSize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/AccountGetAccessLevel", ReplyAction="http://tempuri.org/ILorrivioService/AccountGetAccessLevelResponse")]
        System.Collections.Generic.Dictionary<byte, UtilityBase.AccessCompany[]> AccountGetAccessLevel(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/MultiMediaGetList", ReplyAction="http://tempuri.org/ILorrivioService/MultiMediaGetListResponse")]
        UtilityBase.MultiMediaDetail[] MultiMediaGetList(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/MultiMediaGetFile", ReplyAction="http://tempuri.org/ILorrivioService/MultiMediaGetFileResponse")]
        int MultiMediaGetFile(int userId, int ID, int bufferSize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/MultiMediaUploadFile", ReplyAction="http://tempuri.org/ILorrivioService/MultiMediaUploadFileResponse")]
        void MultiMediaUploadFile(int userId, UtilityBase.MultiMediaDetail multiMediaDetail, int fileSize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/MultiMediaEdit", ReplyAction="http://tempuri.org/ILorrivioService/MultiMediaEditResponse")]
        void MultiMediaEdit(int userId, UtilityBase.MultiMediaDetail multiMediaDetail);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/MultiMediaDelete", ReplyAction="http://tempuri.org/ILorrivioService/MultiMediaDeleteResponse")]
        void MultiMediaDelete(int userId, UtilityBase.MultiMediaDetail multiMediaDetail);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/DocumentGetNodes", ReplyAction="http://tempuri.org/ILorrivioService/DocumentGetNodesResponse")]
        UtilityBase.Node[] DocumentGetNodes(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/DocumentGetDocumentFiles", ReplyAction="http://tempuri.org/ILorrivioService/DocumentGetDocumentFilesResponse")]
        UtilityBase.DocumentDetail[] DocumentGetDocumentFiles(int userId, string NodeID, string companyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/DocumentAddNode", ReplyAction="http://tempuri.org/ILorrivioService/DocumentAddNodeResponse")]
        string DocumentAddNode(int userId, string ParentID, string NodeName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/DocumentAddDocumentFile", ReplyAction="http://tempuri.org/ILorrivioService/DocumentAddDocumentFileResponse")]
        void DocumentAddDocumentFile(int userId, string parentNodeID, string FileName, string companyId, int fileSize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/DocumentRenameDocumentFile", ReplyAction="http://tempuri.org/ILorrivioService/DocumentRenameDocumentFileResponse")]
        void DocumentRenameDocumentFile(int userId, int fileId, string newName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/DocumentEditNode", ReplyAction="http://tempuri.org/ILorrivioService/DocumentEditNodeResponse")]
        void DocumentEditNode(int userId, string NodeID, string NewNodeName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/DocumentDeleteNode", ReplyAction="http://tempuri.org/ILorrivioService/DocumentDeleteNodeResponse")]
        void DocumentDeleteNode(int userId, string NodeID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/DocumentEditDocumentFile", ReplyAction="http://tempuri.org/ILorrivioService/DocumentEditDocumentFileResponse")]
        void DocumentEditDocumentFile(int userId, int fileID, int fileSize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/DocumentDeleteDocumentFile", ReplyAction="http://tempuri.org/ILorrivioService/DocumentDeleteDocumentFileResponse")]
        void DocumentDeleteDocumentFile(int userId, int fileID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/DocumentRecieveFile", ReplyAction="http://tempuri.org/ILorrivioService/DocumentRecieveFileResponse")]
        int DocumentRecieveFile(int userId, int FileID, int bufferSize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/DocumentSearchFileByName", ReplyAction="http://tempuri.org/ILorrivioService/DocumentSearchFileByNameResponse")]
        UtilityBase.DocumentDetail[] DocumentSearchFileByName(int userId, string FileName, string companyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/DocumentSearchFileByType", ReplyAction="http://tempuri.org/ILorrivioService/DocumentSearchFileByTypeResponse")]
        UtilityBase.DocumentDetail[] DocumentSearchFileByType(int userId, string FileType, string companyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/AssociationGetNodes", ReplyAction="http://tempuri.org/ILorrivioService/AssociationGetNodesResponse")]
        UtilityBase.Node[] AssociationGetNodes(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/AssociationAddNode", ReplyAction="http://tempuri.org/ILorrivioService/AssociationAddNodeResponse")]
        string AssociationAddNode(int userId, string ParentID, string NodeName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/AssociationRenameNode", ReplyAction="http://tempuri.org/ILorrivioService/AssociationRenameNodeResponse")]
        void AssociationRenameNode(int userId, string NodeID, string newName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/AssociationDeleteNode", ReplyAction="http://tempuri.org/ILorrivioService/AssociationDeleteNodeResponse")]
        void AssociationDeleteNode(int userId, string NodeID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/AssociatoinAddCity", ReplyAction="http://tempuri.org/ILorrivioService/AssociatoinAddCityResponse")]
        string AssociatoinAddCity(int userId, string ParentID, string cityName, UtilityBase.AssociationCityDetail cityDetail);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/AssociationGetCityDetail", ReplyAction="http://tempuri.org/ILorrivioService/AssociationGetCityDetailResponse")]
        UtilityBase.AssociationCityDetail AssociationGetCityDetail(int userId, string cityID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/AssociationEditCity", ReplyAction="http://tempuri.org/ILorrivioService/AssociationEditCityResponse")]
        void AssociationEditCity(int userId, string cityID, UtilityBase.AssociationCityDetail cityDetail);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/AssociationAddCompany", ReplyAction="http://tempuri.org/ILorrivioService/AssociationAddCompanyResponse")]
        string AssociationAddCompany(int userId, string ParentID, string companyName, UtilityBase.AssociationCompanyDetail companyDetail);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/AssociationGetCompanyDetail", ReplyAction="http://tempuri.org/ILorrivioService/AssociationGetCompanyDetailResponse")]
        UtilityBase.AssociationCompanyDetail AssociationGetCompanyDetail(int userId, string companyID);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ILorrivioService/AssociationGetCompanyDetail1", ReplyAction = "http://tempuri.org/ILorrivioService/AssociationGetCompanyDetail1Response")]
        UtilityBase.AssociationCompanyDetail AssociationGetCompanyDetail1(int userId, int companyID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/AssociationEditCompany", ReplyAction="http://tempuri.org/ILorrivioService/AssociationEditCompanyResponse")]
        void AssociationEditCompany(int userId, string companyID, UtilityBase.AssociationCompanyDetail companyDetail);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/AssociationAddHolding", ReplyAction="http://tempuri.org/ILorrivioService/AssociationAddHoldingResponse")]
        int AssociationAddHolding(int userId, UtilityBase.AssociationHoldingDetail holdingDetail);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/AssociationDeleteHolding", ReplyAction="http://tempuri.org/ILorrivioService/AssociationDeleteHoldingResponse")]
        void AssociationDeleteHolding(int userId, int HoldingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/AssociationGetAllHolding", ReplyAction="http://tempuri.org/ILorrivioService/AssociationGetAllHoldingResponse")]
        UtilityBase.AssociationHoldingDetail[] AssociationGetAllHolding(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/AssociationGetHoldingDetail", ReplyAction="http://tempuri.org/ILorrivioService/AssociationGetHoldingDetailResponse")]
        UtilityBase.AssociationHoldingDetail AssociationGetHoldingDetail(int userId, int holdingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/AssociationEditHolding", ReplyAction="http://tempuri.org/ILorrivioService/AssociationEditHoldingResponse")]
        void AssociationEditHolding(int userId, int holdingId, UtilityBase.AssociationHoldingDetail holdingDetail);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/AssociationGetProductFormInfo", ReplyAction="http://tempuri.org/ILorrivioService/AssociationGetProductFormInfoResponse")]
        System.Collections.Generic.KeyValuePair<string, string>[] AssociationGetProductFormInfo(int userId, short year, short month);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/AssociationModifyProductData", ReplyAction="http://tempuri.org/ILorrivioService/AssociationModifyProductDataResponse")]
        void AssociationModifyProductData(int userId, short year, short month, UtilityBase.AssociationProductData[] inputs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/AssociationGetProductData", ReplyAction="http://tempuri.org/ILorrivioService/AssociationGetProductDataResponse")]
        UtilityBase.AssociationProductData[] AssociationGetProductData(int userId, short year, short month);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/AssociationGetShareFormInfo", ReplyAction="http://tempuri.org/ILorrivioService/AssociationGetShareFormInfoResponse")]
        System.Collections.Generic.Dictionary<UtilityBase.IdName, System.Collections.Generic.KeyValuePair<UtilityBase.Node, double>[]> AssociationGetShareFormInfo(int userId, short year, short month);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/AssociationModifyShareData", ReplyAction="http://tempuri.org/ILorrivioService/AssociationModifyShareDataResponse")]
        void AssociationModifyShareData(int userId, short year, short month, System.Collections.Generic.KeyValuePair<string, double>[] inputs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/AssociationGetAllocatedPercent", ReplyAction="http://tempuri.org/ILorrivioService/AssociationGetAllocatedPercentResponse")]
        System.Collections.Generic.KeyValuePair<UtilityBase.Node, double>[] AssociationGetAllocatedPercent(int userId, short year, short month);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/AssociationAddCompanyPart", ReplyAction="http://tempuri.org/ILorrivioService/AssociationAddCompanyPartResponse")]
        int AssociationAddCompanyPart(int userId, UtilityBase.AssociationCompanyPart companyPart);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/AssociationEditCompanyPart", ReplyAction="http://tempuri.org/ILorrivioService/AssociationEditCompanyPartResponse")]
        int AssociationEditCompanyPart(int userId, UtilityBase.AssociationCompanyPart companyPart);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/AssociationDeleteCompanyPart", ReplyAction="http://tempuri.org/ILorrivioService/AssociationDeleteCompanyPartResponse")]
        void AssociationDeleteCompanyPart(int userId, int CompanyPartsId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/AssociationGetAllCompanyPart", ReplyAction="http://tempuri.org/ILorrivioService/AssociationGetAllCompanyPartResponse")]
        UtilityBase.AssociationCompanyPart[] AssociationGetAllCompanyPart(int userId, string companyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/AssociationGetAllCompanyType", ReplyAction="http://tempuri.org/ILorrivioService/AssociationGetAllCompanyTypeResponse")]
        UtilityBase.IdName[] AssociationGetAllCompanyType(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Users_GetAllAccessLevels", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Users_GetAllAccessLevelsResponse")]
        System.Collections.Generic.Dictionary<string, string> Setting_Users_GetAllAccessLevels(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Users_AddUser", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Users_AddUserResponse")]
        string Setting_Users_AddUser(int userId, UtilityBase.PersonalInfo userInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Users_DeleteUser", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Users_DeleteUserResponse")]
        void Setting_Users_DeleteUser(int userId, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Users_GetUsers", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Users_GetUsersResponse")]
        UtilityBase.PersonalInfo[] Setting_Users_GetUsers(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Users_GetAllUsers", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Users_GetAllUsersResponse")]
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<int, string>> Setting_Users_GetAllUsers(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Users_GetProfileImage", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Users_GetProfileImageResponse")]
        int Setting_Users_GetProfileImage(int userId, string userName, int bufferSize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Users_GetAccessLevels", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Users_GetAccessLevelsResponse")]
        System.Collections.Generic.Dictionary<string, UtilityBase.AccessCompany[]> Setting_Users_GetAccessLevels(int userId, string UserName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Users_EditPersonalInfo", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Users_EditPersonalInfoResponse")]
        void Setting_Users_EditPersonalInfo(int userId, UtilityBase.PersonalInfo parameter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Users_EditAccessLevels", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Users_EditAccessLevelsResponse")]
        void Setting_Users_EditAccessLevels(int userId, string userName, System.Collections.Generic.Dictionary<string, UtilityBase.AccessCompany[]> accessLevels);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Users_SetPostAccess", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Users_SetPostAccessResponse")]
        void Setting_Users_SetPostAccess(int userId, int postId, System.Collections.Generic.Dictionary<string, int> accessLevels);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Users_GetPostAccess", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Users_GetPostAccessResponse")]
        System.Collections.Generic.Dictionary<string, int> Setting_Users_GetPostAccess(int userId, int postId);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Users_GetPostCompanyAccess", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Users_GetPostCompanyAccessResponse")]
        System.Collections.Generic.Dictionary<string, UtilityBase.AccessCompany[]> Setting_Users_GetPostCompanyAccess(int userId, int postId, int companyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Users_AddPost", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Users_AddPostResponse")]
        int Setting_Users_AddPost(int userId, string postName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Users_EditPost", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Users_EditPostResponse")]
        void Setting_Users_EditPost(int userId, int postId, string postName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Users_DeletePost", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Users_DeletePostResponse")]
        void Setting_Users_DeletePost(int userId, int postId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Users_GetPosts", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Users_GetPostsResponse")]
        UtilityBase.IdName[] Setting_Users_GetPosts(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Users_GetUser_Deadline", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Users_GetUser_DeadlineResponse")]
        System.Collections.Generic.KeyValuePair<UtilityBase.IdName, int>[] Setting_Users_GetUser_Deadline(int userId, int companyId, int unitId, string accessId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Users_SetUser_Deadline", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Users_SetUser_DeadlineResponse")]
        void Setting_Users_SetUser_Deadline(int userId, int companyId, int unitId, string accessId, System.Collections.Generic.KeyValuePair<UtilityBase.IdName, int>[] users_deadline);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_AddCompany", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_AddCompanyResponse")]
        int Setting_Department_AddCompany(int userId, string CompanyName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_AddUnit", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_AddUnitResponse")]
        int Setting_Department_AddUnit(int userId, string companyName, string unitName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_AddMaterial", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_AddMaterialResponse")]
        int Setting_Department_AddMaterial(int userId, string materialName, int typeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_AddMachine", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_AddMachineResponse")]
        int Setting_Department_AddMachine(int userId, string name, int typeId, int unitId, double productCapacity, double kwhInTon, double kCalInKg, double availableTime);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_SetMaterials", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_SetMaterialsResponse")]
        void Setting_Department_SetMaterials(int userId, int machineId, int[] materialsId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILorrivioService/Setting_Department_SetFields", ReplyAction="http://tempuri.org/ILorrivioService/Setting_Department_SetFieldsResponse")]
        void Setting_Department_SetFields(int userId, int machineId, int[] fieldId);
    }
}
