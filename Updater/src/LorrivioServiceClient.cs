namespace Updater{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class LorrivioServiceClient : System.ServiceModel.ClientBase<ILorrivioService>, ILorrivioService {
        
        public LorrivioServiceClient() {
        }
        
        public LorrivioServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public LorrivioServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LorrivioServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LorrivioServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void Question_DeleteQuestion(int UserId, int QuestionId) {
            base.Channel.Question_DeleteQuestion(UserId, QuestionId);
        }
        
        public QuestionInfo[] Question_GetActiveQuestions(int UserId, int TopicId) {
            return base.Channel.Question_GetActiveQuestions(UserId, TopicId);
        }
        
        public QuestionInfo[] Question_GetUnActiveQuestions(int UserId, int TopicId) {
            return base.Channel.Question_GetUnActiveQuestions(UserId, TopicId);
        }
        
        public int Question_AddTopic(int UserId, string Topic) {
            return base.Channel.Question_AddTopic(UserId, Topic);
        }

        public void Question_EditTopic(int UserId, short Id, string Topic)
        {
            base.Channel.Question_EditTopic(UserId, Id, Topic);
        }

        public void Question_DeleteTopic(int UserId, int Id)
        {
            base.Channel.Question_DeleteTopic(UserId, Id);
        }
        
        public System.Collections.Generic.KeyValuePair<short, string>[] Question_GetTopics(int UserId) {
            return base.Channel.Question_GetTopics(UserId);
        }
        
        public string Report_AddNode(string ParentID, string NodeName) {
            return base.Channel.Report_AddNode(ParentID, NodeName);
        }
        
        public void Report_EditNode(string NodeID, string NewNodeName) {
            base.Channel.Report_EditNode(NodeID, NewNodeName);
        }
        
        public void Report_DeleteNode(string NodeID) {
            base.Channel.Report_DeleteNode(NodeID);
        }
        
        public Node[] Report_GetNodes() {
            return base.Channel.Report_GetNodes();
        }
        
        public int Report_AddReport(string parentNodeID, string FileName) {
            return base.Channel.Report_AddReport(parentNodeID, FileName);
        }
        
        public void Report_RenameReportFile(int fileId, string newName) {
            base.Channel.Report_RenameReportFile(fileId, newName);
        }
        
        public void Report_EditReportFile(int id, byte[] FileContent) {
            base.Channel.Report_EditReportFile(id, FileContent);
        }
        
        public void Report_DeleteReportFile(int fileID) {
            base.Channel.Report_DeleteReportFile(fileID);
        }
        
        public ReportDetail[] Report_GetReportFiles(string NodeID) {
            return base.Channel.Report_GetReportFiles(NodeID);
        }
        
        public byte[] Report_RecieveFile(int FileID) {
            return base.Channel.Report_RecieveFile(FileID);
        }
        
        public Report_Variable[] Report_GetReportParameter(int userId, int id) {
            return base.Channel.Report_GetReportParameter(userId, id);
        }

        public int Report_GetReportView(int userId, int id, Report_Variable[] Variables, int bufferSize)
        {
            return base.Channel.Report_GetReportView(userId, id, Variables, bufferSize);
        }
        
        public int Report_GetReportFile(int userId, int fileId, int bufferSize) {
            return base.Channel.Report_GetReportFile(userId, fileId, bufferSize);
        }
        
        public void Report_SetReportFile(int userId, int reportId, int fileSize) {
            base.Channel.Report_SetReportFile(userId, reportId, fileSize);
        }
        
        public void Setting_Association_EditCustoms(int userId, string customsId, string customsName) {
            base.Channel.Setting_Association_EditCustoms(userId, customsId, customsName);
        }
        
        public void Setting_Association_DeleteCustoms(int userId, string customsId) {
            base.Channel.Setting_Association_DeleteCustoms(userId, customsId);
        }
        
        public System.Collections.Generic.KeyValuePair<string, string>[] Setting_Association_GetAllCustoms(int userId) {
            return base.Channel.Setting_Association_GetAllCustoms(userId);
        }
        
        public string Setting_Association_AddCountry(int userId, string countryName) {
            return base.Channel.Setting_Association_AddCountry(userId, countryName);
        }
        
        public void Setting_Association_EditCountry(int userId, string countryId, string countryName) {
            base.Channel.Setting_Association_EditCountry(userId, countryId, countryName);
        }
        
        public void Setting_Association_DeleteCountry(int userId, string countryId) {
            base.Channel.Setting_Association_DeleteCountry(userId, countryId);
        }
        
        public System.Collections.Generic.KeyValuePair<string, string>[] Setting_Association_GetAllCountry(int userId) {
            return base.Channel.Setting_Association_GetAllCountry(userId);
        }
        
        public string Setting_Association_AddTypeOfPrice(int userId, string typeOfPriceName, int price) {
            return base.Channel.Setting_Association_AddTypeOfPrice(userId, typeOfPriceName, price);
        }
        
        public void Setting_Association_EditTypeOfPrice(int userId, string typeOfPriceId, string typeOfPriceName, int price) {
            base.Channel.Setting_Association_EditTypeOfPrice(userId, typeOfPriceId, typeOfPriceName, price);
        }
        
        public void Setting_Association_DeleteTypeOfPrice(int userId, string typeOfPriceId) {
            base.Channel.Setting_Association_DeleteTypeOfPrice(userId, typeOfPriceId);
        }
        
        public System.Collections.Generic.KeyValuePair<System.Collections.Generic.KeyValuePair<string, string>, int>[] Setting_Association_GetAllTypeOfPrice(int userId) {
            return base.Channel.Setting_Association_GetAllTypeOfPrice(userId);
        }
        
        public void Setting_Association_SetCountryCustoms(int userId, string[] countryId, string customsId) {
            base.Channel.Setting_Association_SetCountryCustoms(userId, countryId, customsId);
        }
        
        public string[] Setting_Association_GetCountryCustoms(int userId, string customsId) {
            return base.Channel.Setting_Association_GetCountryCustoms(userId, customsId);
        }
        
        public int SystemNews_AddNews(int userId, string NewsText, System.DateTime Start, System.DateTime End) {
            return base.Channel.SystemNews_AddNews(userId, NewsText, Start, End);
        }
        
        public void SystemNews_UpdateNews(int userId, int Id, string NewsText, System.DateTime Start, System.DateTime End) {
            base.Channel.SystemNews_UpdateNews(userId, Id, NewsText, Start, End);
        }
        
        public void SystemNews_deleteNews(int userId, int Id) {
            base.Channel.SystemNews_deleteNews(userId, Id);
        }
        
        public System.Collections.Generic.Dictionary<int, string> SystemNews_GetAllNews(int userId) {
            return base.Channel.SystemNews_GetAllNews(userId);
        }
        
        public System.Collections.Generic.Dictionary<int, string> SystemNews_GetNewNews(int userId, int[] RecievedNews) {
            return base.Channel.SystemNews_GetNewNews(userId, RecievedNews);
        }
        
        public int UserNews_AddNews(int userId, int SelectedUserId, string NewsText, System.DateTime Start, System.DateTime End) {
            return base.Channel.UserNews_AddNews(userId, SelectedUserId, NewsText, Start, End);
        }
        
        public void UserNews_UpdateNews(int userId, int Id, string NewsText, System.DateTime Start, System.DateTime End) {
            base.Channel.UserNews_UpdateNews(userId, Id, NewsText, Start, End);
        }
        
        public IdName[] UserNews_GetUsersList(int userId, int NewsId) {
            return base.Channel.UserNews_GetUsersList(userId, NewsId);
        }
        
        public void UserNews_UpdateUsers(int userId, int NewsId, string NewsText, int[] UserIds, System.DateTime Start, System.DateTime End) {
            base.Channel.UserNews_UpdateUsers(userId, NewsId, NewsText, UserIds, Start, End);
        }
        
        public void UserNews_deleteNews(int userId, int Id) {
            base.Channel.UserNews_deleteNews(userId, Id);
        }
        
        public System.Collections.Generic.Dictionary<int, string> UserNews_GetAllNews(int userId) {
            return base.Channel.UserNews_GetAllNews(userId);
        }

        public System.Collections.Generic.Dictionary<int, string> UserNews_GetAllNewsList(int userId)
        {
            return base.Channel.UserNews_GetAllNewsList(userId);
        }
        
        public System.Collections.Generic.Dictionary<int, string> UserNews_GetNewNews(int userId, int[] RecievedNews) {
            return base.Channel.UserNews_GetNewNews(userId, RecievedNews);
        }

        public IdName[] Department_GetAllCompany()
        {
            return base.Channel.Department_GetAllCompany();
        }
        public DeliveryFormInfo1 Department_GetDeliveryFormInfo(int userId, int companyId)
        {
            return base.Channel.Department_GetDeliveryFormInfo(userId, companyId);
        }

        public System.Collections.Generic.KeyValuePair<string, double>[] Department_GetDeliveryData(int userId, System.DateTime date, int[] unitIds, int deliveryType, int seconddeliveryType, int materialType, string dest1, string dest2, string dest3)
        {
            return base.Channel.Department_GetDeliveryData(userId, date, unitIds, deliveryType, seconddeliveryType, materialType, dest1, dest2, dest3);
        }

        public System.Collections.Generic.KeyValuePair<string, string> Department_ModifyDeliveryData(int userId, System.DateTime date, System.Collections.Generic.KeyValuePair<string, double>[] data)
        {
            return base.Channel.Department_ModifyDeliveryData(userId, date, data);
        }
        public ExportFormInfo Department_GetExportFormInfo(int userId, int companyId)
        {
            return base.Channel.Department_GetExportFormInfo(userId, companyId);
        }
        public System.Collections.Generic.KeyValuePair<string, double>[] Department_GetExportData(int userId, System.DateTime date, int companyId, int materialType, string dest1, string dest2, string dest3)
        {
            return base.Channel.Department_GetExportData(userId, date, companyId, materialType, dest1, dest2, dest3);
        }

        public void Department_ModifyExportData(int userId, System.DateTime date, System.Collections.Generic.KeyValuePair<string, double>[] data)
        {
            base.Channel.Department_ModifyExportData(userId, date, data);
        }

        public System.Collections.Generic.KeyValuePair<int, string>[] Department_GetRemainCementFormInfo(int userId, int unitId)
        {
            return base.Channel.Department_GetRemainCementFormInfo(userId, unitId);
        }
        public ProductionFormInfo Department_GetProductionFormInfo(int userId, int unitId, int machineTypeId)
        {
            return base.Channel.Department_GetProductionFormInfo(userId, unitId, machineTypeId);
        }
        public System.Collections.Generic.KeyValuePair<string, double>[] Department_GetProductionData(int userId, System.DateTime date, int[] unitIds, int machineTypeId)
        {
            return base.Channel.Department_GetProductionData(userId, date, unitIds, machineTypeId);
        }
        public void Department_ModifyProductionData(int userId, System.DateTime date, System.Collections.Generic.KeyValuePair<string, double>[] data)
        {
            base.Channel.Department_ModifyProductionData(userId, date, data);
        }

        public System.Collections.Generic.KeyValuePair<int, string>[] Department_GetRemainForminfo(int userId, int machineTypeId)
        {
            return base.Channel.Department_GetRemainForminfo(userId, machineTypeId);
        }
        public System.Collections.Generic.KeyValuePair<string, double>[] Department_GetRemainData(int userId, System.DateTime Date, int[] unitIds)
        {
            return base.Channel.Department_GetRemainData(userId, Date, unitIds);
        }
        public void Department_ModifyRemainData(int userId, System.DateTime Date, System.Collections.Generic.KeyValuePair<string, double>[] RemainData)
        {
            base.Channel.Department_ModifyRemainData(userId, Date, RemainData);
        }

        public UsedFormInfo Department_GetUsedFormInfo(int userId, int unitId)
        {
            return base.Channel.Department_GetUsedFormInfo(userId, unitId);
        }
        public System.Collections.Generic.KeyValuePair<string, double>[] Department_GetUsedData(int userId, System.DateTime date, int[] unitIds)
        {
            return base.Channel.Department_GetUsedData(userId, date, unitIds);
        }
        public void Department_ModifyUsedData(int userId, int companyId, System.DateTime date, System.Collections.Generic.KeyValuePair<string, double>[] usedData)
        {
            base.Channel.Department_ModifyUsedData(userId, companyId, date, usedData);
        }

        public EventInfo[] Department_GetEventData(int userId, int machineId, System.DateTime startDateTime, System.DateTime endDateTime)
        {
            return base.Channel.Department_GetEventData(userId, machineId, startDateTime, endDateTime);
        }
        public int Department_SetEventData(int userId, int machineId, EventInfo eventInfo)
        {
            return base.Channel.Department_SetEventData(userId, machineId, eventInfo);
        }
        public void Department_DeleteEventData(int userId, int eventInfo_Id)
        {
            base.Channel.Department_DeleteEventData(userId, eventInfo_Id);
        }
        
        public Report_Form_Production Report_GetForm_Production(int userId, int companyId, int machineTypeId, int[] selectedUnits) {
            return base.Channel.Report_GetForm_Production(userId, companyId, machineTypeId, selectedUnits);
        }
        
        public Report_Data_Production Report_GetData_Production(int userId, int companyId, int machineTypeId, int[] selectedUnitId, System.DateTime start, System.DateTime end) {
            return base.Channel.Report_GetData_Production(userId, companyId, machineTypeId, selectedUnitId, start, end);
        }
        
        public Report_Form_Delivery Report_GetForm_Delivery(int userId, int[] selectedUnits) {
            return base.Channel.Report_GetForm_Delivery(userId, selectedUnits);
        }
        
        public System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, double>>>>> Report_GetData_Delivery(int userId, int[] selectedUnitId, System.DateTime start, System.DateTime end) {
            return base.Channel.Report_GetData_Delivery(userId, selectedUnitId, start, end);
        }
        
        public Report_Form_Remain Report_GetForm_Remain(int userId, int[] selectedUnits) {
            return base.Channel.Report_GetForm_Remain(userId, selectedUnits);
        }
        
        public System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, double>> Report_GetData_Remain(int userId, int[] selectedUnitId, System.DateTime date) {
            return base.Channel.Report_GetData_Remain(userId, selectedUnitId, date);
        }
        
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>>> Report_Use(int userId, int[] selectedUnitId, System.DateTime start, System.DateTime end) {
            return base.Channel.Report_Use(userId, selectedUnitId, start, end);
        }
        
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>>>> Report_Production_Group_Month(int userId, System.Collections.Generic.Dictionary<int, int[]> companyId_and_Units, int[] machineTypeIds, int budgetId, int year_sh, int startMonth_sh, int endMonth_sh, int compareYear_sh, int[] selectedItems, bool showMonths) {
            return base.Channel.Report_Production_Group_Month(userId, companyId_and_Units, machineTypeIds, budgetId, year_sh, startMonth_sh, endMonth_sh, compareYear_sh, selectedItems, showMonths);
        }
        
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>>>> Report_Production_Group_Year(int userId, System.Collections.Generic.Dictionary<int, int[]> companyId_and_Units, int[] machineTypeIds, int budgetId, int year_sh, int compareYear_Start_sh, int compareYear_End_sh) {
            return base.Channel.Report_Production_Group_Year(userId, companyId_and_Units, machineTypeIds, budgetId, year_sh, compareYear_Start_sh, compareYear_End_sh);
        }
        
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>>>> Report_Production_Group_TimeLine(int userId, System.Collections.Generic.Dictionary<int, int[]> companyId_and_Units, int[] machineTypeIds, int budgetId, System.DateTime start, System.DateTime end) {
            return base.Channel.Report_Production_Group_TimeLine(userId, companyId_and_Units, machineTypeIds, budgetId, start, end);
        }
        
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>>>>> Report_Delivery_Group_Month(int userId, System.Collections.Generic.Dictionary<int, int[]> companyId_and_Units, int budgetId, int year_sh, int startMonth_sh, int endMonth_sh, int compareYear_sh, int[] selectedItems, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, int[]>> selectedParts, bool showMonths) {
            return base.Channel.Report_Delivery_Group_Month(userId, companyId_and_Units, budgetId, year_sh, startMonth_sh, endMonth_sh, compareYear_sh, selectedItems, selectedParts, showMonths);
        }
        
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>>>>> Report_Delivery_Group_Year(int userId, System.Collections.Generic.Dictionary<int, int[]> companyId_and_Units, int budgetId, int year_sh, int compareYear_Start_sh, int compareYear_End_sh, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, int[]>> selectedParts) {
            return base.Channel.Report_Delivery_Group_Year(userId, companyId_and_Units, budgetId, year_sh, compareYear_Start_sh, compareYear_End_sh, selectedParts);
        }
        
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>>>>> Report_Delivery_Group_TimeLine(int userId, System.Collections.Generic.Dictionary<int, int[]> companyId_and_Units, int budgetId, System.DateTime start, System.DateTime end, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, int[]>> selectedParts) {
            return base.Channel.Report_Delivery_Group_TimeLine(userId, companyId_and_Units, budgetId, start, end, selectedParts);
        }
        
        public System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, double[]>>>> Report_Production_Group_Month2(int userId, System.Collections.Generic.Dictionary<int, int[]> companyId_and_Units, int[] machineTypeIds, int budgetId, int year_sh, int startMonth_sh, int endMonth_sh, int compareYear_sh, int[] selectedItems, bool showMonths) {
            return base.Channel.Report_Production_Group_Month2(userId, companyId_and_Units, machineTypeIds, budgetId, year_sh, startMonth_sh, endMonth_sh, compareYear_sh, selectedItems, showMonths);
        }
        
        public System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, double[]>>>> Report_Production_Group_Year2(int userId, System.Collections.Generic.Dictionary<int, int[]> companyId_and_Units, int[] machineTypeIds, int budgetId, int year_sh, int compareYear_Start_sh, int compareYear_End_sh) {
            return base.Channel.Report_Production_Group_Year2(userId, companyId_and_Units, machineTypeIds, budgetId, year_sh, compareYear_Start_sh, compareYear_End_sh);
        }
        
        public System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, double[]>>>> Report_Production_Group_TimeLine2(int userId, System.Collections.Generic.Dictionary<int, int[]> companyId_and_Units, int[] machineTypeIds, int budgetId, System.DateTime start, System.DateTime end) {
            return base.Channel.Report_Production_Group_TimeLine2(userId, companyId_and_Units, machineTypeIds, budgetId, start, end);
        }
        
        public System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, double[]>>>>> Report_Delivery_Group_Month2(int userId, System.Collections.Generic.Dictionary<int, int[]> companyId_and_Units, int budgetId, int year_sh, int startMonth_sh, int endMonth_sh, int compareYear_sh, int[] selectedItems, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, int[]>> selectedParts, bool showMonths) {
            return base.Channel.Report_Delivery_Group_Month2(userId, companyId_and_Units, budgetId, year_sh, startMonth_sh, endMonth_sh, compareYear_sh, selectedItems, selectedParts, showMonths);
        }
        
        public System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, double[]>>>>> Report_Delivery_Group_Year2(int userId, System.Collections.Generic.Dictionary<int, int[]> companyId_and_Units, int budgetId, int year_sh, int compareYear_Start_sh, int compareYear_End_sh, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, int[]>> selectedParts) {
            return base.Channel.Report_Delivery_Group_Year2(userId, companyId_and_Units, budgetId, year_sh, compareYear_Start_sh, compareYear_End_sh, selectedParts);
        }
        
        public System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, double[]>>>>> Report_Delivery_Group_TimeLine2(int userId, System.Collections.Generic.Dictionary<int, int[]> companyId_and_Units, int budgetId, System.DateTime start, System.DateTime end, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, int[]>> selectedParts) {
            return base.Channel.Report_Delivery_Group_TimeLine2(userId, companyId_and_Units, budgetId, start, end, selectedParts);
        }
        
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>>>> Report_Compare_Group_Month(int userId, int[] selectedCompanies, int year_sh, int startMonth_sh, int endMonth_sh, int compareYear_sh, int[] selectedItems, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, int[]>> selectedParts, bool showMonths) {
            return base.Channel.Report_Compare_Group_Month(userId, selectedCompanies, year_sh, startMonth_sh, endMonth_sh, compareYear_sh, selectedItems, selectedParts, showMonths);
        }
        
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>>>> Report_Compare_Group_Year(int userId, int[] selectedCompanies, int year_sh, int compareYear_Start_sh, int compareYear_End_sh, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, int[]>> selectedParts) {
            return base.Channel.Report_Compare_Group_Year(userId, selectedCompanies, year_sh, compareYear_Start_sh, compareYear_End_sh, selectedParts);
        }
        
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>>>>> Report_Budget_Month(int userId, System.Collections.Generic.Dictionary<int, int[]> companyId_and_Units, int budgetId, int year_sh, int startMonth_sh, int endMonth_sh, int[] selectedMaterialTypes, System.Collections.Generic.Dictionary<int, int[]> selectedDelivery, bool product, bool showMonths, bool showWeeks) {
            return base.Channel.Report_Budget_Month(userId, companyId_and_Units, budgetId, year_sh, startMonth_sh, endMonth_sh, selectedMaterialTypes, selectedDelivery, product, showMonths, showWeeks);
        }
        
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>>>> Report_Budget_TimeLine(int userId, System.Collections.Generic.Dictionary<int, int[]> companyId_and_Units, int budgetId, System.DateTime start, System.DateTime end, int[] selectedMaterialTypes, System.Collections.Generic.Dictionary<int, int[]> selectedDelivery, bool product) {
            return base.Channel.Report_Budget_TimeLine(userId, companyId_and_Units, budgetId, start, end, selectedMaterialTypes, selectedDelivery, product);
        }
        
        public System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, double[]>>>>> Report_Budget_Month2(int userId, System.Collections.Generic.Dictionary<int, int[]> companyId_and_Units, int budgetId, int year_sh, int startMonth_sh, int endMonth_sh, int[] selectedMaterialTypes, System.Collections.Generic.Dictionary<int, int[]> selectedDelivery, bool product, bool showMonths, bool showWeeks) {
            return base.Channel.Report_Budget_Month2(userId, companyId_and_Units, budgetId, year_sh, startMonth_sh, endMonth_sh, selectedMaterialTypes, selectedDelivery, product, showMonths, showWeeks);
        }
        
        public System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, double[]>>>> Report_Budget_TimeLine2(int userId, System.Collections.Generic.Dictionary<int, int[]> companyId_and_Units, int budgetId, System.DateTime start, System.DateTime end, int[] selectedMaterialTypes, System.Collections.Generic.Dictionary<int, int[]> selectedDelivery, bool product) {
            return base.Channel.Report_Budget_TimeLine2(userId, companyId_and_Units, budgetId, start, end, selectedMaterialTypes, selectedDelivery, product);
        }
        
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>>>>> Report_ProductDelivery_Month(int userId, System.Collections.Generic.Dictionary<int, int[]> companyId_and_Units, int year_sh, int startMonth_sh, int endMonth_sh, int[] selectedMaterialTypes, System.Collections.Generic.Dictionary<int, int[]> selectedDelivery, bool product, bool showMonths, bool showWeeks) {
            return base.Channel.Report_ProductDelivery_Month(userId, companyId_and_Units, year_sh, startMonth_sh, endMonth_sh, selectedMaterialTypes, selectedDelivery, product, showMonths, showWeeks);
        }
        
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>>>> Report_ProductDelivery_TimeLine(int userId, System.Collections.Generic.Dictionary<int, int[]> companyId_and_Units, System.DateTime start, System.DateTime end, int[] selectedMaterialTypes, System.Collections.Generic.Dictionary<int, int[]> selectedDelivery, bool product) {
            return base.Channel.Report_ProductDelivery_TimeLine(userId, companyId_and_Units, start, end, selectedMaterialTypes, selectedDelivery, product);
        }
        
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>> Report_Association_Holdings(int userId, short startYear, short endYear, short[] selectedMonths, int showType, int[] selectedItems) {
            return base.Channel.Report_Association_Holdings(userId, startYear, endYear, selectedMonths, showType, selectedItems);
        }
        
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>> Report_Association_Holdings_TimeLine(int userId, short startYear, short startMonth, short endYear, short endMonth, int showType, int[] selectedItems) {
            return base.Channel.Report_Association_Holdings_TimeLine(userId, startYear, startMonth, endYear, endMonth, showType, selectedItems);
        }
        
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>>>>>>>>> Report_Association_Regions(int userId, short startYear, short endYear, short[] selectedMonths, int showType, int[] selectedItems) {
            return base.Channel.Report_Association_Regions(userId, startYear, endYear, selectedMonths, showType, selectedItems);
        }
        
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>>>>>>>>> Report_Association_Regions_TimeLine(int userId, short startYear, short startMonth, short endYear, short endMonth, int showType, int[] selectedItems) {
            return base.Channel.Report_Association_Regions_TimeLine(userId, startYear, startMonth, endYear, endMonth, showType, selectedItems);
        }
        
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>> Report_Association_Holding(int userId, int holdingId, short startYear, short endYear, short[] selectedMonths, int showType, int[] selectedItems) {
            return base.Channel.Report_Association_Holding(userId, holdingId, startYear, endYear, selectedMonths, showType, selectedItems);
        }
        
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>> Report_Association_Holding_TimeLine(int userId, int holdingId, short startYear, short startMonth, short endYear, short endMonth, int showType, int[] selectedItems) {
            return base.Channel.Report_Association_Holding_TimeLine(userId, holdingId, startYear, startMonth, endYear, endMonth, showType, selectedItems);
        }
        
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>>>>>>>>> Report_Association_Region(int userId, string regionId, short startYear, short endYear, short[] selectedMonths, int showType, int[] selectedItems) {
            return base.Channel.Report_Association_Region(userId, regionId, startYear, endYear, selectedMonths, showType, selectedItems);
        }
        
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>>>>>>>>> Report_Association_Region_TimeLine(int userId, string regionId, short startYear, short startMonth, short endYear, short endMonth, int showType, int[] selectedItems) {
            return base.Channel.Report_Association_Region_TimeLine(userId, regionId, startYear, startMonth, endYear, endMonth, showType, selectedItems);
        }
        
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>> Report_Association_HoldingsRegions(int userId, short startYear, short endYear, short[] selectedMonths, int showType, int[] selectedItems) {
            return base.Channel.Report_Association_HoldingsRegions(userId, startYear, endYear, selectedMonths, showType, selectedItems);
        }
        
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string[]>> Report_Association_HoldingsRegions_TimeLine(int userId, short startYear, short startMonth, short endYear, short endMonth, int showType, int[] selectedItems) {
            return base.Channel.Report_Association_HoldingsRegions_TimeLine(userId, startYear, startMonth, endYear, endMonth, showType, selectedItems);
        }
        
        public int Question_AddQuestion(int UserId, QuestionInfo Info) {
            return base.Channel.Question_AddQuestion(UserId, Info);
        }
        
        public void Question_EditQuestion(int UserId, QuestionInfo Info) {
            base.Channel.Question_EditQuestion(UserId, Info);
        }
        
        public void Setting_Department_RenameCompany(int userId, string companyName, string newName) {
            base.Channel.Setting_Department_RenameCompany(userId, companyName, newName);
        }
        
        public void Setting_Department_RenameUnit(int userId, int unitId, string newName) {
            base.Channel.Setting_Department_RenameUnit(userId, unitId, newName);
        }
        
        public void Setting_Department_RenameMaterial(int userId, int materialId, string newName) {
            base.Channel.Setting_Department_RenameMaterial(userId, materialId, newName);
        }
        
        public void Setting_Department_EditMachine(int userId, MachineDetail machineDetail) {
            base.Channel.Setting_Department_EditMachine(userId, machineDetail);
        }
        
        public void Setting_Department_DeleteCompany(int userId, string companyName) {
            base.Channel.Setting_Department_DeleteCompany(userId, companyName);
        }
        
        public void Setting_Department_DeleteUnit(int userId, int unitId) {
            base.Channel.Setting_Department_DeleteUnit(userId, unitId);
        }
        
        public void Setting_Department_DeleteMaterial(int userId, int materialId) {
            base.Channel.Setting_Department_DeleteMaterial(userId, materialId);
        }
        
        public void Setting_Department_DeleteMachine(int userId, int machineId) {
            base.Channel.Setting_Department_DeleteMachine(userId, machineId);
        }
        
        public int Setting_Department_AddDeliveryType(int userId, string typeName) {
            return base.Channel.Setting_Department_AddDeliveryType(userId, typeName);
        }

        public void Setting_Department_RenameDeliveryType(int userId, int DeliveryTypeId, string newName) {
            base.Channel.Setting_Department_RenameDeliveryType(userId, DeliveryTypeId, newName);
        }
        
        public IdName[] Setting_Department_GetDeliveryTypes() {
            return base.Channel.Setting_Department_GetDeliveryTypes();
        }
        
        public void Setting_Department_DeleteDeliveryType(int userId, string typeName) {
            base.Channel.Setting_Department_DeleteDeliveryType(userId, typeName);
        }

        public int Setting_Department_AddDeliverySecondType(int userId, string secondTypeName)
        {
            return base.Channel.Setting_Department_AddDeliverySecondType(userId, secondTypeName);
        }

        public void Setting_Department_RenameDeliverySecondType(int userId, int DeliverySecondTypeId, string secondTypeName)
        {
            base.Channel.Setting_Department_RenameDeliverySecondType(userId, DeliverySecondTypeId, secondTypeName);
        }

        public IdName[] Setting_Department_GetDeliverySecondTypes(int userId)
        {
            return base.Channel.Setting_Department_GetDeliverySecondTypes(userId);
        }

        public void Setting_Department_DeleteDeliverySecondType(int userId, string secondTypeName)
        {
            base.Channel.Setting_Department_DeleteDeliverySecondType(userId, secondTypeName);
        }

        public int Setting_Department_AddPacketType(int userId, string packetName) {
            return base.Channel.Setting_Department_AddPacketType(userId, packetName);
        }
        
        public IdName[] Setting_Department_GetPacketTypeList() {
            return base.Channel.Setting_Department_GetPacketTypeList();
        }
        
        public void Setting_Department_DeletePacketType(int userId, string packetName) {
            base.Channel.Setting_Department_DeletePacketType(userId, packetName);
        }
        
        public void Setting_Department_RenamePacketType(int userId, int PacketTypeId, string newName) {
            base.Channel.Setting_Department_RenamePacketType(userId, PacketTypeId, newName);
        }

        public int Setting_Department_AddPacketSecondType(int userId, string packetName)
        {
            return base.Channel.Setting_Department_AddPacketSecondType(userId, packetName);
        }

        public IdName[] Setting_Department_GetPacketSecondTypeList(int userId)
        {
            return base.Channel.Setting_Department_GetPacketSecondTypeList(userId);
        }

        public void Setting_Department_DeletePacketSecondType(int userId, string packetName)
        {
            base.Channel.Setting_Department_DeletePacketSecondType(userId, packetName);
        }

        public void Setting_Department_RenamePacketSecondType(int userId, int PacketTypeId, string newName)
        {
            base.Channel.Setting_Department_RenamePacketSecondType(userId, PacketTypeId, newName);
        }

        public void Setting_Department_SetFirstAndSecondPacketType(int userId, string[] secondPacketIdList, int firstPacketId)
        {
            base.Channel.Setting_Department_SetFirstAndSecondPacketType(userId, secondPacketIdList, firstPacketId);
        }

        public IdName[] Setting_Department_GetSecondPacketType(int userId, int firstPacketId)
        {
            return base.Channel.Setting_Department_GetSecondPacketType(userId, firstPacketId);
        }

        public void Setting_Department_SetFirstAndSecondDeliveryType(int userId, string[] secondDeliveryIdList, int firstDeliveryId)
        {
            base.Channel.Setting_Department_SetFirstAndSecondDeliveryType(userId, secondDeliveryIdList, firstDeliveryId);
        }

        public IdName[] Setting_Department_GetSecondDeliveryType(int userId, int firstDeliveryId)
        {
            return base.Channel.Setting_Department_GetSecondDeliveryType(userId, firstDeliveryId);
        } 

        public IdName[] Setting_Department_GetMachineList(int unitId) {
            return base.Channel.Setting_Department_GetMachineList(unitId);
        }
        
        public MachineDetail Setting_Department_GetMachineDetail(int machineId) {
            return base.Channel.Setting_Department_GetMachineDetail(machineId);
        }
        
        public IdName[] Setting_Department_GetMachineTypes() {
            return base.Channel.Setting_Department_GetMachineTypes();
        }
        
        public IdName[] Setting_Department_GetAllFields() {
            return base.Channel.Setting_Department_GetAllFields();
        }
        
        public IdName[] Setting_Department_GetFields(int machineId) {
            return base.Channel.Setting_Department_GetFields(machineId);
        }
        
        public IdName[] Setting_Department_GetMaterials(int MaterialTypeId) {
            return base.Channel.Setting_Department_GetMaterials(MaterialTypeId);
        }
        
        public IdName[] Setting_Department_GetProductedMaterials(int userId, PartType partType, int partId, int MaterialTypeId) {
            return base.Channel.Setting_Department_GetProductedMaterials(userId, partType, partId, MaterialTypeId);
        }
        
        public IdName[] Setting_Department_GetDeliveryMaterials(int userId, int unitId, int deliveryTypeId, int packetTypeId, int deliverySecondTypeId, int packetSecondTypeId) {
            return base.Channel.Setting_Department_GetDeliveryMaterials(userId, unitId, deliveryTypeId, packetTypeId, deliverySecondTypeId, packetSecondTypeId);
        }
        
        public void Setting_Department_SetDeliveryMaterials(int userId, int unitId, int deliveryTypeId, int packetTypeId, int[] MaterialsId, int deliverySecondTypeId, int packetSecondTypeId) {
            base.Channel.Setting_Department_SetDeliveryMaterials(userId, unitId, deliveryTypeId, packetTypeId, MaterialsId, deliverySecondTypeId, packetSecondTypeId);
        }
        
        public int Setting_Budget_AddBudgetType(int userId, string name) {
            return base.Channel.Setting_Budget_AddBudgetType(userId, name);
        }
        
        public void Setting_Budget_RenameBudgetType(int userId, int budgetId, string newName) {
            base.Channel.Setting_Budget_RenameBudgetType(userId, budgetId, newName);
        }
        
        public void Setting_Budget_DeleteBudgetType(int userId, int budgetId) {
            base.Channel.Setting_Budget_DeleteBudgetType(userId, budgetId);
        }
        
        public System.Collections.Generic.KeyValuePair<int, string>[] Setting_Budget_GetBudgetTypes(int userId) {
            return base.Channel.Setting_Budget_GetBudgetTypes(userId);
        }
        
        public void Setting_Budget_SetTimeRange(int userId, int companyId, int budgetId, int shamsiYear, System.DateTime start) {
            base.Channel.Setting_Budget_SetTimeRange(userId, companyId, budgetId, shamsiYear, start);
        }
        
        public System.Collections.Generic.KeyValuePair<System.DateTime, System.DateTime> Setting_Budget_GetTimeRange(int companyId, int budgetId, int shamsiYear) {
            return base.Channel.Setting_Budget_GetTimeRange(companyId, budgetId, shamsiYear);
        }
        
        public void Setting_Budget_Day_SetProductionBudget(int userId, int budgetId, int machineId, DayBudget[] data) {
            base.Channel.Setting_Budget_Day_SetProductionBudget(userId, budgetId, machineId, data);
        }
        
        public void Setting_Budget_Month_SetProductionBudget(int userId, int budgetId, int companyId, int machineId, int year_sh, MonthBudget[] data) {
            base.Channel.Setting_Budget_Month_SetProductionBudget(userId, budgetId, companyId, machineId, year_sh, data);
        }
        
        public void Setting_Budget_Year_SetProductionBudget(int userId, int budgetId, int companyId, int machineId, int year_sh, double budget) {
            base.Channel.Setting_Budget_Year_SetProductionBudget(userId, budgetId, companyId, machineId, year_sh, budget);
        }
        
        public void Setting_Budget_Day_SetDeliveryBudget(int userId, int budgetId, int unitId, int machineTypeId, int deliveryTypeId, int packetTypeId, DayBudget[] data) {
            base.Channel.Setting_Budget_Day_SetDeliveryBudget(userId, budgetId, unitId, machineTypeId, deliveryTypeId, packetTypeId, data);
        }
        
        public void Setting_Budget_Month_SetDeliveryBudget(int userId, int budgetId, int unitId, int companyId, int machineTypeId, int deliveryTypeId, int packetTypeId, int year_sh, MonthBudget[] data) {
            base.Channel.Setting_Budget_Month_SetDeliveryBudget(userId, budgetId, unitId, companyId, machineTypeId, deliveryTypeId, packetTypeId, year_sh, data);
        }
        
        public void Setting_Budget_Year_SetDeliveryBudget(int userId, int budgetId, int companyId, int unitId, int machineTypeId, int deliveryTypeId, int packetTypeId, int year_sh, double budget) {
            base.Channel.Setting_Budget_Year_SetDeliveryBudget(userId, budgetId, companyId, unitId, machineTypeId, deliveryTypeId, packetTypeId, year_sh, budget);
        }
        
        public DayBudget[] Setting_Budget_Day_GetProductionBudget(int budgetId, int machineId, System.DateTime start, System.DateTime end) {
            return base.Channel.Setting_Budget_Day_GetProductionBudget(budgetId, machineId, start, end);
        }
        
        public MonthBudget[] Setting_Budget_Month_GetProductionBudget(int budgetId, int companyId, int machineId, int year_sh) {
            return base.Channel.Setting_Budget_Month_GetProductionBudget(budgetId, companyId, machineId, year_sh);
        }
        
        public System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, DayBudget[]>>> Setting_Budget_Day_GetDeliveryBudget(int budgetId, int unitId, System.DateTime start, System.DateTime end) {
            return base.Channel.Setting_Budget_Day_GetDeliveryBudget(budgetId, unitId, start, end);
        }
        
        public System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, MonthBudget[]>>> Setting_Budget_Month_GetDeliveryBudget(int budgetId, int companyId, int unitId, int year_sh) {
            return base.Channel.Setting_Budget_Month_GetDeliveryBudget(budgetId, companyId, unitId, year_sh);
        }
        
        public void Setting_Department_SetUsedMaterials(int userId, int unitId, int[] materialsId) {
            base.Channel.Setting_Department_SetUsedMaterials(userId, unitId, materialsId);
        }
        
        public System.Collections.Generic.KeyValuePair<int, string>[] Setting_Department_GetUsedMaterials(int userId, int unitId) {
            return base.Channel.Setting_Department_GetUsedMaterials(userId, unitId);
        }
        
        public int Setting_Department_AddStopingReason(int userId, string text) {
            return base.Channel.Setting_Department_AddStopingReason(userId, text);
        }
        
        public System.Collections.Generic.KeyValuePair<int, string>[] Setting_Department_GetStopingReasons(int userId) {
            return base.Channel.Setting_Department_GetStopingReasons(userId);
        }
        
        public void Setting_Department_ChangeStopingReasonText(int userId, int reasonId, string newText) {
            base.Channel.Setting_Department_ChangeStopingReasonText(userId, reasonId, newText);
        }
        
        public void Setting_Department_DeleteStopingReason(int userId, int reasonId) {
            base.Channel.Setting_Department_DeleteStopingReason(userId, reasonId);
        }

        public void Setting_Fuel_SetCost(int userId, System.DateTime date, int fuelId, double cost, int unitId)
        {
            base.Channel.Setting_Fuel_SetCost(userId, date, fuelId, cost, unitId);
        }
        
        public System.Collections.Generic.KeyValuePair<System.Collections.Generic.KeyValuePair<int, int>, double>[] Setting_Fuel_GetCost(int userId,int year, int month, int companyId)  {
            return base.Channel.Setting_Fuel_GetCost(userId, year, month, companyId);
        }
        
        public void Setting_Fuel_SetCalory(int userId, System.DateTime date, int fuelId, double calory, int unitId) {
            base.Channel.Setting_Fuel_SetCalory(userId, date, fuelId, calory, unitId);
        }
        
        public System.Collections.Generic.KeyValuePair<System.Collections.Generic.KeyValuePair<int, int>, double>[] Setting_Fuel_GetCalory(int userId, int year, int month, int companyId)  {
            return base.Channel.Setting_Fuel_GetCalory(userId, year, month, companyId);
        }
        
        public int Setting_Add_Fuel(int userId, string name) {
            return base.Channel.Setting_Add_Fuel(userId, name);
        }
        
        public void Setting_Edit_Fuel(int userId, int id, string newName) {
            base.Channel.Setting_Edit_Fuel(userId, id, newName);
        }
        
        public void Setting_Delete_Fuel(int userId, int id) {
            base.Channel.Setting_Delete_Fuel(userId, id);
        }
        
        public IdName[] Setting_Get_Fuel(int userId) {
            return base.Channel.Setting_Get_Fuel(userId);
        }
        
        public int Setting_Events_AddEventType(int userId, string name) {
            return base.Channel.Setting_Events_AddEventType(userId, name);
        }
        
        public void Setting_Events_EditEventType(int userId, int id, string newName) {
            base.Channel.Setting_Events_EditEventType(userId, id, newName);
        }
        
        public void Setting_Events_DeleteEventType(int userId, int id) {
            base.Channel.Setting_Events_DeleteEventType(userId, id);
        }
        
        public int Setting_Events_AddReasonType(int userId, int eventTypeId, string name) {
            return base.Channel.Setting_Events_AddReasonType(userId, eventTypeId, name);
        }
        
        public void Setting_Events_EditReasonType(int userId, int id, string newName) {
            base.Channel.Setting_Events_EditReasonType(userId, id, newName);
        }
        
        public void Setting_Events_DeleteReasonType(int userId, int id) {
            base.Channel.Setting_Events_DeleteReasonType(userId, id);
        }
        
        public int Setting_Events_AddReasonSubType(int userId, int reasonTypeId, string name) {
            return base.Channel.Setting_Events_AddReasonSubType(userId, reasonTypeId, name);
        }
        
        public void Setting_Events_EditReasonSubType(int userId, int id, string newName) {
            base.Channel.Setting_Events_EditReasonSubType(userId, id, newName);
        }
        
        public void Setting_Events_DeleteReasonSubType(int userId, int id) {
            base.Channel.Setting_Events_DeleteReasonSubType(userId, id);
        }
        
        public int Setting_Events_AddReason(int userId, int reasonSubTypeId, string text) {
            return base.Channel.Setting_Events_AddReason(userId, reasonSubTypeId, text);
        }
        
        public void Setting_Events_EditReason(int userId, int id, string newText) {
            base.Channel.Setting_Events_EditReason(userId, id, newText);
        }
        
        public void Setting_Events_DeleteReason(int userId, int id) {
            base.Channel.Setting_Events_DeleteReason(userId, id);
        }
        
        public System.Collections.Generic.Dictionary<IdName, System.Collections.Generic.Dictionary<IdName, IdName[]>> Setting_Events_GetList(int userId) {
            return base.Channel.Setting_Events_GetList(userId);
        }
        
        public System.Collections.Generic.KeyValuePair<int, string>[] Setting_Events_GetReasons(int userId, int reasonSubTypeId) {
            return base.Channel.Setting_Events_GetReasons(userId, reasonSubTypeId);
        }
        
        public void Event_SetReasonSubType(int userId, int machineTypeId, int[] subReasonTypeIds) {
            base.Channel.Event_SetReasonSubType(userId, machineTypeId, subReasonTypeIds);
        }
        
        public IdName[] Event_GetReasonSubType(int userId, int eventTypeId, int machineTypeId) {
            return base.Channel.Event_GetReasonSubType(userId, eventTypeId, machineTypeId);
        }
        
        public string Setting_Association_AddCustoms(int userId, string customsName) {
            return base.Channel.Setting_Association_AddCustoms(userId, customsName);
        }
        
        public System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<System.Collections.Generic.KeyValuePair<int, string>, System.Collections.Generic.KeyValuePair<int, string>[]>> GetCompaniesAndUnits() {
            return base.Channel.GetCompaniesAndUnits();
        }
        
        public byte[] PacketSendToClient(int userId, int startIndex) {
            return base.Channel.PacketSendToClient(userId, startIndex);
        }
        
        public void CompleteSendToClient(int userId) {
            base.Channel.CompleteSendToClient(userId);
        }
        
        public void PacketSendToServer(int userId, int startIndex, int endIndex, byte[] packet) {
            base.Channel.PacketSendToServer(userId, startIndex, endIndex, packet);
        }
        
        public int CompleteSendToServer(int UserId) {
            return base.Channel.CompleteSendToServer(UserId);
        }
        
        public void Version_Upload(int userId, string version, string fileName, int fileSize) {
            base.Channel.Version_Upload(userId, version, fileName, fileSize);
        }
        
        public ClientVersion Version_GetLastVer(int userId) {
            return base.Channel.Version_GetLastVer(userId);
        }
        
        public ClientVersion[] Version_GetVersions(int userId) {
            return base.Channel.Version_GetVersions(userId);
        }
        
        public void Version_Delete(int userId, int versionId) {
            base.Channel.Version_Delete(userId, versionId);
        }
        
        public int Version_Download(int userId, int versionId, int bufferSize) {
            return base.Channel.Version_Download(userId, versionId, bufferSize);
        }

        public int AccountLogin(string userName, string passWord) {
            return base.Channel.AccountLogin(userName, passWord);
        }
        
        public void AccountLogOut(int userId) {
            base.Channel.AccountLogOut(userId);
        }
        
        public PersonalInfo AccountGetProfile(int userId) {
            return base.Channel.AccountGetProfile(userId);
        }
        
        public void AccountEditProfile(PersonalInfo info) {
            base.Channel.AccountEditProfile(info);
        }
        
        public int AccountGetProfileImage(int userId, int bufferSize) {
            return base.Channel.AccountGetProfileImage(userId, bufferSize);
        }
        
        public void AccountEditProfileImage(int userId, int fileSize) {
            base.Channel.AccountEditProfileImage(userId, fileSize);
        }
        
        public System.Collections.Generic.Dictionary<byte, AccessCompany[]> AccountGetAccessLevel(int userId) {
            return base.Channel.AccountGetAccessLevel(userId);
        }

        public MultiMediaDetail[] MultiMediaGetList(int userId)
        {
            return base.Channel.MultiMediaGetList(userId);
        }

        public int MultiMediaGetFile(int userId, int ID, int bufferSize)
        {
            return base.Channel.MultiMediaGetFile(userId, ID, bufferSize);
        }
        
        public void MultiMediaUploadFile(int userId, MultiMediaDetail multiMediaDetail, int fileSize) {
            base.Channel.MultiMediaUploadFile(userId, multiMediaDetail, fileSize);
        }
        
        public void MultiMediaEdit(int userId, MultiMediaDetail multiMediaDetail) {
            base.Channel.MultiMediaEdit(userId, multiMediaDetail);
        }
        
        public void MultiMediaDelete(int userId, MultiMediaDetail multiMediaDetail) {
            base.Channel.MultiMediaDelete(userId, multiMediaDetail);
        }
        
        public Node[] DocumentGetNodes(int userId) {
            return base.Channel.DocumentGetNodes(userId);
        }
        
        public DocumentDetail[] DocumentGetDocumentFiles(int userId, string NodeID, string companyId) {
            return base.Channel.DocumentGetDocumentFiles(userId, NodeID, companyId);
        }
        
        public string DocumentAddNode(int userId, string ParentID, string NodeName) {
            return base.Channel.DocumentAddNode(userId, ParentID, NodeName);
        }
        
        public void DocumentAddDocumentFile(int userId, string parentNodeID, string FileName, string companyId, int fileSize) {
            base.Channel.DocumentAddDocumentFile(userId, parentNodeID, FileName, companyId, fileSize);
        }
        
        public void DocumentRenameDocumentFile(int userId, int fileId, string newName) {
            base.Channel.DocumentRenameDocumentFile(userId, fileId, newName);
        }
        
        public void DocumentEditNode(int userId, string NodeID, string NewNodeName) {
            base.Channel.DocumentEditNode(userId, NodeID, NewNodeName);
        }
        
        public void DocumentDeleteNode(int userId, string NodeID) {
            base.Channel.DocumentDeleteNode(userId, NodeID);
        }
        
        public void DocumentEditDocumentFile(int userId, int fileID, int fileSize) {
            base.Channel.DocumentEditDocumentFile(userId, fileID, fileSize);
        }
        
        public void DocumentDeleteDocumentFile(int userId, int fileID) {
            base.Channel.DocumentDeleteDocumentFile(userId, fileID);
        }
        
        public int DocumentRecieveFile(int userId, int FileID, int bufferSize) {
            return base.Channel.DocumentRecieveFile(userId, FileID, bufferSize);
        }
        
        public DocumentDetail[] DocumentSearchFileByName(int userId, string FileName, string companyId) {
            return base.Channel.DocumentSearchFileByName(userId, FileName, companyId);
        }
        
        public DocumentDetail[] DocumentSearchFileByType(int userId, string FileType, string companyId) {
            return base.Channel.DocumentSearchFileByType(userId, FileType, companyId);
        }
        
        public Node[] AssociationGetNodes(int userId) {
            return base.Channel.AssociationGetNodes(userId);
        }
        
        public string AssociationAddNode(int userId, string ParentID, string NodeName) {
            return base.Channel.AssociationAddNode(userId, ParentID, NodeName);
        }
        
        public void AssociationRenameNode(int userId, string NodeID, string newName) {
            base.Channel.AssociationRenameNode(userId, NodeID, newName);
        }
        
        public void AssociationDeleteNode(int userId, string NodeID) {
            base.Channel.AssociationDeleteNode(userId, NodeID);
        }
        
        public string AssociatoinAddCity(int userId, string ParentID, string cityName, AssociationCityDetail cityDetail) {
            return base.Channel.AssociatoinAddCity(userId, ParentID, cityName, cityDetail);
        }
        
        public AssociationCityDetail AssociationGetCityDetail(int userId, string cityID) {
            return base.Channel.AssociationGetCityDetail(userId, cityID);
        }
        
        public void AssociationEditCity(int userId, string cityID, AssociationCityDetail cityDetail) {
            base.Channel.AssociationEditCity(userId, cityID, cityDetail);
        }
        
        public string AssociationAddCompany(int userId, string ParentID, string companyName, AssociationCompanyDetail companyDetail) {
            return base.Channel.AssociationAddCompany(userId, ParentID, companyName, companyDetail);
        }
        
        public AssociationCompanyDetail AssociationGetCompanyDetail(int userId, string companyID) {
            return base.Channel.AssociationGetCompanyDetail(userId, companyID);
        }
        
        public AssociationCompanyDetail AssociationGetCompanyDetail1(int userId, int companyID) {
            return base.Channel.AssociationGetCompanyDetail1(userId, companyID);
        }
        
        public void AssociationEditCompany(int userId, string companyID, AssociationCompanyDetail companyDetail) {
            base.Channel.AssociationEditCompany(userId, companyID, companyDetail);
        }
        
        public int AssociationAddHolding(int userId, AssociationHoldingDetail holdingDetail) {
            return base.Channel.AssociationAddHolding(userId, holdingDetail);
        }
        
        public void AssociationDeleteHolding(int userId, int HoldingId) {
            base.Channel.AssociationDeleteHolding(userId, HoldingId);
        }
        
        public AssociationHoldingDetail[] AssociationGetAllHolding(int userId) {
            return base.Channel.AssociationGetAllHolding(userId);
        }

        public AssociationHoldingDetail AssociationGetHoldingDetail(int userId, int holdingId)
        {
            return base.Channel.AssociationGetHoldingDetail(userId, holdingId);
        }
        
        public void AssociationEditHolding(int userId, int holdingId, AssociationHoldingDetail holdingDetail) {
            base.Channel.AssociationEditHolding(userId, holdingId, holdingDetail);
        }

        public System.Collections.Generic.KeyValuePair<string, string>[] AssociationGetProductFormInfo(int userId, short year, short month)
        {
            return base.Channel.AssociationGetProductFormInfo(userId, year, month);
        }

        public void AssociationModifyProductData(int userId, short year, short month, AssociationProductData[] inputs)
        {
            base.Channel.AssociationModifyProductData(userId, year, month, inputs);
        }

        public AssociationProductData[] AssociationGetProductData(int userId, short year, short month)
        {
            return base.Channel.AssociationGetProductData(userId, year, month);
        }

        public System.Collections.Generic.Dictionary<IdName, System.Collections.Generic.KeyValuePair<Node, double>[]> AssociationGetShareFormInfo(int userId, short year, short month)
        {
            return base.Channel.AssociationGetShareFormInfo(userId, year, month);
        }

        public void AssociationModifyShareData(int userId, short year, short month, System.Collections.Generic.KeyValuePair<string, double>[] inputs)
        {
            base.Channel.AssociationModifyShareData(userId, year, month, inputs);
        }

        public System.Collections.Generic.KeyValuePair<Node, double>[] AssociationGetAllocatedPercent(int userId, short year, short month)
        {
            return base.Channel.AssociationGetAllocatedPercent(userId, year, month);
        }

        public int AssociationAddCompanyPart(int userId, AssociationCompanyPart companyPart)
        {
            return base.Channel.AssociationAddCompanyPart(userId, companyPart);
        }

        public int AssociationEditCompanyPart(int userId, AssociationCompanyPart companyPart)
        {
            return base.Channel.AssociationEditCompanyPart(userId, companyPart);
        }

        public void AssociationDeleteCompanyPart(int userId, int CompanyPartsId)
        {
            base.Channel.AssociationDeleteCompanyPart(userId, CompanyPartsId);
        }

        public AssociationCompanyPart[] AssociationGetAllCompanyPart(int userId, string companyId)
        {
            return base.Channel.AssociationGetAllCompanyPart(userId, companyId);
        }

        public IdName[] AssociationGetAllCompanyType(int userId)
        {
            return base.Channel.AssociationGetAllCompanyType(userId);
        }

        public System.Collections.Generic.Dictionary<string, string> Setting_Users_GetAllAccessLevels(int userId)
        {
            return base.Channel.Setting_Users_GetAllAccessLevels(userId);
        }
        
        public string Setting_Users_AddUser(int userId, PersonalInfo userInfo) {
            return base.Channel.Setting_Users_AddUser(userId, userInfo);
        }
        
        public void Setting_Users_DeleteUser(int userId, string userName) {
            base.Channel.Setting_Users_DeleteUser(userId, userName);
        }
        
        public PersonalInfo[] Setting_Users_GetUsers(int userId) {
            return base.Channel.Setting_Users_GetUsers(userId);
        }
        
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<int, string>> Setting_Users_GetAllUsers(int userId) {
            return base.Channel.Setting_Users_GetAllUsers(userId);
        }
        
        public int Setting_Users_GetProfileImage(int userId, string userName, int bufferSize) {
            return base.Channel.Setting_Users_GetProfileImage(userId, userName, bufferSize);
        }
        
        public System.Collections.Generic.Dictionary<string, AccessCompany[]> Setting_Users_GetAccessLevels(int userId, string UserName) {
            return base.Channel.Setting_Users_GetAccessLevels(userId, UserName);
        }
        
        public void Setting_Users_EditPersonalInfo(int userId, PersonalInfo parameter) {
            base.Channel.Setting_Users_EditPersonalInfo(userId, parameter);
        }
        
        public void Setting_Users_EditAccessLevels(int userId, string userName, System.Collections.Generic.Dictionary<string, AccessCompany[]> accessLevels) {
            base.Channel.Setting_Users_EditAccessLevels(userId, userName, accessLevels);
        }

        public void Setting_Users_SetPostAccess(int userId, int postId, System.Collections.Generic.Dictionary<string, int> accessLevels)
        {
            base.Channel.Setting_Users_SetPostAccess(userId, postId, accessLevels);
        }

        public System.Collections.Generic.Dictionary<string, int> Setting_Users_GetPostAccess(int userId, int postId)
        {
            return base.Channel.Setting_Users_GetPostAccess(userId, postId);
        }

        public System.Collections.Generic.Dictionary<string, AccessCompany[]> Setting_Users_GetPostCompanyAccess(int userId, int postId, int companyId)
        {
            return base.Channel.Setting_Users_GetPostCompanyAccess(userId, postId, companyId);
        }

        public int Setting_Users_AddPost(int userId, string postName)
        {
            return base.Channel.Setting_Users_AddPost(userId, postName);
        }

        public void Setting_Users_EditPost(int userId, int postId, string postName)
        {
            base.Channel.Setting_Users_EditPost(userId, postId, postName);
        }

        public void Setting_Users_DeletePost(int userId, int postId)
        {
            base.Channel.Setting_Users_DeletePost(userId, postId);
        }

        public IdName[] Setting_Users_GetPosts(int userId)
        {
            return base.Channel.Setting_Users_GetPosts(userId);
        }

        public System.Collections.Generic.KeyValuePair<IdName, int>[] Setting_Users_GetUser_Deadline(int userId, int companyId, int unitId, string accessId)
        {
            return base.Channel.Setting_Users_GetUser_Deadline(userId, companyId, unitId, accessId);
        }

        public void Setting_Users_SetUser_Deadline(int userId, int companyId, int unitId, string accessId, System.Collections.Generic.KeyValuePair<IdName, int>[] users_deadline)
        {
            base.Channel.Setting_Users_SetUser_Deadline(userId, companyId, unitId, accessId, users_deadline);
        } 
        
        public int Setting_Department_AddCompany(int userId, string CompanyName) {
            return base.Channel.Setting_Department_AddCompany(userId, CompanyName);
        }
        
        public int Setting_Department_AddUnit(int userId, string companyName, string unitName) {
            return base.Channel.Setting_Department_AddUnit(userId, companyName, unitName);
        }
        
        public int Setting_Department_AddMaterial(int userId, string materialName, int typeId) {
            return base.Channel.Setting_Department_AddMaterial(userId, materialName, typeId);
        }
        
        public int Setting_Department_AddMachine(int userId, string name, int typeId, int unitId, double productCapacity, double kwhInTon, double kCalInKg, double availableTime) {
            return base.Channel.Setting_Department_AddMachine(userId, name, typeId, unitId, productCapacity, kwhInTon, kCalInKg, availableTime);
        }
        
        public void Setting_Department_SetMaterials(int userId, int machineId, int[] materialsId) {
            base.Channel.Setting_Department_SetMaterials(userId, machineId, materialsId);
        }
        
        public void Setting_Department_SetFields(int userId, int machineId, int[] fieldId) {
            base.Channel.Setting_Department_SetFields(userId, machineId, fieldId);
        }
    }
}
