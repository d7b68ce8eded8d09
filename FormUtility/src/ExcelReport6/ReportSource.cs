using System.Collections.Generic;

namespace ExcelReport6
{
    /// <summary>
    /// The report that CellLayoutBuilder lays out.
    /// </summary>
    public class ReportSource
    {
        /// <summary>Option → package names: two rows of column headers.</summary>
        public Dictionary<string, List<string>> Header = new Dictionary<string, List<string>>();
        /// <summary>Nine levels of row labels, columns 1 to 9, → the values from column 10.</summary>
        public Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>>>>>>> Data = new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>>>>>>>();
        public string Title;
    }
}
