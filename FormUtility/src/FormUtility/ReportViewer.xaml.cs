/*
 * Shows a report after collecting filter values from the user. UpdateFilterBox rebuilds the filter
 * panel with one input control per report variable and stores the report id. The send handler then
 * reads a variable back from each control, asks the service client for the report view, downloads
 * the resulting file through the manager and shows it in the viewer. UpdateFilterBox has to run
 * before sending, otherwise Id is still -1.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Stimulsoft.Report;
using Stimulsoft.Report.Viewer;
using UtilityBase;

namespace FormUtility
{
    /// <summary>
    /// Interaction logic for ReportViewer.xaml
    /// </summary>
    public partial class ReportViewer : UserControl
    {
        #region Public Members
        public StiReport Report;
        #endregion

        #region Private Members
        /// <summary>
        /// Holds the last list passed to UpdateFilterBox. The send handler reads its values from
        /// the filter controls instead of from this list.
        /// </summary>
        List<Report_Variable> Variables;
        /// <summary>
        /// Report id sent with each request; it stays -1 until UpdateFilterBox sets it.
        /// </summary>
        int Id;
        LorrivioWcfManager Wcf_Manager;
        LorrivioServiceClient Client;
        #endregion

        #region Constructor
        /// <summary>
        /// Takes the manager, which supplies the user id, the buffer size and the file download,
        /// and the client, which requests the report view.
        /// </summary>
        public ReportViewer(LorrivioWcfManager WcfManager, LorrivioServiceClient Client)
        {
            Id = -1;
            InitializeComponent();

            Wcf_Manager = WcfManager;
            this.Client = Client;
            Variables = new List<Report_Variable>();
        }
        #endregion

        #region Private Methods

        private void UserControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Clears the old controls first, so repeated calls don't stack filters. Type "9" gets a
        /// date range box and type "10" a single date box. Any other variable gets a combo box if
        /// its DataColumn has at least one entry, otherwise a free input box. For example, a type
        /// "5" variable with an empty DataColumn list becomes an input box.
        /// </summary>
        public void UpdateFilterBox(List<Report_Variable> Variables, int Id)
        {
            FilterList.Children.Clear();

            this.Variables = Variables;
            this.Id = Id;

            foreach (var variable in Variables)
            {
                if (variable.VariableType == "9")
                {
                    MyRangeDateBox rangedatebox = new MyRangeDateBox(variable);
                    FilterList.Children.Add(rangedatebox);
                }
                else if (variable.VariableType == "10")
                {
                    MyDateBox datebox = new MyDateBox(variable);
                    FilterList.Children.Add(datebox);
                }
                else if (variable.DataColumn.Count > 0)
                {
                    MyComboBox combobox = new MyComboBox(variable );
                    FilterList.Children.Add(combobox);
                }
                else
                {
                    MyInputBox inputbox = new MyInputBox(variable);
                    FilterList.Children.Add(inputbox);
                }
            }
        }
        #endregion

        #region GUI Event Handler
        /// <summary>
        /// Builds the request from the controls now in FilterList, in display order, so the sent
        /// list follows the order UpdateFilterBox added them. Any other kind of child is skipped.
        /// </summary>
        private void SendVariable_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            List<Report_Variable> SendVariables = new List<Report_Variable>();
            
            foreach (var control in FilterList.Children)
            {
                if (control is MyInputBox)
                {
                    var myinputbox = (MyInputBox)control;
                    SendVariables.Add(myinputbox.GetVariable());
                }
                else if (control is MyComboBox)
                {
                    var mycombobox = (MyComboBox)control;
                    SendVariables.Add(mycombobox.GetVariable());
                }
                else if (control is MyDateBox)
                {
                    var mydatebox = (MyDateBox)control;
                    SendVariables.Add(mydatebox.GetVariable());
                }
                else if (control is MyRangeDateBox)
                {
                    var myrangedatebox = (MyRangeDateBox)control;
                    SendVariables.Add(myrangedatebox.GetVariable());
                }
            }

            // The call returns a file id. Only a positive id is downloaded, so 0 or a negative id
            // leaves content null and the viewer unchanged.
            var idfile = Client.Report_GetReportView(Wcf_Manager.UserId, Id, SendVariables.ToArray(), Wcf_Manager.BufferSize);
            byte[] content = null;
            if (idfile > 0)
            {
                content = Wcf_Manager.RecieveFile(idfile);
            }
            // Display is also skipped when the download itself returns null.
            if (content != null)
            {
                StiReport report = new StiReport();

                // LoadDocument treats the bytes as an already rendered report document rather than
                // as a report template.
                report.LoadDocument(content);

                stiWpfViewerControl1.Report = report;
            }
        }
        #endregion
    }
}
