#pragma warning disable 1591

namespace UtilityBase {
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute(Name="PartType", Namespace="http://schemas.datacontract.org/2004/07/DataModel")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum PartType : byte {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Company = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unit = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Machine = 3,

        // Names the callers pass to Setting_Department_GetProductedMaterials; the part id they
        // send with each decides which part it is.
        CompanyPart = Company,      // SettingManager.Company_GetProductMaterials: a company id
        UnitPart = Unit,            // SettingManager.Unit_GetProductMaterials: a unit id
        MachinePart = Machine,      // SettingManager.Machine_GetMaterialsList: a machine id
        Production = Machine,       // ProductForm.GetAccess: a machine id of the production form
        Kol = Unit,                 // RemainForm.CanEnterAmouns: the unit id it also sends to GetUsedMaterials
    }
}

#pragma warning restore 1591
