using System.Collections.Generic;

namespace ExcelReport3
{
    /// <summary>
    /// One period of the used-material report: TafkikyReportSetting fills one per period and
    /// ExcelReport3.ExcelReportBuilder lays them out.
    /// </summary>
    public class ReportSection
    {
        /// <summary>The period label → the unit names, one value column each.</summary>
        public Dictionary<string, List<string>> Header = new Dictionary<string, List<string>>();
        /// <summary>Three levels of row labels → one value per unit.</summary>
        public Dictionary<string, Dictionary<string, Dictionary<string, string[]>>> Data = new Dictionary<string, Dictionary<string, Dictionary<string, string[]>>>();
        /// <summary>The number of sheet rows the section takes.</summary>
        public int RowCount;
        /// <summary>The section's title.</summary>
        public string Title;
    }
}
