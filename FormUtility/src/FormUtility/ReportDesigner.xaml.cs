/*
 * Hosts a report designer control. LoadReport reads a report definition from a path into the
 * designer and remembers that path, and SaveReport writes the designer's current report back to
 * the same path. LoadReport has to run first, since Address starts empty.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Stimulsoft.Report;
using Stimulsoft.Report.Viewer;
using UtilityBase;
using Stimulsoft.Report.Dictionary;

namespace FormUtility
{
    /// <summary>
    /// Interaction logic for ReportDesigner.xaml
    /// </summary>
    public partial class ReportDesigner : UserControl
    {
        #region Public Members
        public int Id;
        #endregion

        #region Private Members
        string Address;
        #endregion

        #region Constructor
        public ReportDesigner()
        {
            // Id starts at -1, and nothing in this class reads or changes it.
            Id = -1;
            Address = "";

            InitializeComponent();
        }
        #endregion

        #region Public Methods

        public void LoadReport(string Address)
        {           
            // Kept so that SaveReport overwrites the same file the report was loaded from.
            this.Address = Address;
            var report = new StiReport();
            report.Load(Address);
            var datasource = report.Dictionary.DataSources["Report_SQLDataBase"] as StiSqlSource;
            var Variables = report.Dictionary.Variables;

            stiWpfDesignerControl1.Report = report;
        }
        public void SaveReport()
        {
            // Saves the report object that the designer currently holds.
            stiWpfDesignerControl1.Report.Save(Address);
        }

        #endregion
    }
}
