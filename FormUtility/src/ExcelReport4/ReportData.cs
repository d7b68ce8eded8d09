using System.Collections.Generic;

namespace ExcelReport4
{
    /// <summary>
    /// A two-axis report read by ExcelSheetBuilder and by ExcelReport.ExcelReportBuilder.
    /// </summary>
    public class ReportData
    {
        /// <summary>The two corner titles, in columns 1 and 2.</summary>
        public string[] Titles = new string[2];
        /// <summary>Group → item names, a header over columns from 3.</summary>
        public Dictionary<string, List<string>> Groups = new Dictionary<string, List<string>>();
        /// <summary>Section → subsection → entry names: three rows of column headers.</summary>
        public Dictionary<string, Dictionary<string, List<string>>> Sections = new Dictionary<string, Dictionary<string, List<string>>>();
        /// <summary>Row group → row name → the row's values.</summary>
        public Dictionary<string, Dictionary<string, List<string>>> Rows = new Dictionary<string, Dictionary<string, List<string>>>();
        /// <summary>The report title.</summary>
        public string Caption;
    }
}
