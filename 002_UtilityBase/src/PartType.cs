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
    }
}

#pragma warning restore 1591
