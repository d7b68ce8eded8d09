/*
 * Pairs a one-byte code with a name, both set by the constructor.
 */
using System;

namespace LorrivioLibrary
{
    /// <summary>
    /// 代码与名称
    /// </summary>
    [Serializable]
    public class CodeName
    {
        /// <summary>
        /// A byte, so codes run from 0 to 255.
        /// </summary>
        public byte   Code;
        public string Name;

        public CodeName(byte code, string name)
        {
            Code = code;
            Name = name;
        }
    }
}
