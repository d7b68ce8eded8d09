using System.Runtime.Serialization;
namespace Updater
{
    [DataContract(Name = "PartType", Namespace = "http://schemas.datacontract.org/2004/07/DataModel")]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    public enum PartType : byte
    {
        [EnumMember]
        Company = 1,
        [EnumMember]
        Unit = 2,
        [EnumMember]
        Machine = 3
    }
}
