namespace UtilityBase {
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Data contracts of the service that the first commit uses and does not define. The contract
    /// Name and Namespace, together with the member names, are what the service matches on the
    /// wire. Only the members that the client reads or writes are here; anything else the service
    /// sends is kept in ExtensionData and sent back unchanged.
    /// </summary>
    [DataContract(Name="IdName", Namespace="http://schemas.datacontract.org/2004/07/DataModel")]
    public class IdName : IExtensibleDataObject {
        /// <summary>
        /// ExtensionData carries no DataMember attribute, because the serializer fills and writes
        /// it through IExtensibleDataObject. As a member it would go on the wire under its own
        /// name.
        /// </summary>
        public ExtensionDataObject ExtensionData { get; set; }
        /// <summary>
        /// Members without an explicit Order are written in alphabetical order, so declaration
        /// order does not matter. Renaming a property changes its element name, and the service
        /// then no longer matches it.
        /// </summary>
        [DataMember] public int Id { get; set; }
        [DataMember] public string Name { get; set; }
    }
    
    [DataContract(Name="AccessCompany", Namespace="http://schemas.datacontract.org/2004/07/DataModel")]
    public class AccessCompany : IExtensibleDataObject {
        public ExtensionDataObject ExtensionData { get; set; }
        [DataMember] public IdName CompanyName { get; set; }
        /// <summary>
        /// This is an array, not a dictionary, so the same IdName may appear more than once and the
        /// service's order is kept.
        /// </summary>
        [DataMember] public KeyValuePair<IdName, int>[] Units { get; set; }
    }
    
    [DataContract(Name="Node", Namespace="http://schemas.datacontract.org/2004/07/DataModel")]
    public class Node : IExtensibleDataObject {
        public ExtensionDataObject ExtensionData { get; set; }
        [DataMember] public string ID { get; set; }
        [DataMember] public string Text { get; set; }
    }
    
    [DataContract(Name="DocumentDetail", Namespace="http://schemas.datacontract.org/2004/07/DataModel")]
    public class DocumentDetail : IExtensibleDataObject {
        public ExtensionDataObject ExtensionData { get; set; }
        [DataMember] public int ID { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string ParentNodeID { get; set; }
    }
    
    [DataContract(Name="ReportDetail", Namespace="http://schemas.datacontract.org/2004/07/DataModel")]
    public class ReportDetail : IExtensibleDataObject {
        public ExtensionDataObject ExtensionData { get; set; }
        [DataMember] public int ID { get; set; }
        [DataMember] public string ParentNodeID { get; set; }
        [DataMember] public string Name { get; set; }
    }
    
    [DataContract(Name="Report_Variable", Namespace="http://schemas.datacontract.org/2004/07/DataModel")]
    public class Report_Variable : IExtensibleDataObject {
        public ExtensionDataObject ExtensionData { get; set; }
        [DataMember] public string Alias { get; set; }
        [DataMember] public string VariableType { get; set; }
        [DataMember] public string VariableValue { get; set; }
        /// <summary>The choices of a list variable, as (value, text) pairs.</summary>
        [DataMember] public List<Tuple<string, string>> DataColumn { get; set; }
    }
    
    [DataContract(Name="PersonalInfo", Namespace="http://schemas.datacontract.org/2004/07/DataModel")]
    public class PersonalInfo : IExtensibleDataObject {
        public ExtensionDataObject ExtensionData { get; set; }
        [DataMember] public string UserName { get; set; }
        [DataMember] public string Password { get; set; }
        [DataMember] public string FirstName { get; set; }
        [DataMember] public string LastName { get; set; }
        [DataMember] public string CompanyName { get; set; }
        [DataMember] public string Email { get; set; }
        [DataMember] public string Phone { get; set; }
    }
    
    [DataContract(Name="MultiMediaDetail", Namespace="http://schemas.datacontract.org/2004/07/DataModel")]
    public class MultiMediaDetail : IExtensibleDataObject {
        public ExtensionDataObject ExtensionData { get; set; }
        [DataMember] public int ID { get; set; }
        [DataMember] public string FileName { get; set; }
        /// <summary>
        /// TimeSpan travels as an XML duration, and PlayTime keeps whatever DateTimeKind it carries
        /// when it is written.
        /// </summary>
        [DataMember] public TimeSpan Cycle { get; set; }
        [DataMember] public bool EveryDay { get; set; }
        [DataMember] public DateTime PlayTime { get; set; }
        [DataMember] public string[] OwnerCompanies { get; set; }
    }
    
    [DataContract(Name="EventInfo", Namespace="http://schemas.datacontract.org/2004/07/DataModel")]
    public class EventInfo : IExtensibleDataObject {
        public ExtensionDataObject ExtensionData { get; set; }
        [DataMember] public int EventInfo_Id { get; set; }
        [DataMember] public int EventTypeId { get; set; }
        [DataMember] public int ReasonTypeId { get; set; }
        [DataMember] public int ReasonSubTypeId { get; set; }
        [DataMember] public DateTime Start { get; set; }
        [DataMember] public DateTime End { get; set; }
        /// <summary>
        /// The member name is matched on the wire as spelled, so it must stay as it is.
        /// </summary>
        [DataMember] public string Discription { get; set; }
    }
    
    [DataContract(Name="AssociationHoldingDetail", Namespace="http://schemas.datacontract.org/2004/07/DataModel")]
    public class AssociationHoldingDetail : IExtensibleDataObject {
        public ExtensionDataObject ExtensionData { get; set; }
        [DataMember] public int HoldingId { get; set; }
        [DataMember] public string HoldingName { get; set; }
    }
    
    [DataContract(Name="AssociationProductData", Namespace="http://schemas.datacontract.org/2004/07/DataModel")]
    public class AssociationProductData : IExtensibleDataObject {
        public ExtensionDataObject ExtensionData { get; set; }
        [DataMember] public string CompanyID { get; set; }
        [DataMember] public double ClinkerProduction { get; set; }
        [DataMember] public double CementProduction { get; set; }
        [DataMember] public double CementDelivery { get; set; }
        [DataMember] public double ClinkerExport { get; set; }
        [DataMember] public double CementExport { get; set; }
        [DataMember] public double RemainClinker { get; set; }
        [DataMember] public double RemainCement { get; set; }
    }
    
    [DataContract(Name="ProductionFormInfo", Namespace="http://schemas.datacontract.org/2004/07/DataModel")]
    public class ProductionFormInfo : IExtensibleDataObject {
        public ExtensionDataObject ExtensionData { get; set; }
        /// <summary>
        /// These are arrays of pairs rather than dictionaries, so repeated ids survive and the
        /// service's order is preserved.
        /// </summary>
        [DataMember] public KeyValuePair<int, string>[] Machines { get; set; }
        [DataMember] public KeyValuePair<int, string>[] Materials { get; set; }
        [DataMember] public KeyValuePair<int, string>[] UsedElectricity { get; set; }
        [DataMember] public KeyValuePair<int, string>[] UsedFuel { get; set; }
        [DataMember] public KeyValuePair<int, string>[] WorkHours { get; set; }
    }
    
    [DataContract(Name="UsedFormInfo", Namespace="http://schemas.datacontract.org/2004/07/DataModel")]
    public class UsedFormInfo : IExtensibleDataObject {
        public ExtensionDataObject ExtensionData { get; set; }
        [DataMember] public KeyValuePair<int, string>[] Materials { get; set; }
        /// <summary>
        /// The inner keys are KeyValuePair structs, which compare by value. A lookup therefore
        /// needs both the id and the name exactly as sent. For example, (3, "A") does not find (3,
        /// "a").
        /// </summary>
        [DataMember] public Dictionary<string, Dictionary<KeyValuePair<int, string>, KeyValuePair<int, string>[]>> CompaniesAndUnits { get; set; }
    }
    
    [DataContract(Name="ExportFormInfo", Namespace="http://schemas.datacontract.org/2004/07/DataModel")]
    public class ExportFormInfo : IExtensibleDataObject {
        public ExtensionDataObject ExtensionData { get; set; }
        /// <summary>
        /// Dictionaries are rebuilt entry by entry on arrival, so a repeated key in the message
        /// makes deserialization fail.
        /// </summary>
        [DataMember] public Dictionary<int, string> PacketType { get; set; }
        [DataMember] public Dictionary<int, Dictionary<int, string>> PacketTypeSecondPacketType { get; set; }
        [DataMember] public Dictionary<int, Dictionary<int, Dictionary<int, string>>> PacketTypeSecondPacketTypeMaterial { get; set; }
    }
    
    /// <summary>
    /// The delivery form's lookups. The two nested maps run delivery type > second delivery type
    /// > machine type > packet > second packet; the first ends in the materials, the second goes
    /// on to each material's units.
    /// </summary>
    [DataContract(Name="DeliveryFormInfo1", Namespace="http://schemas.datacontract.org/2004/07/DataModel")]
    public class DeliveryFormInfo1 : IExtensibleDataObject {
        public ExtensionDataObject ExtensionData { get; set; }
        [DataMember] public int[] Units { get; set; }
        [DataMember] public Dictionary<int, string> Deliveries { get; set; }
        [DataMember] public Dictionary<int, string> SecondDeliveries { get; set; }
        [DataMember] public Dictionary<int, string> Machines { get; set; }
        [DataMember] public Dictionary<int, string> Packets { get; set; }
        [DataMember] public Dictionary<int, string> SecondPackets { get; set; }
        [DataMember] public Dictionary<int, string> Materials { get; set; }
        /// <summary>
        /// Five key levels end in the material ids. For example, [1][2][3][4][5] gives the
        /// materials for delivery 1, second delivery 2, machine 3, packet 4 and second packet 5.
        /// </summary>
        [DataMember] public Dictionary<int, Dictionary<int, Dictionary<int, Dictionary<int, Dictionary<int, int[]>>>>> DeliverySecondDeliveryMachinePacketsSecondPacketsMaterial { get; set; }
        /// <summary>
        /// This has one more level than the map above: the fifth key leads to a material id, and
        /// that material's key gives its unit ids.
        /// </summary>
        [DataMember] public Dictionary<int, Dictionary<int, Dictionary<int, Dictionary<int, Dictionary<int, Dictionary<int, int[]>>>>>> DeliverySecondDeliveryMachinePacketsSecondPacketsMaterialUnits { get; set; }
    }
    
    /// <summary>
    /// This contract and the three after it declare no members. Everything the service sends for
    /// them is held only in ExtensionData. An instance built here goes out empty, while one
    /// received from the service goes back as received.
    /// </summary>
    [DataContract(Name="AssociationCityDetail", Namespace="http://schemas.datacontract.org/2004/07/DataModel")]
    public class AssociationCityDetail : IExtensibleDataObject {
        public ExtensionDataObject ExtensionData { get; set; }
    }
    
    [DataContract(Name="AssociationCompanyDetail", Namespace="http://schemas.datacontract.org/2004/07/DataModel")]
    public class AssociationCompanyDetail : IExtensibleDataObject {
        public ExtensionDataObject ExtensionData { get; set; }
    }
    
    [DataContract(Name="AssociationCompanyPart", Namespace="http://schemas.datacontract.org/2004/07/DataModel")]
    public class AssociationCompanyPart : IExtensibleDataObject {
        public ExtensionDataObject ExtensionData { get; set; }
    }
    
    [DataContract(Name="QuestionInfo", Namespace="http://schemas.datacontract.org/2004/07/DataModel")]
    public class QuestionInfo : IExtensibleDataObject {
        public ExtensionDataObject ExtensionData { get; set; }
    }
}
