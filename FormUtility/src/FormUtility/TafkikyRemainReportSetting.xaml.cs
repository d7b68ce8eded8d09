/*
 * Lets the user pick one company and some of its units from a checkable tree and a single day,
 * then builds a table of per-unit, per-material values and shows it in a spreadsheet viewer.
 * Window_Loaded fills the tree from the service, keeping only companies and units the current user
 * has access to under one access entry. The check handlers share the disableCheckSelection flag to
 * keep company and unit boxes in step and to keep at most one company checked. The accept button
 * must run Set_Times, Set_UnitId and Do_Report in that order, because Do_Report reads the times,
 * company id, company label and unit ids the first two fill.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using UtilityBase;
using ExcelExport2;

namespace FormUtility
{
    /// <summary>
    /// Interaction logic for TafkikyRemainReportSetting.xaml
    /// </summary>
    public partial class TafkikyRemainReportSetting : UserControl
    {
        //##################################################################################
        #region fields
        Utility U = new Utility();
        /// <summary>
        /// Supplies the user's permitted companies and units per access entry, and the UserId sent
        /// with each report call.
        /// </summary>
        LorrivioWcfManager wcf;
        LorrivioServiceClient client;
        /// <summary>
        /// Rebuilt from the service on each accept; Add throws if the service returns the same Id
        /// twice.
        /// </summary>
        Dictionary<int, string> departments;
        ReportManager manager;
        /// <summary>
        /// True lets the check handlers cascade; code sets it false while it changes boxes itself,
        /// so the Checked and Unchecked events this raises do not cascade again.
        /// </summary>
        bool disableCheckSelection = true;
        /// <summary>
        /// Filled by Set_Times with a single daily entry.
        /// </summary>
        List<ReportTime> times;
        /// <summary>
        /// Stays -1 when no company is checked at accept time.
        /// </summary>
        int utilityCompanyId = -1;
        string selectedUnitName;
        /// <summary>
        /// Ids and labels of the checked units under the checked company, filled by Set_Units
        /// before Do_Report uses the keys.
        /// </summary>
        Dictionary<int, string> unitsId;
        List<MachineRecord> logs;
        #endregion
        //##################################################################################
        #region constructors:
        public TafkikyRemainReportSetting(LorrivioWcfManager wcf, LorrivioServiceClient client)
        {
            InitializeComponent();
            this.wcf = wcf;
            this.client = client;

        }
        
        //##################################################################################
        #region events:

        
               
        
        #endregion
        //##################################################################################
        #region Loaded event
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Maps an int key to companies, each an id and name pair with an array of unit id and
            // name pairs; only key 1 is read, and the indexer throws if it is absent.
            Dictionary<int, Dictionary<KeyValuePair<int, string>, KeyValuePair<int, string>[]>> result = client.GetCompaniesAndUnits();
            if (result[1].Count > 0)
            {
                foreach (KeyValuePair<int, string> company in result[1].Keys)
                {
                    // A company is shown only if it has units and the user's access map for this
                    // entry contains its id.
                    if (result[1][company].Length > 0 && wcf.MyCompanies[AccessEnum.بررسی_میزان_کسر_کار_کاربر].ContainsKey(company.Key))
                    {
                        TreeViewItem item = new TreeViewItem();
                        TreeViewCheckableItem header = new TreeViewCheckableItem();
                        // Handlers match rows by comparing this Tag's ToString with other Tags.
                        header.Tag = company.Key;
                        header.TextLabel.Content = company.Value;
                        header.chSelect.Checked += new RoutedEventHandler(Company_Selected);
                        header.chSelect.Unchecked += new RoutedEventHandler(Company_UnSelected);
                        item.Header = header;

                        Companies.Items.Add(item);

                        foreach (KeyValuePair<int, string> unit in result[1][company])
                        {
                            // Indexing by company.Key throws if the user's unit map has no entry
                            // for a company that passed the check above.
                            if (wcf.MyUnitsOfCompany[AccessEnum.بررسی_میزان_کسر_کار_کاربر][company.Key].ContainsKey(unit.Key))
                            {
                                TreeViewItem subitem = new TreeViewItem();
                                TreeViewCheckableItem subheader = new TreeViewCheckableItem();
                                subheader.chSelect.Checked += new RoutedEventHandler(subUnit_Selected);
                                subheader.chSelect.Unchecked += new RoutedEventHandler(subUnit_UnSelected);
                                subheader.Tag = unit.Key;
                                // The unit checkbox's Tag carries the parent company id, so unit
                                // handlers can find their company row.
                                subheader.chSelect.Tag = company.Key;
                                subheader.TextLabel.Content = unit.Value;
                                subitem.Header = subheader;

                                // Finds the company row by Tag and attaches the unit under it.
                                foreach (TreeViewItem x in Companies.Items)
                                {
                                    if (((TreeViewCheckableItem)x.Header).Tag.ToString() == company.Key.ToString())
                                    {
                                        x.Items.Add(subitem);
                                        break;
                                    }
                                }
                            }
                        }

                    }
                }
                
            }
            
        }
        
        #endregion
        //##################################################################################
        #region CompanySelected:
        private void Company_UnSelected(object sender, RoutedEventArgs e)
        {
            if (disableCheckSelection)
            {
                // The cast chain assumes the checkbox sits in a Grid placed directly in a
                // TreeViewCheckableItem; another layout throws InvalidCastException.
                TreeViewCheckableItem TreeItem = (TreeViewCheckableItem)((Grid)((CheckBox)sender).Parent).Parent;
                foreach (TreeViewItem x in Companies.Items)
                {
                    if (((TreeViewCheckableItem)x.Header).Tag.ToString() == TreeItem.Tag.ToString())
                    {
                        // Cleared while unchecking the units, so the unit handlers' cascades are
                        // suppressed.
                        disableCheckSelection = false;
                        foreach (TreeViewItem u in x.Items)
                        {
                            ((TreeViewCheckableItem)u.Header).chSelect.IsChecked = false;
                        }
                        disableCheckSelection = true;
                        break;
                    }
                }
            }
        }
        private void Company_Selected(object sender, RoutedEventArgs e)
        {
            if (disableCheckSelection)
            {
                TreeViewCheckableItem TreeItem = (TreeViewCheckableItem)((Grid)((CheckBox)sender).Parent).Parent;
                foreach (TreeViewItem x in Companies.Items)
                {
                    if (((TreeViewCheckableItem)x.Header).Tag.ToString() == TreeItem.Tag.ToString())
                    {
                        // With the flag false, subUnit_Selected returns at once for each unit
                        // checked here.
                        disableCheckSelection = false;
                        foreach (TreeViewItem u in x.Items)
                        {
                            ((TreeViewCheckableItem)u.Header).chSelect.IsChecked = true;
                        }
                        disableCheckSelection = true;
                        break;
                    }
                }
                // Each other company unchecked here raises Company_UnSelected with the flag true,
                // which then clears that company's units, leaving one company checked.
                foreach (TreeViewItem y in Companies.Items)
                {
                    TreeViewCheckableItem g = (TreeViewCheckableItem)y.Header;
                    if (g.Tag.ToString() != TreeItem.Tag.ToString())
                        if (g.chSelect.IsChecked.Value) g.chSelect.IsChecked = false;
                }
            }
        }

        //##################################################################################
        #region subUnitSelected
        private void subUnit_UnSelected(object sender, RoutedEventArgs e)
        {

            // Unlike the other handlers this one runs whether or not the flag is set.
            TreeViewCheckableItem TreeItem = (TreeViewCheckableItem)((Grid)((CheckBox)sender).Parent).Parent;
            TreeViewItem parent = new TreeViewItem();

            foreach (TreeViewItem x in Companies.Items)
            {
                if (((TreeViewCheckableItem)x.Header).Tag.ToString() == TreeItem.chSelect.Tag.ToString())
                {
                    parent = x;
                    break;
                }
            }
            // The company box is cleared only when its last checked unit is cleared; for units 1
            // and 2 both checked, unchecking 1 leaves the company checked and unchecking 2 then
            // clears it.
            bool selected = false;
            foreach (TreeViewItem x in parent.Items)
            {
                if (((TreeViewCheckableItem)x.Header).chSelect.IsChecked.Value)
                {
                    selected = true;
                    break;
                }
            }

            if (!selected)
            {
                // Flag off so Company_UnSelected does not walk the units again.
                disableCheckSelection = false;
                ((TreeViewCheckableItem)parent.Header).chSelect.IsChecked = false;
                disableCheckSelection = true;
            }
        }

        private void subUnit_Selected(object sender, RoutedEventArgs e)
        {
            if (disableCheckSelection)
            {
                TreeViewCheckableItem TreeItem = (TreeViewCheckableItem)((Grid)((CheckBox)sender).Parent).Parent;
                TreeViewItem parent = new TreeViewItem();

                foreach (TreeViewItem x in Companies.Items)
                {
                    if (((TreeViewCheckableItem)x.Header).Tag.ToString() == TreeItem.chSelect.Tag.ToString())
                    {
                        parent = x;
                        break;
                    }
                }
                // Checking any unit checks its company without checking its other units, then
                // unchecks every other company and its units.
                disableCheckSelection = false;
                ((TreeViewCheckableItem)parent.Header).chSelect.IsChecked = true;
                disableCheckSelection = true;
                foreach (TreeViewItem y in Companies.Items)
                {
                    TreeViewCheckableItem g = (TreeViewCheckableItem)y.Header;
                    if (y != parent && g.chSelect.IsChecked.Value) g.chSelect.IsChecked = false;
                }
            }
        }
        
        
        #endregion
        #endregion
        #endregion
        //##################################################################################
        #region event Accept Data

        private void AcceptBtn_Click(object sender, RoutedEventArgs e)
        {
            // Do_Report depends on the fields the two calls before it set.
            Set_Times();
            Set_UnitId();
            Do_Report();
        }
        #endregion
        //##################################################################################
        #region My Methodes:

        private void Set_Times()
        {
            // The list is replaced on every accept, so earlier runs leave no entries.
            times = new List<ReportTime>();
             ReportTime tm=new ReportTime();
             tm.Type = TimeType.Daily;
             // The picker gives a Shamsi day, converted to a Gregorian date; End is one day later,
             // but only Start is sent to the data call.
             tm.Start = U.ShamsiToMiladi(DailyCalender.SelectedDay);
             tm.End = tm.Start + TimeSpan.FromDays(1);
             times.Add(tm);
            
            
        }
        private void Set_UnitId()
        {
            departments = new Dictionary<int, string>();
            IdName[] i = client.Setting_Department_GetMachineTypes();
            foreach (IdName u in i) 
                departments.Add(u.Id, u.Name);
            // Reset so a run with no checked company passes -1 rather than the previous id.
            utilityCompanyId = -1;
            foreach (TreeViewItem x in Companies.Items)
            {
                TreeViewCheckableItem g = (TreeViewCheckableItem)x.Header;
                if (g.chSelect.IsChecked.Value)
                {
                    // The first checked company is taken; the check handlers keep at most one
                    // checked.
                    utilityCompanyId = int.Parse(g.Tag.ToString());
                    // Holds the company's label, used in the report title; with no checked company
                    // it keeps its earlier value.
                    selectedUnitName = g.TextLabel.Content.ToString();
                    break;
                }
            }


            // Only units under the first checked company are collected; a unit id already present
            // is skipped.
            unitsId = new Dictionary<int, string>();
            foreach (TreeViewItem x in Companies.Items)
            {
                if (((TreeViewCheckableItem)x.Header).chSelect.IsChecked.Value)
                {
                    disableCheckSelection = false;
                    foreach (TreeViewItem u in x.Items)
                    {
                        if (((TreeViewCheckableItem)u.Header).chSelect.IsChecked.Value)
                            if (!unitsId.ContainsKey(int.Parse(((TreeViewCheckableItem)u.Header).Tag.ToString())))
                                unitsId.Add(int.Parse(((TreeViewCheckableItem)u.Header).Tag.ToString()), ((TreeViewCheckableItem)u.Header).TextLabel.Content.ToString());
                    }
                    disableCheckSelection = true;
                    break;
                }
            }
        }
        private void Do_Report()
        {
           
            // Built from the company id chosen in Set_UnitId.
            manager = new ReportManager(utilityCompanyId, client, wcf);
            // Title text, later stored in layout.path.
            string p = "جدول کسر کار واحد های با مجموعه " + selectedUnitName;
            ReportData layout = new ReportData();

            // One header label per time entry, worded by its TimeType; Header.Add throws if two
            // entries give the same label.
            if (times.Count > 0)
            {
                foreach (ReportTime x in times)
                {
                    ReportTime p1 = x;
                    string t = "";
                    if (p1.Type == TimeType.Daily) t = "روز " + U.ShamsiGetDayName(p1.Start) + " تاریخ " + U.MiladiToShamsi(p1.Start) + " \n";
                    if (p1.Type == TimeType.weekly) t = "هفته از تاریخ " + U.MiladiToShamsi(p1.Start) + " \n لغایت تاریخ  " + U.MiladiToShamsi(p1.End) + " \n";
                    if (p1.Type == TimeType.Monthly) t = "ماه " + U.ShamsiGetMonthName(p1.Start) + " سال " + U.ShamsiGetYear(U.MiladiToShamsi(p1.Start)) + " \n";
                    if (p1.Type == TimeType.Yearly) t = "سال " + U.ShamsiGetYear(U.MiladiToShamsi(p1.Start)) + " \n";
                    if (p1.Type == TimeType.Custom)
                    {
                        if (p1.Start != p1.End) t = "از تاریخ" + U.MiladiToShamsi(p1.Start) + "لغایت تاریخ " + U.MiladiToShamsi(p1.End);
                        else t = U.ShamsiGetDayName(p1.Start) + " تاریخ " + U.MiladiToShamsi(p1.Start);
                    }
                    layout.Header.Add(t, new List<string>());
                }
            }
            Report_Form_Remain RF=null;
            try
            {
                // A failed service call shows the message and ends the report.
                RF = client.Report_GetForm_Remain(wcf.UserId, unitsId.Keys.ToArray());
            }
            catch (Exception ex)
            {
                CustomeControler.MessageBox mb = new CustomeControler.MessageBox(ex.Message.ToString()); mb.Show();
                return;
            }
            int count = 0;

            // Every header gets one column per unit in RF.Units, with an empty name replaced by a
            // space; count is headers times units, so one header and three units give 3 columns.
            foreach (string y in layout.Header.Keys)
            {
                string p1 = y;
                foreach (KeyValuePair<int, string> t in RF.Units)
                {
                    KeyValuePair<int, string> p2 = t;
                    string v = p2.Value;
                    if (v == "") v = " ";
                    layout.Header[p1].Add(v);
                    count++;
                }
            }
            // ts maps each column index to its unit id in the same order; headers H1 and H2 with
            // units 5 and 8 give ts = [5, 8, 5, 8].
            int[] ts = new int[count];
            int count2 = -1;
            foreach (string y in layout.Header.Keys)
            {
                string p1 = y;
                foreach (KeyValuePair<int, string> t in RF.Units)
                {
                    KeyValuePair<int, string> p2 = t;
                    count2++;
                    ts[count2] = p2.Key;
                }
            }
            int tcount = 0;
                    
            
           
            // Rows are keyed by group name, then material name, each holding count values set to
            // 0; materials sharing a name in one group share a row.
            foreach (KeyValuePair<int, string> x in RF.Materials.Keys)
            {
                KeyValuePair<int, string> p1 = x;
                if (!layout.Datas.ContainsKey(p1.Value)) layout.Datas.Add(p1.Value, new Dictionary<string, double[]>());
                foreach (KeyValuePair<int, string> y in RF.Materials[p1])
                {
                    KeyValuePair<int, string> p2 = y;
                    if (!layout.Datas[p1.Value].ContainsKey(p2.Value)) layout.Datas[p1.Value].Add(p2.Value, new double[count]);
                    tcount++;
                    for (int i = 0; i < count; i++)
                        layout.Datas[p1.Value][p2.Value][i] = 0;
                }
            }



            // Data is fetched per time entry for its Start date, mapping unit id to material id to
            // value.
            foreach (ReportTime x in times)
            {
                ReportTime p1 = x;
                Dictionary<int, Dictionary<int, double>> datas = null;
                try
                {
                    datas = client.Report_GetData_Remain(wcf.UserId, unitsId.Keys.ToArray(), p1.Start);
                }
                catch (Exception ex)
                {
                    CustomeControler.MessageBox mb = new CustomeControler.MessageBox(ex.Message.ToString()); mb.Show();
                    return;
                }
                // Column i reads unit ts[i]; a unit or material missing from the result leaves its
                // cell at 0.
                for (int i = 0; i < count; i++)
                {
                    foreach (KeyValuePair<int, string> q in RF.Materials.Keys)
                    {
                        KeyValuePair<int, string> p2 = q;
                        foreach (KeyValuePair<int, string> wf in RF.Materials[p2])
                        {
                            KeyValuePair<int, string> p3 = wf;
                            if (datas.ContainsKey(ts[i]))
                                if (datas[ts[i]].ContainsKey(p3.Key))
                                    if (datas[ts[i]].ContainsKey(p3.Key))
                                        layout.Datas[p2.Value][p3.Value][i] = datas[ts[i]][p3.Key];
                        }
                    }
                }
            }
            try
            {          
             
                // The report title is handed to the sheet through layout.path.
                layout.path = p;
               
                SheetBuilder L = new SheetBuilder(layout);
                
                // The viewer opens tafkiky.xlsx from the application's startup folder.
                ExellView E= new ExellView(System.Windows.Forms.Application.StartupPath + "\\" + "tafkiky.xlsx");
                E.FormClosed += new System.Windows.Forms.FormClosedEventHandler(E_FormClosed);
                ((Window)((Grid)((ScrollViewer)((Grid)((ReportSetting)((Grid)((Grid)((TafkikyReport)((Grid)((Grid)this.Parent).Parent).Parent).Parent).Parent).Parent).Parent).Parent).Parent).Parent).Hide();
                E.Show();
            }
            catch (Exception ex)
            {
                CustomeControler.MessageBox mb = new CustomeControler.MessageBox(ex.Message.ToString()); mb.Show();
            }
        }

        /// <summary>
        /// Walks the same parent chain to show the hosting window again when the viewer closes.
        /// </summary>
        void E_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            ((Window)((Grid)((ScrollViewer)((Grid)((ReportSetting)((Grid)((Grid)((TafkikyReport)((Grid)((Grid)this.Parent).Parent).Parent).Parent).Parent).Parent).Parent).Parent).Parent).Parent).Show();
        }

        #endregion
        //##################################################################################
    }
}
