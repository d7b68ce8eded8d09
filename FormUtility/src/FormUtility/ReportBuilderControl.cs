/*
 * Provides a report browser that lists folders and reports from a remote service and swaps its
 * Container between three child views: the browser, a designer and a viewer. Folder IDs form a
 * hierarchy in which each level adds three characters, so LoadItems picks a level's children by ID
 * length and prefix and builds the address bar from successive prefixes, while currentLocation
 * tracks the folder shown. A Folder or Report control is created for each item and wired to
 * handlers that add, rename, delete, open, preview or edit it; those handlers reach the owning
 * control by walking two Parent steps up from the clicked element. Editing downloads a report file
 * to disk and loads it into the designer, and saving writes it back to disk and uploads it on a
 * BackgroundWorker. Confirmation boxes pass their target to the OK handler through fields set just
 * before the box is shown.
 */
#pragma warning disable 1591

namespace FormUtility {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Windows.Input;
    using UtilityBase;
    using CustomeControler;
    using System.Collections.Generic;
    using System.IO;
    using System.ComponentModel;
    
    /// <summary>
    /// ReportBuilderControl
    /// </summary>
    public partial class ReportBuilderControl : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {

        /// <summary>
        /// The report control last chosen for deletion or preview; msg_BtnYesClickForDeleting
        /// removes this exact instance from the browser list.
        /// </summary>
        private Report CurrentReport;
        /// <summary>
        /// The three child views are built once in the constructor and then swapped in and out of
        /// Container, so their state, such as the designer's Id, persists between uses.
        /// </summary>
        private ReportBrowser reportBrowser;
        private ReportDesigner reportDesigner;
        private ReportViewer reportViewer;

        /// <summary>
        /// Folders at the current level, rebuilt by LoadItems. Within this class UserId holds a
        /// folder's name and Server holds its ID, and the duplicate-name and rename checks depend
        /// on that.
        /// </summary>
        private List<FolderModels.ConnectionInfo> AllNodes;
        /// <summary>
        /// Reports at the current level: Index holds the report ID, Name the display name and Kind
        /// the parent folder ID.
        /// </summary>
        private List<FormUtility.Parameters.ReportParameter> AllReports;
        /// <summary>
        /// Parameter lists keyed by report ID. Entries are only ever added, so each report's
        /// parameters are fetched from the service once for the life of this control.
        /// </summary>
        private Dictionary<int, List<UtilityBase.Report_Variable>> ReportDecs;
        private LorrivioWcfManager _LorrivioWcfManager;
        private LorrivioServiceClient _LorrivioClient;
        /// <summary>
        /// ID of the folder shown. An empty string means the root, and each level appends three
        /// characters, so the path goes from "" to "001" to "001002".
        /// </summary>
        private string currentLocation;
        private Utility _utility;
        /// <summary>
        /// File that the background upload reads; SaveDesigner_Click sets it before the worker
        /// starts.
        /// </summary>
        private string zipPath;
        /// <summary>
        /// Together with folderToRemove, this holds the target of a pending folder deletion. Both
        /// are set when the confirmation box opens and read by msg_BtnYesClick.
        /// </summary>
        private string removedNodeId;
        private Folder folderToRemove;
        /// <summary>
        /// Report ID used by both the upload and the report deletion; it stays -1 until a report is
        /// saved or chosen for deletion.
        /// </summary>
        private int currentReportId;
        
        /// <summary>
        /// Each named label in the browser, viewer and designer is looked up with FindName and cast
        /// to Label. A missing name makes the event hookup throw, and an element of another type
        /// makes the cast throw.
        /// </summary>
        public ReportBuilderControl(LorrivioWcfManager WcfManager, LorrivioServiceClient Client) {
            this.currentLocation = "";
            this._utility = new Utility();
            this.zipPath = "";
            this.removedNodeId = "";
            this.currentReportId = -1;
             InitializeComponent();
            this._LorrivioWcfManager = WcfManager;
            this._LorrivioClient = Client;
            this.reportBrowser = new ReportBrowser();
            this.reportDesigner = new ReportDesigner();
            this.reportViewer = new ReportViewer(WcfManager, Client);
            this.ReportDecs = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<UtilityBase.Report_Variable>>();
            ((System.Windows.Controls.Label)(this.reportBrowser.FindName(Localization.StringLookup.GetString(1816)))).MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.ReturnLabel_MouseLeftButtonUp);
            ((System.Windows.Controls.Label)(this.reportBrowser.FindName(Localization.StringLookup.GetString(1842)))).MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.AddFolderLabel_MouseLeftButtonUp);
            ((System.Windows.Controls.Label)(this.reportBrowser.FindName(Localization.StringLookup.GetString(1866)))).MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.AddReportLabel_MouseLeftButtonUp);
            ((System.Windows.Controls.Label)(this.reportViewer.FindName(Localization.StringLookup.GetString(1894)))).MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.ExitViewer_Click);
            ((System.Windows.Controls.Label)(this.reportDesigner.FindName(Localization.StringLookup.GetString(1918)))).MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.ExitDesigner_Click);
            ((System.Windows.Controls.Label)(this.reportDesigner.FindName(Localization.StringLookup.GetString(1946)))).MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.SaveDesigner_Click);
            // The browser is shown first. The root level is then loaded, because an empty ParentId
            // selects the top-level nodes, whose IDs are three characters long.
            this.Container.Children.Add(this.reportBrowser);
            this.LoadItems("");
        }

        /// <summary>
        /// Saves the designer's report to a file named from its Id, then uploads it off the UI
        /// thread. The worker reads currentReportId and zipPath from fields, so both must be set
        /// before RunWorkerAsync, as they are here.
        /// </summary>
        private void SaveDesigner_Click(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            System.ComponentModel.BackgroundWorker backgroundWorker;
            backgroundWorker = new System.ComponentModel.BackgroundWorker();
            // The folder is created when it is missing, so the save below has a directory to write
            // into.
            if ((System.IO.Directory.Exists((System.Windows.Forms.Application.StartupPath + Localization.StringLookup.GetString(1974)))
                        == false)) {
                System.IO.Directory.CreateDirectory((System.Windows.Forms.Application.StartupPath + Localization.StringLookup.GetString(1992)));
            }
            this.reportDesigner.stiWpfDesignerControl1.Report.Save(((System.Windows.Forms.Application.StartupPath + Localization.StringLookup.GetString(2010)) 
                            + (this.reportDesigner.Id + Localization.StringLookup.GetString(2030))));
            // The designer's Id was set by EditReport_MouseLeftButtonUp, so the upload targets the
            // report that was opened for editing.
            this.currentReportId = this.reportDesigner.Id;
            // zipPath is built from the same Id but with its own lookup strings; the worker
            // uploads whatever file this path names.
            this.zipPath = ((System.Windows.Forms.Application.StartupPath + Localization.StringLookup.GetString(2042)) 
                        + (this.reportDesigner.Id + Localization.StringLookup.GetString(2062)));
            backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on a worker thread. It reads the file's bytes, announces their length to the
        /// service for this user and report, and then sends the bytes through the manager.
        /// BackgroundWorker hands any exception thrown here to RunWorkerCompleted as e.Error.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e) {
            byte[] _inputData;
            string[] temp;
            int len;
            _inputData = this._utility.LoadContentFromFile(this.zipPath);
            temp = this.zipPath.Split('\\');
            this._LorrivioClient.Report_SetReportFile(this._LorrivioWcfManager.UserId, this.currentReportId, _inputData.Length);
            len = this._LorrivioWcfManager.SendFile(_inputData);
        }

        /// <summary>
        /// Runs back on the UI thread, so a message box can be shown here. If DoWork threw, the
        /// error is shown instead of the success message.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e) {
            CustomeControler.MessageBox msg;
            if ((e.Error != null)) {
                msg = new CustomeControler.MessageBox(e.Error.Message);
                msg.Show();
                return;
            }
            // Reached only when DoWork finished without throwing.
            msg = new CustomeControler.MessageBox(Localization.StringLookup.GetString(2074));
            msg.Show();
        }

        /// <summary>
        /// Moves up one level by cutting the last three characters of currentLocation, so "001002"
        /// becomes "001". At the root the location stays empty and the root is reloaded.
        /// </summary>
        private void ReturnLabel_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            if ((this.currentLocation.Length > 0)) {
                this.currentLocation = this.currentLocation.Remove((this.currentLocation.Length - 3));
            }
            this.LoadItems(this.currentLocation);
        }

        /// <summary>
        /// Restores the browser with right-to-left flow. EditReport_MouseLeftButtonUp switches
        /// Container to left-to-right when it shows the designer.
        /// </summary>
        private void ExitViewer_Click(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            this.Container.Children.Clear();
            this.Container.FlowDirection = System.Windows.FlowDirection.RightToLeft;
            this.Container.Children.Add(this.reportBrowser);
        }

        private void ExitDesigner_Click(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            this.Container.Children.Clear();
            this.Container.FlowDirection = System.Windows.FlowDirection.RightToLeft;
            this.Container.Children.Add(this.reportBrowser);
        }

        /// <summary>
        /// Rebuilds AllNodes and AllReports for ParentId, redraws them through UpdateItems and
        /// writes the breadcrumb to the address bar. Every node is fetched and then filtered
        /// locally, while reports are requested for ParentId only. This method does not set
        /// currentLocation; callers set it first.
        /// </summary>
        public void LoadItems(string ParentId) {
            this.AllNodes = new System.Collections.Generic.List<FolderModels.ConnectionInfo>();
            UtilityBase.Node[] nodes = this._LorrivioClient.Report_GetNodes();
            foreach (UtilityBase.Node Node in nodes) {
                // A direct child has an ID exactly three characters longer than the parent's that
                // starts with the parent's ID. For ParentId "001", "001002" passes, while
                // "001002003" and "002" do not.
                if (((Node.ID.Length 
                            == (ParentId.Length + 3)) 
                            && Node.ID.StartsWith(ParentId))) {
                    this.AllNodes.Add(new FolderModels.ConnectionInfo(Node.ID, ParentId, Node.Text));
                }
            }
            this.AllReports = new System.Collections.Generic.List<FormUtility.Parameters.ReportParameter>();
            foreach (UtilityBase.ReportDetail report in this._LorrivioClient.Report_GetReportFiles(ParentId)) {
                this.AllReports.Add(new FormUtility.Parameters.ReportParameter(report.ID, report.ParentNodeID, report.Name, report.Name));
            }
            this.UpdateItems();
            string locationPath = "";
            // Walks the prefixes of ParentId in steps of three. For "001002", i=0 gives "" and the
            // root text, i=3 gives "001", and i=6 takes the else-if branch and gives the whole ID.
            // For an empty ParentId only i=0 runs, and it yields the root text.
            for (int i = 0; (i <= ParentId.Length); i = (i + 3)) {
                string sub = "";
                if ((i < ParentId.Length)) {
                    sub = ParentId.Remove(i);
                }
                else if ((i != 0)) {
                    sub = ParentId;
                }
                // An empty prefix occurs only on the first pass, where it starts the path from the
                // root text instead of appending.
                if ((sub == "")) {
                    locationPath = Localization.StringLookup.GetString(2124);
                }
                else {
                    // A non-empty prefix appends a separator and the text of the node whose ID
                    // matches. A prefix with no matching node adds nothing.
                    foreach (UtilityBase.Node Node in nodes) {
                        if ((Node.ID == sub)) {
                            locationPath = ((locationPath + Localization.StringLookup.GetString(2146)) 
                                        + Node.Text);
                            break;
                        }
                    }
                }
            }
            this.reportBrowser.AddresBarlbl.Content = locationPath;
        }

        /// <summary>
        /// Clears the browser list, then adds one new Folder control for each AllNodes entry
        /// followed by one Report control for each AllReports entry. Controls are created fresh on
        /// every call and never reused.
        /// </summary>
        public void UpdateItems() {
            this.reportBrowser.ListContainer.Items.Clear();
            foreach (FolderModels.ConnectionInfo node in this.AllNodes) {
                Folder folderControl;
                folderControl = new Folder();
                folderControl.Name = node.UserId;
                folderControl.FolderNameBox.Text = node.UserId;
                // Folders take currentLocation as their parent. This matches the level being
                // loaded because every shown caller of LoadItems passes currentLocation, or ""
                // while currentLocation is still "".
                folderControl.ParentId = this.currentLocation;
                folderControl.Id = node.Server;
                ((System.Windows.Controls.Label)(folderControl.FindName(Localization.StringLookup.GetString(2160)))).MouseLeftButtonUp 
                            += new System.Windows.Input.MouseButtonEventHandler(this.FolderOpenFile_MouseLeftButtonUp);
                ((System.Windows.Controls.Label)(folderControl.FindName(Localization.StringLookup.GetString(2194)))).MouseDoubleClick 
                            += new System.Windows.Input.MouseButtonEventHandler(this.FolderOpenFile_MouseDoubleClick);
                ((System.Windows.Controls.TextBox)(folderControl.FindName(Localization.StringLookup.GetString(2216)))).GotFocus 
                            += new System.Windows.RoutedEventHandler(this.folderBox_GotFocus);
                ((System.Windows.Controls.TextBox)(folderControl.FindName(Localization.StringLookup.GetString(2246)))).LostFocus 
                            += new System.Windows.RoutedEventHandler(this.folderBox_LostFocus);
                this.reportBrowser.ListContainer.Items.Add(folderControl);
            }
            foreach (FormUtility.Parameters.ReportParameter report in this.AllReports) {
                Report reportControl;
                reportControl = new Report();
                reportControl.Name = report.Name;
                reportControl.ReportNameBox.Text = report.Name;
                reportControl.Id = report.Index;
                // Kind was filled from the report's ParentNodeID in LoadItems.
                reportControl.ParentId = report.Kind;
                ((System.Windows.Controls.Label)(reportControl.FindName(Localization.StringLookup.GetString(2276)))).MouseLeftButtonUp 
                            += new System.Windows.Input.MouseButtonEventHandler(this.PreViewReport_MouseLeftButtonUp);
                ((System.Windows.Controls.Label)(reportControl.FindName(Localization.StringLookup.GetString(2310)))).MouseLeftButtonUp 
                            += new System.Windows.Input.MouseButtonEventHandler(this.EditReport_MouseLeftButtonUp);
                ((System.Windows.Controls.Label)(reportControl.FindName(Localization.StringLookup.GetString(2344)))).MouseDoubleClick 
                            += new System.Windows.Input.MouseButtonEventHandler(this.PreViewReport_MouseDoubleClick);
                ((System.Windows.Controls.Label)(reportControl.FindName(Localization.StringLookup.GetString(2366)))).MouseLeftButtonUp 
                            += new System.Windows.Input.MouseButtonEventHandler(this.Reportgiri_MouseLeftButtonUp);
                ((System.Windows.Controls.TextBox)(reportControl.FindName(Localization.StringLookup.GetString(2388)))).GotFocus 
                            += new System.Windows.RoutedEventHandler(this.reportBox_GotFocus);
                ((System.Windows.Controls.TextBox)(reportControl.FindName(Localization.StringLookup.GetString(2418)))).LostFocus 
                            += new System.Windows.RoutedEventHandler(this.reportBox_LostFocus);
                this.reportBrowser.ListContainer.Items.Add(reportControl);
            }
        }

        private void reportBox_GotFocus(object sender, System.Windows.RoutedEventArgs e) {
        }

        /// <summary>
        /// Commits a typed report name when the box loses focus. If the name is already used in
        /// AllReports, nothing is committed, and a message appears only when that name belongs to a
        /// different report. Otherwise an Id of -1 creates the report on the service, and any other
        /// Id renames it when the text has changed.
        /// </summary>
        private void reportBox_LostFocus(object sender, System.Windows.RoutedEventArgs e) {
            Report reportControl;
            // The TextBox sits in a Grid whose parent is the Report control; any other layout
            // makes these casts throw.
            reportControl = ((Report)(((Grid)(((System.Windows.Controls.TextBox)(sender)).Parent)).Parent));
            foreach (FormUtility.Parameters.ReportParameter item in this.AllReports) {
                if ((item.Name == reportControl.ReportNameBox.Text)) {
                    if ((item.Index != reportControl.Id)) {
                        System.Windows.MessageBox.Show(Localization.StringLookup.GetString(2448));
                    }
                    return;
                }
            }
            if ((reportControl.Id == -1)) {
                int id;
                // The service returns the new ID, which is stored on the control so that later
                // focus losses rename the report instead of adding it again. Name is synced as
                // well, so the unchanged-text check below works.
                id = this._LorrivioClient.Report_AddReport(this.currentLocation, reportControl.ReportNameBox.Text);
                FormUtility.Parameters.ReportParameter reportDetailControl;
                reportDetailControl = new FormUtility.Parameters.ReportParameter(id, this.currentLocation, reportControl.ReportNameBox.Text, reportControl.ReportNameBox.Text);
                this.AllReports.Add(reportDetailControl);
                reportControl.Id = id;
                reportControl.Name = reportControl.ReportNameBox.Text;
            }
            else {
                // Name holds the last committed text, so leaving the box without edits makes no
                // service call.
                if ((reportControl.ReportNameBox.Text == reportControl.Name)) {
                    return;
                }
                // The rename goes to the service first. The loop then updates the AllReports entry
                // with this ID and the control's Name.
                this._LorrivioClient.Report_RenameReportFile(reportControl.Id, reportControl.ReportNameBox.Text);
                foreach (FormUtility.Parameters.ReportParameter item in this.AllReports) {
                    if ((item.Index == reportControl.Id)) {
                        item.Name = reportControl.ReportNameBox.Text;
                        reportControl.Name = reportControl.ReportNameBox.Text;
                    }
                }
            }
        }

        private void folderBox_GotFocus(object sender, System.Windows.RoutedEventArgs e) {
        }

        /// <summary>
        /// Follows the same pattern for folders, except that an empty Id marks an unsaved folder.
        /// If Report_AddNode returns null, the Id stays empty and the folder is not added to
        /// AllNodes, so the next focus loss tries to add it again.
        /// </summary>
        private void folderBox_LostFocus(object sender, System.Windows.RoutedEventArgs e) {
            Folder folderControl;
            folderControl = ((Folder)(((Grid)(((System.Windows.Controls.TextBox)(sender)).Parent)).Parent));
            foreach (FolderModels.ConnectionInfo item in this.AllNodes) {
                if ((item.UserId == folderControl.FolderNameBox.Text)) {
                    if ((item.Server != folderControl.Id)) {
                        System.Windows.MessageBox.Show(Localization.StringLookup.GetString(2492));
                    }
                    return;
                }
            }
            if ((folderControl.Id == "")) {
                string id;
                id = this._LorrivioClient.Report_AddNode(this.currentLocation, folderControl.FolderNameBox.Text);
                if ((id != null)) {
                    FolderModels.ConnectionInfo folderDetailControl;
                    folderDetailControl = new FolderModels.ConnectionInfo(id, this.currentLocation, folderControl.FolderNameBox.Text);
                    this.AllNodes.Add(folderDetailControl);
                    folderControl.Id = id;
                    folderControl.Name = folderControl.FolderNameBox.Text;
                    folderControl.ParentId = this.currentLocation;
                }
                else {
                    System.Windows.MessageBox.Show(Localization.StringLookup.GetString(2534));
                }
            }
            else {
                if ((folderControl.FolderNameBox.Text == folderControl.Name)) {
                    return;
                }
                this._LorrivioClient.Report_EditNode(folderControl.Id, folderControl.FolderNameBox.Text);
                foreach (FolderModels.ConnectionInfo item in this.AllNodes) {
                    if ((item.Server == folderControl.Id)) {
                        item.UserId = folderControl.FolderNameBox.Text;
                        folderControl.Name = folderControl.FolderNameBox.Text;
                    }
                }
            }
        }

        /// <summary>
        /// A folder whose Id is still empty is ignored. Otherwise currentLocation is set before
        /// LoadItems, so new items and the breadcrumb use the opened level.
        /// </summary>
        private void FolderOpenFile_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            Folder folderControl;
            folderControl = ((Folder)(((Grid)(((System.Windows.Controls.Label)(sender)).Parent)).Parent));
            if ((folderControl.Id != "")) {
                this.currentLocation = folderControl.Id;
                this.LoadItems(this.currentLocation);
            }
        }

        /// <summary>
        /// Stages the clicked folder for deletion: its ID and control go into fields, then a yes/no
        /// box opens whose OK button runs msg_BtnYesClick. Only OK is hooked, so any other choice
        /// leaves the folder in place, and the staged values remain until the next click overwrites
        /// them.
        /// </summary>
        private void FolderOpenFile_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            Folder folderControl;
            folderControl = ((Folder)(((Grid)(((System.Windows.Controls.Label)(sender)).Parent)).Parent));
            this.removedNodeId = folderControl.Id;
            this.folderToRemove = folderControl;
            CustomeControler.MessageBox msg;
            msg = new CustomeControler.MessageBox(Localization.StringLookup.GetString(2564), CustomeControler.MessageBox.MessageBoxType.YesNo);
            msg.btnOK.Click += new System.Windows.RoutedEventHandler(this.msg_BtnYesClick);
            msg.Show();
        }

        /// <summary>
        /// Deletes the folder on the service and removes its control, then removes its AllNodes
        /// entry so that duplicate-name checks no longer match the deleted name.
        /// </summary>
        private void msg_BtnYesClick(object sender, System.Windows.RoutedEventArgs e) {
            this._LorrivioClient.Report_DeleteNode(this.removedNodeId);
            this.reportBrowser.ListContainer.Items.Remove(this.folderToRemove);
            FolderModels.ConnectionInfo nodeToRemove;
            nodeToRemove = new FolderModels.ConnectionInfo();
            foreach (FolderModels.ConnectionInfo node in this.AllNodes) {
                if ((node.Server == this.removedNodeId)) {
                    nodeToRemove = node;
                    break;
                }
            }
            // The loop keeps the first entry whose Server equals the deleted ID; this check skips
            // the removal when the kept value has an empty Server.
            if ((nodeToRemove.Server != "")) {
                this.AllNodes.Remove(nodeToRemove);
            }
        }

        /// <summary>
        /// Opens the viewer for a stored report; a report with Id -1 is not stored yet and is
        /// ignored. Parameters come from ReportDecs and are fetched from the service on first use.
        /// They are passed to UpdateFilterBox with the ID before the viewer replaces the browser.
        /// </summary>
        private void PreViewReport_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            Report reportControl;
            reportControl = ((Report)(((Grid)(((System.Windows.Controls.Label)(sender)).Parent)).Parent));
            if ((reportControl.Id == -1)) {
                return;
            }
            if ((this.ReportDecs.ContainsKey(reportControl.Id) == false)) {
                UtilityBase.Report_Variable[] t;
                t = this._LorrivioClient.Report_GetReportParameter(this._LorrivioWcfManager.UserId, reportControl.Id);
                System.Collections.Generic.List<UtilityBase.Report_Variable> list;
                list = System.Linq.Enumerable.ToList<UtilityBase.Report_Variable>(t);
                this.ReportDecs.Add(reportControl.Id, list);
            }
            this.CurrentReport = reportControl;
            this.reportViewer.UpdateFilterBox(this.ReportDecs[reportControl.Id], reportControl.Id);
            this.Container.Children.Clear();
            this.Container.Children.Add(this.reportViewer);
        }

        /// <summary>
        /// Stages the clicked report for deletion in CurrentReport and currentReportId, then opens
        /// a yes/no box whose OK button runs msg_BtnYesClickForDeleting. currentReportId is also
        /// read by the upload worker, so this replaces any ID set by SaveDesigner_Click.
        /// </summary>
        private void PreViewReport_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            Report reportControl;
            reportControl = ((Report)(((Grid)(((System.Windows.Controls.Label)(sender)).Parent)).Parent));
            this.currentReportId = reportControl.Id;
            this.CurrentReport = reportControl;
            CustomeControler.MessageBox msg;
            msg = new CustomeControler.MessageBox(Localization.StringLookup.GetString(2600), CustomeControler.MessageBox.MessageBoxType.YesNo);
            msg.btnOK.Click += new System.Windows.RoutedEventHandler(this.msg_BtnYesClickForDeleting);
            msg.Show();
        }

        /// <summary>
        /// Deletes the staged report on the service and removes its control. Its AllReports entry
        /// is then removed so the name is free for later duplicate checks; the -1 test skips the
        /// removal when the kept value's Index is -1.
        /// </summary>
        private void msg_BtnYesClickForDeleting(object sender, System.Windows.RoutedEventArgs e) {
            this._LorrivioClient.Report_DeleteReportFile(this.currentReportId);
            this.reportBrowser.ListContainer.Items.Remove(this.CurrentReport);
            FormUtility.Parameters.ReportParameter deleteReport;
            deleteReport = new FormUtility.Parameters.ReportParameter();
            foreach (FormUtility.Parameters.ReportParameter report in this.AllReports) {
                if ((report.Index == this.currentReportId)) {
                    deleteReport = report;
                    break;
                }
            }
            if ((deleteReport.Index != -1)) {
                this.AllReports.Remove(deleteReport);
            }
        }

        /// <summary>
        /// Downloads a report and opens it in the designer. The service call returns a length based
        /// on the manager's buffer size, and only a positive length leads to RecieveFile. With no
        /// data, nothing on screen changes.
        /// </summary>
        private void EditReport_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            Report reportControl;
            reportControl = ((Report)(((Grid)(((System.Windows.Controls.Label)(sender)).Parent)).Parent));
            byte[] _outputData;
            _outputData = null;
            int len;
            len = this._LorrivioClient.Report_GetReportFile(this._LorrivioWcfManager.UserId, reportControl.Id, this._LorrivioWcfManager.BufferSize);
            if (len > 0) {
                _outputData = this._LorrivioWcfManager.RecieveFile(len);
            }
            if ((_outputData != null)) {
                string temPath;
                System.IO.FileStream fs;
                // The file path is named from the report ID, and FileMode.Create overwrites an
                // earlier download of the same report. The designer's Id is set below, so
                // SaveDesigner_Click later uploads under this same ID.
                temPath = ((System.Windows.Forms.Application.StartupPath + Localization.StringLookup.GetString(2636)) 
                            + (reportControl.Id + Localization.StringLookup.GetString(2658)));
                if ((System.IO.Directory.Exists((System.Windows.Forms.Application.StartupPath + Localization.StringLookup.GetString(2670)))
                            == false)) {
                    System.IO.Directory.CreateDirectory((System.Windows.Forms.Application.StartupPath + Localization.StringLookup.GetString(2690)));
                }
                fs = new System.IO.FileStream(temPath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                fs.Write(_outputData, 0, _outputData.Length);
                fs.Flush();
                fs.Close();
                this.reportDesigner.LoadReport(temPath);
                this.reportDesigner.Id = reportControl.Id;
                this.Container.Children.Clear();
                // The designer is shown left-to-right; both exit handlers switch back to
                // right-to-left when they restore the browser.
                this.Container.FlowDirection = System.Windows.FlowDirection.LeftToRight;
                this.Container.Children.Add(this.reportDesigner);
            }
        }
        
        /// <summary>
        /// Loads a report from a fixed file under the startup folder into a new StiReport on each
        /// call.
        /// </summary>
        public Stimulsoft.Report.StiReport GetReport() {
            Stimulsoft.Report.StiReport report;
            report = new Stimulsoft.Report.StiReport();
            report.Load((System.Windows.Forms.Application.StartupPath + Localization.StringLookup.GetString(2710)));
            return report;
        }

        /// <summary>
        /// Adds a blank Report control wired to the same handlers as in UpdateItems and focuses its
        /// name box. The report reaches the service only when reportBox_LostFocus later runs with
        /// Id -1. Until then it is not in AllReports, so a reload drops it.
        /// </summary>
        private void AddReportLabel_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            Report report;
            report = new Report();
            ((System.Windows.Controls.Label)(report.FindName(Localization.StringLookup.GetString(2746)))).MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.PreViewReport_MouseLeftButtonUp);
            ((System.Windows.Controls.Label)(report.FindName(Localization.StringLookup.GetString(2780)))).MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.EditReport_MouseLeftButtonUp);
            ((System.Windows.Controls.Label)(report.FindName(Localization.StringLookup.GetString(2814)))).MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(this.PreViewReport_MouseDoubleClick);
            ((System.Windows.Controls.Label)(report.FindName(Localization.StringLookup.GetString(2836)))).MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.Reportgiri_MouseLeftButtonUp);
            ((System.Windows.Controls.TextBox)(report.FindName(Localization.StringLookup.GetString(2858)))).GotFocus += new System.Windows.RoutedEventHandler(this.reportBox_GotFocus);
            ((System.Windows.Controls.TextBox)(report.FindName(Localization.StringLookup.GetString(2888)))).LostFocus += new System.Windows.RoutedEventHandler(this.reportBox_LostFocus);
            report.ParentId = this.currentLocation;
            this.reportBrowser.ListContainer.Items.Add(report);
            report.ReportNameBox.Focus();
        }

        private void Reportgiri_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e) {
        }

        /// <summary>
        /// Adds a blank Folder at the current level and focuses its name box. folderBox_LostFocus
        /// stores it on the service while its Id is empty; until then it is not in AllNodes, so a
        /// reload drops it.
        /// </summary>
        private void AddFolderLabel_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            Folder folder;
            folder = new Folder();
            folder.ParentId = this.currentLocation;
            ((System.Windows.Controls.Label)(folder.FindName(Localization.StringLookup.GetString(2918)))).MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.FolderOpenFile_MouseLeftButtonUp);
            ((System.Windows.Controls.Label)(folder.FindName(Localization.StringLookup.GetString(2952)))).MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(this.FolderOpenFile_MouseDoubleClick);
            ((System.Windows.Controls.TextBox)(folder.FindName(Localization.StringLookup.GetString(2974)))).GotFocus += new System.Windows.RoutedEventHandler(this.folderBox_GotFocus);
            ((System.Windows.Controls.TextBox)(folder.FindName(Localization.StringLookup.GetString(3004)))).LostFocus += new System.Windows.RoutedEventHandler(this.folderBox_LostFocus);
            this.reportBrowser.ListContainer.Items.Add(folder);
            folder.FolderNameBox.Focus();
        }
    }
}

#pragma warning restore 1591
