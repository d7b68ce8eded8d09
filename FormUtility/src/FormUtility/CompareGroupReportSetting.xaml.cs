/*
 * Builds a settings panel for a comparative group report: on load it fills year and month combo
 * boxes, a company list, two product trees and a list of performance measures, and on Accept it
 * reads those choices, asks the service client for monthly or yearly comparison data, and passes
 * the result to an Excel report builder and viewer. The product trees are two-level checkbox trees
 * whose Checked and Unchecked handlers keep parents and children in step, and they share the
 * CheckChange flag so that their own programmatic changes don't set off more handler runs. While
 * the Excel viewer is open the hosting Window is hidden, and it is shown again when the viewer
 * closes. Accept reads only what the fill methods put into the controls, so those must run first.
 */
namespace FormUtility
{
    using CustomeControler;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media.Animation;
    using UtilityBase;

    public partial class CompareGroupReportSetting : UserControl
    {
        /// <summary>
        /// Supplies the month-name list and the current Shamsi year and month used by the combo
        /// boxes and the report title; it is created before InitializeComponent.
        /// </summary>
        private Utility _Persian = null;
        /// <summary>
        /// Supplies the UserId sent with each report and budget call, and the MyCompanies access
        /// map that filters the company list.
        /// </summary>
        private LorrivioWcfManager _WcfManager;
        /// <summary>
        /// Service client passed in by the caller and used for the company list, both comparison
        /// reports and budget types.
        /// </summary>
        private LorrivioServiceClient _Client;
        /// <summary>
        /// Guard shared by all eight tree handlers. Each handler sets it false while it changes
        /// other checkboxes and back to true afterwards, so the Checked and Unchecked events raised
        /// by those changes are ignored instead of cascading through the tree. It must be true
        /// whenever no handler is running, or every user click would be ignored.
        /// </summary>
        private bool CheckChange = true;

        // Constructor ========================================== 
        public CompareGroupReportSetting(LorrivioWcfManager WcfManager, LorrivioServiceClient Client)
        {
            _Persian = new Utility();
            InitializeComponent();
            this._WcfManager = WcfManager;
            this._Client = Client;
        }
        // APPLY BTN SUB.
        private void AcceptBtn_Click(object sender, RoutedEventArgs e)
        {
            // The title grows in the branches below with the product captions, the company header
            // and the chosen period.
            string title = "گزارش مقايسه اي کل "; // export text of excel
            string header = string.Empty; // header text
            // Ids of the checked companies, parsed from each item's Tag, later sent to the service
            // as the company array.
            List<int> tempid = new List<int>(); // temp list
            // CHECK FOR CHOSE COMPANY
            foreach (TreeViewItem temp in Companies.Items)
            {
                TreeViewCheckableItem temp2 = ((TreeViewCheckableItem)temp.Header);
                if (temp2.chSelect.IsChecked.Value)
                {
                    tempid.Add(int.Parse(temp2.Tag.ToString()));
                    // Joins the labels of the checked companies, e.g. companies labelled A and B
                    // give "A & B"; this header goes into the report title.
                    if (header == string.Empty) header = temp2.TextLabel.Content.ToString(); else header = header + " & " + temp2.TextLabel.Content.ToString();
                }
            }
            // GET SELECTED CLINKER FROM CLINKER TREEVIEW
            Dictionary<int, Dictionary<int, List<int>>> ProductList2 = new Dictionary<int, Dictionary<int, List<int>>>();
            // Collects the clinker tree under group key 3: each checked top-level row's Tag
            // becomes an inner key and the tags of its checked children form the list. A checked
            // parent with no checked child still gets an entry with an empty list. Example: parent
            // -1 with both children checked gives {3: {-1: [-10, -11]}}.
            foreach (TreeViewItem temp in ClinkerTreeView.Items)
            {
                TreeViewCheckableItem temp2 = ((TreeViewCheckableItem)temp.Header);
                if (temp2.chSelect.IsChecked.Value)
                {
                    if (!ProductList2.ContainsKey(3)) ProductList2.Add(3, new Dictionary<int, List<int>>());
                    if (!ProductList2[3].ContainsKey(int.Parse(temp2.Tag.ToString()))) ProductList2[3].Add(int.Parse(temp2.Tag.ToString()), new List<int>());
                    foreach (TreeViewItem temp3 in temp.Items)
                    {
                        TreeViewCheckableItem temp4 = ((TreeViewCheckableItem)temp3.Header);
                        if (temp4.chSelect.IsChecked.Value)
                        {
                            // The Contains check keeps each child id once per parent.
                            if (!ProductList2[3][int.Parse(temp2.Tag.ToString())].Contains(int.Parse(temp4.Tag.ToString()))) ProductList2[3][int.Parse(temp2.Tag.ToString())].Add(int.Parse(temp4.Tag.ToString()));
                        }
                    }
                }
            }
            // GET SELECTED CEMENT FROM CEMENT TREEVIEW
            foreach (TreeViewItem temp in CementTreeView.Items)
            {
                // Same walk for the cement tree, stored under group key 4; if neither tree has a
                // checked parent, ProductList2 stays empty and so does ProductList.
                TreeViewCheckableItem temp2 = ((TreeViewCheckableItem)temp.Header);
                if (temp2.chSelect.IsChecked.Value)
                {
                    if (!ProductList2.ContainsKey(4)) ProductList2.Add(4, new Dictionary<int, List<int>>());
                    if (!ProductList2[4].ContainsKey(int.Parse(temp2.Tag.ToString()))) ProductList2[4].Add(int.Parse(temp2.Tag.ToString()), new List<int>());
                    foreach (TreeViewItem temp3 in temp.Items)
                    {
                        TreeViewCheckableItem temp4 = ((TreeViewCheckableItem)temp3.Header);
                        if (temp4.chSelect.IsChecked.Value)
                        {
                            if (!ProductList2[4][int.Parse(temp2.Tag.ToString())].Contains(int.Parse(temp4.Tag.ToString()))) ProductList2[4][int.Parse(temp2.Tag.ToString())].Add(int.Parse(temp4.Tag.ToString()));
                        }
                    }
                }
            }
            // CONVERT TO RIGHT ARRAY FOR WCF SENDING
            Dictionary<int, Dictionary<int, int[]>> ProductList = new Dictionary<int, Dictionary<int, int[]>>();
            // Copies each child list into an int[] because both report calls take Dictionary<int,
            // Dictionary<int, int[]>>; keys and order are kept.
            foreach (int t in ProductList2.Keys)
            {
                if (!ProductList.ContainsKey(t)) ProductList.Add(t, new Dictionary<int, int[]>());
                foreach (int f in ProductList2[t].Keys)
                {
                    if (!ProductList[t].ContainsKey(f)) ProductList[t].Add(f, ProductList2[t][f].ToArray());
                }
            }
            // GET INFORMATION FROM WCF
            Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string[]>>>> ResultInformation = new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string[]>>>>();
            // Row captions for the Excel builder; only the monthly branch fills it, so a yearly
            // report is built with an empty list.
            List<string> ReportRowList = new List<string>();
            // CHECK FOR MONTH OR YEAR RADIOBUTTON
            List<string> MonthName = _Persian.ShamsiGetMonthName();
            // Stays 0 unless the monthly branch sets it.
            int RowCount = 0;
            // FILL RESULT VALUE FROM WCF AND ADD CAPTIONS
            if (ChMonthly.IsChecked.Value)
            {
                // Monthly branch. If neither ChMonthly nor ChYearly is checked, both branches are
                // skipped, ResultInformation stays empty and an empty report is still built below.
                title += "\r طي سنوات مربوطه به ماههاي ";

                string temp = string.Empty;
                // Clinker caption: keys -1, 1 and -2 of group 3 each add a fixed phrase, later
                // ones joined onto earlier ones; the trailing space separates it from what
                // follows.
                if (ProductList.ContainsKey(3))
                {
                    if (ProductList[3].ContainsKey(-1)) temp = "كلينكرهاي معمولي";
                    if (ProductList[3].ContainsKey(1)) if (temp == "") temp = "كلينكرهاي كوره دوار"; else temp = temp + "و كلينكرهاي كوره دوار";
                    if (ProductList[3].ContainsKey(-2)) if (temp == "") temp = "كلينكرهاي مصرفي ديگر"; else temp = temp + "و كلينكرهاي مصرفي ديگر";
                    temp += " ";
                }
                string temp2 = string.Empty;
                // Cement caption built the same way, with keys 1 and 2 sharing one phrase.
                if (ProductList.ContainsKey(4))
                {
                    if (ProductList[4].ContainsKey(-1)) temp2 = "سيمان پاكتي";
                    if ((ProductList[4].ContainsKey(1)) || (ProductList[4].ContainsKey(2))) if (temp2 == "") temp2 = "سيمان فله خروجي"; else temp2 = temp2 + "و سيمان فله خروجي";
                    if (ProductList[4].ContainsKey(-2)) if (temp2 == "") temp2 = "سيمان فله داخلي"; else temp2 = temp2 + "و سيمان فله داخلي";
                    temp2 += " ";
                }
                string temp3 = "";

                // The joiner is added only when both captions are non-empty, so a report with one
                // product group has no dangling separator.
                if ((temp != "") && (temp2 != ""))
                    temp3 = " و ";
                title = title + temp + temp3 + temp2;
                title += "مشاوره با ";
                title = title + header + "\r ";
                // Holds the year parsed from StartYearBox's Tag, e.g. 1395; compareMonthIndex
                // likewise holds the year from CompareYearBox.
                int startMonthIndex = int.Parse(((ComboBoxItem)StartYearBox.cmb.SelectedItem).Tag.ToString());
                // Month numbers are one-based here: SelectedIndex 0 becomes 1.
                int startIndex = StartMonthBox.cmb.SelectedIndex + 1;
                int FinishIndex = EndMonthBox.cmb.SelectedIndex + 1;
                int compareMonthIndex = int.Parse(((ComboBoxItem)CompareYearBox.cmb.SelectedItem).Tag.ToString());
                // Rejects the request when the start year is earlier than the compare year or the
                // finish month precedes the start month. Example: start 1393, compare 1392, months
                // 3 to 5 passes; start 1392 with compare 1393 shows the message and returns before
                // any service call.
                if ((startMonthIndex < compareMonthIndex) || (FinishIndex < startIndex))
                {
                    CustomeControler.MessageBox upm = new CustomeControler.MessageBox("مثال\r 1392-1393 قابل قبول مي باشد 1393-1392 ");
                    upm.Show();
                    return;
                }
                bool showMonthly = false;
                // When MonthlyShow is checked, one report row is added per month in the range, and
                // the flag is also sent to the service.
                if (MonthlyShow.IsChecked.Value) showMonthly = true;
                if (showMonthly)
                {
                    // Example: startIndex 3 and FinishIndex 5 add MonthName[2], MonthName[3] and
                    // MonthName[4]; the difference row is then always added last.
                    for (int i = startIndex; i <= FinishIndex; i++)
                    {
                        ReportRowList.Add(MonthName[i - 1]);
                    }
                }
                ReportRowList.Add("اختلاف %");
                List<int> AmalkardIdList = new List<int>();
                // GET AMALKARD
                foreach (ListBoxItem amalkardItem in AmalkardList.Items)
                {
                    // Each item's Content is the TreeViewCheckableItem built by FillAmalkard,
                    // whose Tag is 1 or 2.
                    TreeViewCheckableItem amalkardTree = ((TreeViewCheckableItem)amalkardItem.Content);
                    if (amalkardTree.chSelect.IsChecked.Value) AmalkardIdList.Add(int.Parse(amalkardTree.Tag.ToString()));
                }
                // Example: both measures checked gives 2 + 2 = 4, which is passed to the builder
                // as RowCount.
                RowCount = AmalkardIdList.Count + 2;
                try
                {
                    // Any exception from building this text or from the service call is shown in a
                    // message box, and the method returns before the Excel step.
                    title = title + "\rاز مقايسه ماهاي " + MonthName[startIndex - 1] + " تا " + MonthName[FinishIndex - 1] + " سال " + startMonthIndex;

                    // Sends user, companies, start year, month range, compare year, measure ids,
                    // product map and the per-month flag; the reply is a four-level map keyed by
                    // strings.
                    ResultInformation = _Client.Report_Compare_Group_Month(_WcfManager.UserId, tempid.ToArray(), startMonthIndex, startIndex, FinishIndex, compareMonthIndex, AmalkardIdList.ToArray(), ProductList, showMonthly);
                }
                catch (Exception ex)
                {
                    CustomeControler.MessageBox upm = new CustomeControler.MessageBox(ex.Message.ToString());
                    upm.Show();
                    return;
                }
            }
            else if (ChYearly.IsChecked.Value)
            {
                // Yearly branch: the product caption and header are built exactly as in the
                // monthly branch.
                title += "\r طي سنوات مربوطه به ";
                string temp = "";
                if (ProductList.ContainsKey(3))
                {
                    if (ProductList[3].ContainsKey(-1)) temp = "كلينكرهاي معمولي";
                    if (ProductList[3].ContainsKey(1)) if (temp == "") temp = "كلينكرهاي كوره دوار"; else temp = temp + "و كلينكرهاي كوره دوار";
                    if (ProductList[3].ContainsKey(-2)) if (temp == "") temp = "كلينكرهاي مصرفي ديگر"; else temp = temp + "و كلينكرهاي مصرفي ديگر";
                    temp += " ";
                }
                string temp2 = ""; if (ProductList.ContainsKey(4))
                {
                    if (ProductList[4].ContainsKey(-1)) temp2 = "سيمان پاكتي";
                    if ((ProductList[4].ContainsKey(1)) || (ProductList[4].ContainsKey(2))) if (temp2 == "") temp2 = "سيمان فله خروجي"; else temp2 = temp2 + "و سيمان فله خروجي";
                    if (ProductList[4].ContainsKey(-2)) if (temp2 == "") temp2 = "سيمان فله داخلي"; else temp2 = temp2 + "و سيمان فله داخلي";
                    temp2 += " ";
                }
                string temp3 = "";
                if ((temp != "") && (temp2 != ""))
                    temp3 = " و ";
                title = title + temp + temp3 + temp2;
                title = title + "مشاوره با " + header + "\r ";
                // The three years are parsed from the selected items' Tag strings.
                int startY = int.Parse(((ComboBoxItem)StartYearBox2.cmb.SelectedItem).Tag.ToString());
                int startComY = int.Parse(((ComboBoxItem)StartCompareYearBox.cmb.SelectedItem).Tag.ToString());
                int endComY = int.Parse(((ComboBoxItem)EndCompareYearBox.cmb.SelectedItem).Tag.ToString());
                // Accepts only startComY <= endComY <= startY, e.g. start 1395 compared with 1392
                // through 1394; otherwise the message is shown and the method returns.
                if ((endComY < startComY) || (startY < startComY) ||
                    (startY < endComY))
                {
                    CustomeControler.MessageBox upm = new CustomeControler.MessageBox("سال ابتدايي بايد از سال هاي مقايسه كوچكتر باشد و سال انتهايي كوچكتر يا مساوي سال ابتدايي باشد");
                    upm.Show();
                    return;
                }
                try
                {
                    // A service failure is shown as its message and ends the method before the
                    // Excel step.
                    title = title + "\rاز مقايسه سال " + startY;

                    ResultInformation = _Client.Report_Compare_Group_Year(_WcfManager.UserId, tempid.ToArray(), startY, startComY, endComY, ProductList);
                }
                catch (Exception ex)
                {
                    CustomeControler.MessageBox upm = new CustomeControler.MessageBox(ex.Message.ToString());
                    upm.Show();
                    return;
                }
            }
            // END FILL
            // CREATING AN EXCEL
            Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>> ReportInformation = new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>>();
            // Copies ResultInformation key for key at all four levels, turning each innermost
            // string[] into a List<string>, which is the form the Excel builder takes.
            foreach (string p1 in ResultInformation.Keys)
            {
                ReportInformation.Add(p1, new Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>());
                foreach (string p2 in ResultInformation[p1].Keys)
                {
                    ReportInformation[p1].Add(p2, new Dictionary<string, Dictionary<string, List<string>>>());
                    foreach (string p3 in ResultInformation[p1][p2].Keys)
                    {
                        ReportInformation[p1][p2].Add(p3, new Dictionary<string, List<string>>());
                        foreach (string p4 in ResultInformation[p1][p2][p3].Keys)
                        {
                            ReportInformation[p1][p2][p3].Add(p4, new List<string>());
                            // The empty list added just above is replaced by the converted one.
                            ReportInformation[p1][p2][p3][p4] = ResultInformation[p1][p2][p3][p4].ToList<string>();
                        }
                    }
                }
            }
            try
            {
                // The builder receives the data, row captions, row count and title; the viewer
                // then opens temp4.xlsx from the application's startup folder.
                ExcelReport5.ExcelReportBuilder nn = new ExcelReport5.ExcelReportBuilder(ReportInformation, ReportRowList, RowCount, title);
                ExellView excelView = new ExellView(System.Windows.Forms.Application.StartupPath + @"\" + "temp4.xlsx");
                // Closing the viewer runs FPViewer_FormClosed, which shows the host window again.
                excelView.FormClosed += new System.Windows.Forms.FormClosedEventHandler(FPViewer_FormClosed);
                // The host is hidden only after the builder and viewer have been created, so an
                // exception in either leaves it visible and shows a message box.
                GetHostWindow().Hide();
                excelView.Show();
            }
            catch (Exception ex)
            {
                CustomeControler.MessageBox upm = new CustomeControler.MessageBox(ex.Message.ToString());
                upm.Show();
            }
        }

        /// <summary>
        /// Shows again the Window hidden in AcceptBtn_Click, found through the same parent chain.
        /// </summary>
        private void FPViewer_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            GetHostWindow().Show();
        }

        // WINDOW THAT HOSTS THE REPORT SETTING PAGE
        private Window GetHostWindow()
        {
            // Walks a fixed chain of Parent properties from this control up to the Window. Each
            // cast throws InvalidCastException if the element tree changes shape, and a null
            // Parent along the way throws NullReferenceException.
            Grid innerGrid = (Grid)((Grid)this.Parent).Parent;
            GroupReport groupReport = (GroupReport)innerGrid.Parent;
            ReportSetting reportSetting = (ReportSetting)((Grid)((Grid)groupReport.Parent).Parent).Parent;
            Grid scrollGrid = (Grid)((ScrollViewer)((Grid)reportSetting.Parent).Parent).Parent;
            return (Window)scrollGrid.Parent;
        }
        //LOAD AND FILL BOX####################################
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // FILL TIME
            FillYear();
            // Only FillCompany calls the service; FillYear, FillProduct and FillAmalkard build
            // controls locally.
            FillCompany();
            FillProduct();
            FillAmalkard();
        }
        private void FillAmalkard()
        {
            string[] amalkrd = new string[5] {
                "فروش",
                "توليد",
                "مصرف",
                "مشتريان",
                "تنوع كالاهاي بازرگاني"
            };
            // Adds only the first two captions of the array, with tags i + 1, i.e. 1 and 2; these
            // tags are the measure ids sent in the monthly request.
            for (int i = 0; i < 2; i++)
            {
                TreeViewCheckableItem temporaryTree = new TreeViewCheckableItem();
                temporaryTree.TextLabel.Content = amalkrd[i];
                temporaryTree.TextLabel.FontSize = 16;
                temporaryTree.Tag = i + 1;
                ListBoxItem temporaryListItem = new ListBoxItem();
                temporaryListItem.Content = temporaryTree;
                AmalkardList.Items.Add(temporaryListItem);
            }
        }

        /// <summary>
        /// The null check lets this handler run before AmalkardGroup has been assigned, as can
        /// happen when the event fires during InitializeComponent.
        /// </summary>
        private void ChMonthly_Checked(object sender, RoutedEventArgs e)
        {
            if (AmalkardGroup != null)
            {
                AmalkardGroup.IsEnabled = true;
            }
        }

        /// <summary>
        /// The measures are sent only with the monthly request, so their group is disabled when
        /// monthly is unchecked.
        /// </summary>
        private void ChMonthly_Unchecked(object sender, RoutedEventArgs e)
        {
            AmalkardGroup.IsEnabled = false;
        }
        // PRODUCT SELECTION BOX FILL
        private void FillProduct()
        {
            // Four clinker entries with ids -1, 2, 1 and -2, and two cement entries with ids -10
            // and -11 that become child rows in both trees.
            IdName[] ClinkerType = new IdName[4] { new IdName(), new IdName(), new IdName(), new IdName() };
            ClinkerType[0].Id = -1;
            ClinkerType[0].Name = "كلينكر معمولي";
            ClinkerType[1].Id = 2;
            ClinkerType[1].Name = "كلينكر كوره دوار";
            ClinkerType[2].Id = 1;
            ClinkerType[2].Name = "كلينكر مصرفي ديگر";
            ClinkerType[3].Id = -2;
            ClinkerType[3].Name = "كلينكر كارخانه سيمان ورزقان";
            IdName[] CementType = new IdName[2] { new IdName(), new IdName() };
            CementType[0].Id = -10;
            CementType[0].Name = "سيمان بسته بندي";
            CementType[1].Id = -11;
            CementType[1].Name = "سيمان انبوهي";
            foreach (IdName temp in ClinkerType)
            {
                // The clinker tree skips id 2, so it gets three parent rows.
                if (temp.Id != 2)
                {
                    TreeViewCheckableItem temporaryTree = new TreeViewCheckableItem();
                    temporaryTree.chSelect.Checked += new RoutedEventHandler(ClinkerUncheckSub_Checked);
                    temporaryTree.chSelect.Unchecked += new RoutedEventHandler(ClinkerUncheckSub_Unchecked);
                    temporaryTree.TextLabel.Content = temp.Name;
                    temporaryTree.TextLabel.FontSize = 16;
                    temporaryTree.Tag = temp.Id;
                    TreeViewItem treeview = new TreeViewItem();
                    treeview.Header = temporaryTree;
                    ClinkerTreeView.Items.Add(treeview);
                }
            }
            // The cement tree's parent rows come from all four ClinkerType entries, including id
            // 2, and use the cement parent handlers.
            foreach (IdName temp in ClinkerType)
            {
                TreeViewCheckableItem temporaryTree = new TreeViewCheckableItem();
                temporaryTree.chSelect.Checked += new RoutedEventHandler(CementCheckAdd_Checked);
                temporaryTree.chSelect.Unchecked += new RoutedEventHandler(CementCheckAdd_Unchecked);
                temporaryTree.TextLabel.Content = temp.Name;
                temporaryTree.TextLabel.FontSize = 16;
                temporaryTree.Tag = temp.Id;
                TreeViewItem treeview = new TreeViewItem();
                treeview.Header = temporaryTree;
                CementTreeView.Items.Add(treeview);
            }
            // Children are added only after the parent rows exist, because these loops walk the
            // trees' current items; each parent gets its own pair of child items tagged -10 and
            // -11, so the same ids repeat under every parent.
            foreach (IdName temp in CementType)
            {
                foreach (TreeViewItem temporaryItem in ClinkerTreeView.Items)
                {
                    TreeViewCheckableItem temporaryTree = new TreeViewCheckableItem();
                    temporaryTree.chSelect.Checked += new RoutedEventHandler(TreeClinker_Checked);
                    temporaryTree.chSelect.Unchecked += new RoutedEventHandler(TreeClinker_Unchecked);
                    temporaryTree.TextLabel.Content = temp.Name;
                    temporaryTree.TextLabel.FontSize = 16;
                    temporaryTree.Tag = temp.Id;
                    TreeViewItem treeview = new TreeViewItem();
                    treeview.Header = temporaryTree;
                    temporaryItem.Items.Add(treeview);
                }
            }
            // Same for the cement tree, with the cement child handlers.
            foreach (IdName temp in CementType)
            {
                foreach (TreeViewItem temporaryItem in CementTreeView.Items)
                {
                    TreeViewCheckableItem temporaryTree = new TreeViewCheckableItem();
                    temporaryTree.chSelect.Checked += new RoutedEventHandler(BtnCheckTreeCompany_Checked);
                    temporaryTree.chSelect.Unchecked += new RoutedEventHandler(BtnCheckTreeCompany_Unchecked);
                    temporaryTree.TextLabel.Content = temp.Name;
                    temporaryTree.TextLabel.FontSize = 16;
                    temporaryTree.Tag = temp.Id;
                    TreeViewItem treeview = new TreeViewItem();
                    treeview.Header = temporaryTree;
                    temporaryItem.Items.Add(treeview);
                }
            }
        }
        // FIRST SELECTION COMPANY
        private void FillCompany()
        {
            // Key 1 of the reply maps each company (id, name) to an array of unit pairs; a company
            // is listed only if it has at least one unit and its id appears in the production
            // access map.
            Dictionary<int, Dictionary<KeyValuePair<int, string>, KeyValuePair<int, string>[]>> companyList = _Client.GetCompaniesAndUnits();
            if (companyList[1].Count > 0)
            {
                foreach (KeyValuePair<int, string> temp in companyList[1].Keys)
                {
                    if ((companyList[1][temp].Length > 0) && (_WcfManager.MyCompanies[AccessEnum.key_Production].ContainsKey(temp.Key)))
                    {
                        TreeViewItem temporaryItem = new TreeViewItem();
                        TreeViewCheckableItem temporaryTree = new TreeViewCheckableItem();
                        temporaryTree.Tag = temp.Key;
                        temporaryTree.TextLabel.Content = temp.Value;
                        temporaryItem.Header = temporaryTree;
                        Companies.Items.Add(temporaryItem);
                    }
                }
            }
            // A fixed extra entry with tag -20 is always appended after the service companies,
            // without the access check.
            TreeViewItem temporaryItem2 = new TreeViewItem();
            TreeViewCheckableItem temporaryTree2 = new TreeViewCheckableItem();
            temporaryTree2.Tag = -20;
            temporaryTree2.TextLabel.Content = "حمل و نقل دشت گرمدره";
            temporaryItem2.Header = temporaryTree2;
            Companies.Items.Add(temporaryItem2);
        }
        // ALL TREEVIEW METHOD (CHANGE EVERY THINK)
        private void ClinkerUncheckSub_Unchecked(object sender, RoutedEventArgs e)
        {
            // Clinker parent unchecked: finds the top-level row with the same Tag and unchecks all
            // its children. CheckChange is false meanwhile, so TreeClinker_Unchecked doesn't run
            // for each child.
            if (CheckChange)
            {
                // Reaches the TreeViewCheckableItem from the CheckBox through its Grid, which
                // relies on that control's inner layout.
                var temporaryObject = (TreeViewCheckableItem)((Grid)((CheckBox)sender).Parent).Parent;
                foreach (TreeViewItem temp in ClinkerTreeView.Items)
                {
                    if (((TreeViewCheckableItem)temp.Header).Tag.ToString() == temporaryObject.Tag.ToString())
                    {
                        CheckChange = false;
                        foreach (TreeViewItem temporaryItem in temp.Items)
                        {
                            ((TreeViewCheckableItem)temporaryItem.Header).chSelect.IsChecked = false;
                        }
                        CheckChange = true;
                        break;
                    }
                }
            }
        }
        // PRODUCT SELECTION METHOD
        private void ClinkerUncheckSub_Checked(object sender, RoutedEventArgs e)
        {
            // Clinker parent checked: checks every child of the row with the same Tag, with the
            // guard off so TreeClinker_Checked doesn't run for each.
            if (CheckChange)
            {
                var temporaryObject = (TreeViewCheckableItem)((Grid)((CheckBox)sender).Parent).Parent;
                foreach (TreeViewItem temp in ClinkerTreeView.Items)
                {
                    if (((TreeViewCheckableItem)temp.Header).Tag.ToString() == temporaryObject.Tag.ToString())
                    {
                        CheckChange = false;
                        foreach (TreeViewItem temporaryItem in temp.Items)
                        {
                            ((TreeViewCheckableItem)temporaryItem.Header).chSelect.IsChecked = true;
                        }
                        CheckChange = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// When a child is unchecked, its parent is unchecked only if no sibling is still checked.
        /// The match is by reference, because every parent has children with the same ids.
        /// </summary>
        private void TreeClinker_Unchecked(object sender, RoutedEventArgs e)
        {
            // The guard is cleared before the parent is unchecked so ClinkerUncheckSub_Unchecked
            // does not run for it.
            if (CheckChange)
            {
                bool IsFind = false;
                var temporaryObject = (TreeViewCheckableItem)((Grid)((CheckBox)sender).Parent).Parent;
                foreach (TreeViewItem temp in ClinkerTreeView.Items)
                {
                    foreach (TreeViewItem tempItem in temp.Items)
                    {
                        if (tempItem.Header == temporaryObject)
                        {
                            CheckChange = false;
                            bool CheckFind = false;
                            // The scan includes the sender, which is already unchecked at this
                            // point.
                            foreach (TreeViewItem temporaryItem in temp.Items)
                            {
                                if (((TreeViewCheckableItem)temporaryItem.Header).chSelect.IsChecked.Value)
                                    CheckFind = true;
                            }
                            if (!CheckFind)
                                ((TreeViewCheckableItem)temp.Header).chSelect.IsChecked = false;
                            CheckChange = true;
                            IsFind = true;
                            break;
                        }
                    }
                    // Stops the outer loop once the sender's parent has been handled.
                    if (IsFind)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Checking any child checks its parent, matched by reference as above.
        /// </summary>
        private void TreeClinker_Checked(object sender, RoutedEventArgs e)
        {
            // With the guard off, checking the parent doesn't run ClinkerUncheckSub_Checked, which
            // would otherwise check every sibling as well.
            if (CheckChange)
            {
                bool IsFind = false;
                var temporaryObject = (TreeViewCheckableItem)((Grid)((CheckBox)sender).Parent).Parent;
                foreach (TreeViewItem temp in ClinkerTreeView.Items)
                {
                    foreach (TreeViewItem tempItem in temp.Items)
                    {
                        if (tempItem.Header == temporaryObject)
                        {
                            CheckChange = false;
                            ((TreeViewCheckableItem)temp.Header).chSelect.IsChecked = true;
                            CheckChange = true;
                            IsFind = true;
                            break;
                        }
                    }
                    if (IsFind)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Cement parent unchecked: same as ClinkerUncheckSub_Unchecked, but over CementTreeView.
        /// </summary>
        private void CementCheckAdd_Unchecked(object sender, RoutedEventArgs e)
        {
            if (CheckChange)
            {
                var temporaryObject = (TreeViewCheckableItem)((Grid)((CheckBox)sender).Parent).Parent;
                foreach (TreeViewItem temp in CementTreeView.Items)
                {
                    if (((TreeViewCheckableItem)temp.Header).Tag.ToString() == temporaryObject.Tag.ToString())
                    {
                        CheckChange = false;
                        foreach (TreeViewItem temporaryItem in temp.Items)
                        {
                            ((TreeViewCheckableItem)temporaryItem.Header).chSelect.IsChecked = false;
                        }
                        CheckChange = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Cement parent checked: checks all children of the matching row with the guard off.
        /// </summary>
        private void CementCheckAdd_Checked(object sender, RoutedEventArgs e)
        {
            if (CheckChange)
            {
                var temporaryObject = (TreeViewCheckableItem)((Grid)((CheckBox)sender).Parent).Parent;
                foreach (TreeViewItem temp in CementTreeView.Items)
                {
                    if (((TreeViewCheckableItem)temp.Header).Tag.ToString() == temporaryObject.Tag.ToString())
                    {
                        CheckChange = false;
                        foreach (TreeViewItem temporaryItem in temp.Items)
                        {
                            ((TreeViewCheckableItem)temporaryItem.Header).chSelect.IsChecked = true;
                        }
                        CheckChange = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Cement child unchecked: unchecks its parent only when no sibling is still checked,
        /// matched by reference as in the clinker tree.
        /// </summary>
        private void BtnCheckTreeCompany_Unchecked(object sender, RoutedEventArgs e)
        {
            if (CheckChange)
            {
                bool IsFind = false;
                var temporaryObject = (TreeViewCheckableItem)((Grid)((CheckBox)sender).Parent).Parent;
                foreach (TreeViewItem temp in CementTreeView.Items)
                {
                    foreach (TreeViewItem tempItem in temp.Items)
                    {
                        if (tempItem.Header == temporaryObject)
                        {
                            CheckChange = false;
                            bool CheckFind = false;
                            foreach (TreeViewItem temporaryItem in temp.Items)
                            {
                                if (((TreeViewCheckableItem)temporaryItem.Header).chSelect.IsChecked.Value)
                                    CheckFind = true;
                            }
                            if (!CheckFind)
                                ((TreeViewCheckableItem)temp.Header).chSelect.IsChecked = false;
                            CheckChange = true;
                            IsFind = true;
                            break;
                        }
                    }
                    if (IsFind)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Cement child checked: checks its parent, with the guard off so the cement parent handler
        /// doesn't check the siblings.
        /// </summary>
        private void BtnCheckTreeCompany_Checked(object sender, RoutedEventArgs e)
        {
            if (CheckChange)
            {
                bool IsFind = false;
                var temporaryObject = (TreeViewCheckableItem)((Grid)((CheckBox)sender).Parent).Parent;
                foreach (TreeViewItem temp in CementTreeView.Items)
                {
                    foreach (TreeViewItem tempItem in temp.Items)
                    {
                        if (tempItem.Header == temporaryObject)
                        {
                            CheckChange = false;
                            ((TreeViewCheckableItem)temp.Header).chSelect.IsChecked = true;
                            CheckChange = true;
                            IsFind = true;
                            break;
                        }
                    }
                    if (IsFind)
                    {
                        break;
                    }
                }
            }
        }
        //METHOD WCF & COMMON
        public Dictionary<int, string> Budget_GetList()
        {
            // Returns the budget types as an id-to-name dictionary; on a service error it shows
            // the message and returns an empty dictionary.
            Dictionary<int, string> budgetList = new Dictionary<int, string>();
            KeyValuePair<int, string>[] budgetLists = new KeyValuePair<int, string>[0];
            try
            {
                // The reply is an array of pairs; the empty initial array keeps the length check
                // below valid.
                budgetLists = _Client.Setting_Budget_GetBudgetTypes(_WcfManager.UserId);
            }
            catch (Exception ex)
            {
                CustomeControler.MessageBox upm = new CustomeControler.MessageBox(ex.Message.ToString());
                upm.Show();
                return new Dictionary<int, string>();
            }
            // Add throws ArgumentException if the reply holds a duplicate id.
            if (budgetLists.Length > 0)
            {
                foreach (KeyValuePair<int, string> temp in budgetLists)
                    budgetList.Add(temp.Key, temp.Value);
            }
            return budgetList;
        }
        // ALL METHOD ABOUT FILLING COMBO AND INFORMATION
        private void FillYear()
        {
            // Year is the current Shamsi year, Month the current month from ShamsiGetMonth.
            int Year = _Persian.ShamsiGetYear(_Persian.MiladiToShamsi(DateTime.Now));
            int Month = _Persian.ShamsiGetMonth(DateTime.Now);
            StartYearBox.lbl.Content = "از سال  تا سال";
            StartYearBox.Width = 180;
            // Each year box lists 1380 through 1429 with Tag equal to the text; index Year - 1380
            // selects the current year, e.g. 1395 gives index 15.
            for (int i = 1380; i < 1430; i++)
            {
                ComboBoxItem item = new ComboBoxItem();
                item.Content = i.ToString();
                item.Tag = i.ToString();
                StartYearBox.cmb.Items.Add(item);
            }
            StartYearBox.cmb.SelectedIndex = Year - 1380;
            CompareYearBox.lbl.Content = "سال جاري گزارش";
            CompareYearBox.Width = 180;
            for (int i = 1380; i < 1430; i++)
            {
                ComboBoxItem item = new ComboBoxItem();
                item.Content = i.ToString();
                item.Tag = i.ToString();
                CompareYearBox.cmb.Items.Add(item);
            }
            // Year - 1381 selects the previous year as the default compare year, so the defaults
            // pass the start >= compare check.
            CompareYearBox.cmb.SelectedIndex = Year - 1381;
            List<string> MonthName = _Persian.ShamsiGetMonthName();
            StartMonthBox.lbl.Content = "از ماه  تا ماه";
            StartMonthBox.Width = 180;
            // Tags are zero-based positions; AcceptBtn_Click uses SelectedIndex + 1 rather than
            // these tags.
            int repeat = 0;
            foreach (string temp in MonthName)
            {
                string Tags = temp;
                ComboBoxItem item= new ComboBoxItem(); 
                item.Content= Tags;
                item.Tag = repeat;
                StartMonthBox.cmb.Items.Add(item);
                repeat++;
            }
            // Month - 1 turns the month into a zero-based index; the start month is selected only
            // when Month > -1.
            if (Month > -1)
                StartMonthBox.cmb.SelectedIndex = Month - 1;
            EndMonthBox.lbl.Content = "از ماه  تا ماه";
            EndMonthBox.Width = 180;
            repeat = 0;
            foreach (string temp in MonthName)
            {
                string Tags = temp;
                ComboBoxItem item= new ComboBoxItem(); 
                item.Content= Tags;
                item.Tag = repeat;
                EndMonthBox.cmb.Items.Add(item);
                repeat++;
            }
            // The end month defaults to index 11, the twelfth item.
            EndMonthBox.cmb.SelectedIndex = 11;
            // YEARLY
            StartYearBox2.lbl.Content = "سال ابتدايي";
            StartYearBox2.Width = 180;
            // Yearly defaults: start is the current year and both comparison bounds the previous
            // year, so startComY = endComY <= startY and the yearly check passes unchanged.
            for (int i = 1380; i < 1430; i++)
            {
                ComboBoxItem item= new ComboBoxItem(); 
                item.Content= i.ToString();
                item.Tag = i.ToString();
                StartYearBox2.cmb.Items.Add(item);
            }
            StartYearBox2.cmb.SelectedIndex = Year - 1380;
            StartCompareYearBox.lbl.Content = "شروع مقايسه";
            StartCompareYearBox.Width = 180;
            for (int i = 1380; i < 1430; i++)
            {
                ComboBoxItem item= new ComboBoxItem(); 
                item.Content= i.ToString();
                item.Tag = i.ToString();
                StartCompareYearBox.cmb.Items.Add(item);
            }
            StartCompareYearBox.cmb.SelectedIndex = Year - 1381;
            EndCompareYearBox.lbl.Content = "پايان مقايسه";
            EndCompareYearBox.Width = 180;
            for (int i = 1380; i < 1430; i++)
            {
                ComboBoxItem item= new ComboBoxItem(); 
                item.Content= i.ToString();
                item.Tag = i.ToString();
                EndCompareYearBox.cmb.Items.Add(item);
            }
            EndCompareYearBox.cmb.SelectedIndex = Year - 1381;
        }
    }
}
