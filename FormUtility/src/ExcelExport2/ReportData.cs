using System.Collections.Generic;

namespace ExcelExport2
{
    /// <summary>
    /// The remain report that TafkikyRemainReportSetting fills and SheetBuilder lays out.
    /// </summary>
    public class ReportData
    {
        /// <summary>Period label → the unit names under it, one column each.</summary>
        public Dictionary<string, List<string>> Header = new Dictionary<string, List<string>>();
        /// <summary>Material group → material → one value per unit column.</summary>
        public Dictionary<string, Dictionary<string, double[]>> Datas = new Dictionary<string, Dictionary<string, double[]>>();
        /// <summary>The report title.</summary>
        public string path;
    }
}
