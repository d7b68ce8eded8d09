/*
 * Builds a serializable tree of code-name pairs: Items holds lists of machines and units, each
 * machine holding its own code-name plus material and field lists, and each unit its code-name
 * plus subunits. Constructors store the given list references directly, with no copying or null
 * checks.
 */
using System;
using System.Collections.Generic;

namespace LorrivioLibrary
{
    /// <summary>
    /// 机器
    /// </summary>
    [Serializable]
    public class Machine
    {
        public CodeName    machine;
        public List<CodeName> Materials;
        public List<CodeName> Fields;

        public Machine(CodeName machine, List<CodeName> materials, List<CodeName> fields)
        {
            // The this prefix separates the field from the same-named parameter.
            this.machine = machine;
            Materials     = materials;
            Fields        = fields;
        }
    }

    /// <summary>
    /// 单元
    /// </summary>
    [Serializable]
    public class Unit
    {
        public CodeName    unit;
        public List<CodeName> SubUnits;

        public Unit(CodeName unit, List<CodeName> subUnits)
        {
            this.unit = unit;
            SubUnits   = subUnits;
        }
    }

    /// <summary>
    /// 机器、原料、单元等项目
    /// </summary>
    [Serializable]
    public class Items
    {
        public List<Machine> Machines;
        public List<Unit> Units;

        public Items(List<Machine> machines, List<Unit> units)
        {
            Machines = machines;
            Units     = units;
        }
    }
}
