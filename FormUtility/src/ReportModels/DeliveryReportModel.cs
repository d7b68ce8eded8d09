using System.Collections.Generic;

namespace ReportModels
{
    /// <summary>
    /// The delivery report that TafkikyReportSetting fills and ExcelReport2.ReportLayout lays out.
    /// </summary>
    public class DeliveryReportModel
    {
        /// <summary>Period label → the unit names under it, one column each.</summary>
        public Dictionary<string, List<string>> Header = new Dictionary<string, List<string>>();
        /// <summary>Four levels of row labels → one value per unit column.</summary>
        public Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double[]>>>> Data = new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double[]>>>>();
        public string Title;
    }
}
