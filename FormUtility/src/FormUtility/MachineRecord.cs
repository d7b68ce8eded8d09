using System.Collections.Generic;

namespace FormUtility
{
    /// <summary>
    /// One machine type's block of the production report: TafkikyReportSetting fills it and
    /// MachineReport.MachineReportLayout lays the blocks out one under another.
    /// </summary>
    public class MachineRecord
    {
        /// <summary>The machine type's name.</summary>
        public string Name;
        /// <summary>Period label → unit name → the unit's layer names, one column each.</summary>
        public Dictionary<string, Dictionary<string, List<string>>> Header = new Dictionary<string, Dictionary<string, List<string>>>();
        /// <summary>Row group → row label → one value per layer column.</summary>
        public Dictionary<string, Dictionary<string, double[]>> Data = new Dictionary<string, Dictionary<string, double[]>>();
        /// <summary>The number of sheet rows the block takes.</summary>
        public int RowCount;
    }
}
