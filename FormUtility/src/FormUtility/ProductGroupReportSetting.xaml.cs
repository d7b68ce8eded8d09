/*
 * Collects the choices for a group production report, asks the service for it and shows the result
 * as a spreadsheet. When the control loads, the budget-type box, machine list, year and month
 * boxes, measure lists and company/unit tree are filled from the service and from WcfManager's
 * access maps. The checkbox handlers keep companies and their units in step through the
 * IsCompLoadig flag. AcceptBtn_Click turns the checked items into ids, sends the monthly, yearly
 * or custom request chosen by the period option, turns the reply's innermost arrays into lists for
 * ExcelReport5's builder, and opens the viewer while the host window is hidden.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using UtilityBase;
using CustomeControler;
using MessageBox = CustomeControler.MessageBox;

namespace FormUtility
{
    /// <summary>
    /// Interaction logic for ProductGroupReportSetting.xaml: the production tab of GroupReport,
    /// the Report_Production_Group_* counterpart of DeliveryGroupReportSetting.
    /// </summary>
    public partial class ProductGroupReportSetting : UserControl
    {
        /// <summary>
        /// The field has the same name as its type, so inside this class Utility refers to this
        /// instance.
        /// </summary>
        Utility Utility = new Utility();
        LorrivioWcfManager WcfManager;
        LorrivioServiceClient Client;
        /// <summary>
        /// Starts true. The company and unit handlers act only while it is true and clear it while
        /// they change other boxes, so they do not re-enter each other.
        /// </summary>
        bool IsCompLoadig = true;
        public ProductGroupReportSetting(UtilityBase.LorrivioWcfManager WcfManager, LorrivioServiceClient Client)
        {
            InitializeComponent();
            this.WcfManager = WcfManager;
            this.Client = Client;
        }
        /// <summary>
        /// Builds the company and unit map, machine ids and budget type from the form, then follows
        /// the first checked period option in the order monthly, yearly, custom. If no option is
        /// checked, result stays empty, header stays empty, FeachreCount stays 0 and the builder
        /// still gets an empty report.
        /// </summary>
        private void AcceptBtn_Click(object sender, RoutedEventArgs e)
        {
            string title = LanguageDic.parseString("333365056");//گزارش تولید گروهی
            string TitrateGroup = "";
            int FeachreCount = 0;
            // Company id → ids of its checked units; a checked company with no checked units maps
            // to an empty array.
            Dictionary<int, int[]> Digroup = new Dictionary<int, int[]>();

            // Each checked company is a key of Digroup, holding its checked units (or none).
            foreach (TreeViewItem TitrateGroupVar in Companies.Items)
            {
                TreeViewCheckableItem CompanyClick = (TreeViewCheckableItem)TitrateGroupVar.Header;
                if (CompanyClick.chSelect.IsChecked.Value)
                {
                    // The title lists the checked companies' names joined with " + "; for example,
                    // two companies A and B give "A  +  B".
                    if (TitrateGroup == "")
                        TitrateGroup = CompanyClick.TextLabel.Content.ToString();
                    else
                        TitrateGroup = TitrateGroup + " " + " + " + " " + CompanyClick.TextLabel.Content.ToString();
                    List<int> SmallGrop = new List<int>();
                    foreach (TreeViewItem PCompanyBox in TitrateGroupVar.Items)
                    {
                        TreeViewCheckableItem Companybox = (TreeViewCheckableItem)PCompanyBox.Header;
                        if (Companybox.chSelect.IsChecked.Value)
                            SmallGrop.Add(int.Parse(Companybox.Tag.ToString()));
                    }
                    Digroup.Add(int.Parse(CompanyClick.Tag.ToString()), SmallGrop.ToArray());
                }
            }

            // Each list entry holds a TreeViewCheckableItem whose Tag is the machine type id that
            // Loaded stored as an int, so its text parses back with int.Parse.
            List<int> MachineTypeIds = new List<int>();
            foreach (ListBoxItem Mc in MachineList.Items)
            {
                TreeViewCheckableItem item = (TreeViewCheckableItem)Mc.Content;
                if (item.chSelect.IsChecked.Value)
                    MachineTypeIds.Add(int.Parse(item.Tag.ToString()));
            }

            // The selected budget entry's Tag is the budget type id that CustomControler_Loaded
            // stored from the service's key.
            int BudgetTypeId = int.Parse(((ComboBoxItem)BudgetBox.cmb.SelectedItem).Tag.ToString());
            title = title + " " + " " + LanguageDic.parseString("333367348") + ":" + TitrateGroup;//شركت 
            title = title + " " + " " + LanguageDic.parseString("999219678") + ":" + ((ComboBoxItem)BudgetBox.cmb.SelectedItem).Content.ToString(); //نوع بودجه

            Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string[]>>>> result = new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string[]>>>>();
            List<string> header = new List<string>();
            // Month names are indexed from zero, while the month numbers taken from the boxes
            // below start at 1, so months[m - 1] is the name of month m.
            List<string> months = Utility.ShamsiGetMonthName();
            if (ChMonthly.IsChecked.Value)
            {
                int StartYear = int.Parse(((ComboBoxItem)StartYearBox.cmb.SelectedItem).Tag.ToString());
                // The month comes from the selected index rather than from the item's Tag, so
                // month 1 is the first entry of the box.
                int StartMonth = StartMonthBox.cmb.SelectedIndex + 1;
                int EndMonth = EndMonthBox.cmb.SelectedIndex + 1;
                int CompareYear = int.Parse(((ComboBoxItem)CompareYearBox.cmb.SelectedItem).Tag.ToString());
                if (StartYear < CompareYear || EndMonth < StartMonth)
                {
                    MessageBox GetMsg = new MessageBox(LanguageDic.parseString("333368084"));//تاريخ شروع بزرگتر از تاريخ پايان و سال مبدا بزرگتر از سال مقايسه مي باشد
                    GetMsg.Show();
                    return;
                }
                bool addTotalCol = MonthlyShow.IsChecked.Value;
                // With the monthly columns chosen, the header gets one month name per month and
                // then the total. For example, months 3 to 5 give the names months[2], months[3]
                // and months[4] followed by the total label, four entries in all. Without them,
                // the header holds only the total.
                if (addTotalCol)
                    for (int i = StartMonth; i <= EndMonth; i++)
                        header.Add(months[i - 1]);
                header.Add(LanguageDic.parseString("333368089"));//جمع 

                // Feature ids are the Tags given in CustomControler_Loaded: 1 and 2 from the
                // budget list and 3 and 4 from the performance list, collected in list order.
                List<int> features = new List<int>();
                foreach (ListBoxItem Am in AmalkardList.Items)
                {
                    TreeViewCheckableItem item = (TreeViewCheckableItem)Am.Content;
                    if (item.chSelect.IsChecked.Value)
                        features.Add(int.Parse(item.Tag.ToString())); //amalkard
                }
                foreach (ListBoxItem Bu in BudgetList.Items)
                {
                    TreeViewCheckableItem item = (TreeViewCheckableItem)Bu.Content;
                    if (item.chSelect.IsChecked.Value)
                        features.Add(int.Parse(item.Tag.ToString()));  //Budget
                }
                // Only the monthly path sets this count, which is passed to the builder. For
                // example, two checked features give 5; the yearly and custom paths leave it at 0.
                FeachreCount = features.Count + 3;
                title = title + " " + months[StartMonth - 1] + " " + months[EndMonth - 1] + " " + StartYear;
                try
                {
                    result = Client.Report_Production_Group_Month(WcfManager.UserId, Digroup, MachineTypeIds.ToArray(), BudgetTypeId, StartYear, StartMonth, EndMonth, CompareYear, features.ToArray(), addTotalCol);
                }
                catch (Exception ex)
                {
                    MessageBox msgbox = new MessageBox(ex.Message.ToString());
                    msgbox.Show();
                    return;
                }
            }
            else if (ChYearly.IsChecked.Value)
            {
                int StartYear = int.Parse(((ComboBoxItem)StartYearBox2.cmb.SelectedItem).Tag.ToString());
                int CompareYear1 = int.Parse(((ComboBoxItem)StartCompareYearBox.cmb.SelectedItem).Tag.ToString());
                int CompareYear2 = int.Parse(((ComboBoxItem)EndCompareYearBox.cmb.SelectedItem).Tag.ToString());
                // The first comparison year may not be after the second, and the report year may
                // not come before either of them; for example, 1400 with comparison years 1398 and
                // 1399 passes.
                if (CompareYear2 < CompareYear1 || StartYear < CompareYear1 || StartYear < CompareYear2)
                {
                    MessageBox GetMsg = new MessageBox(LanguageDic.parseString("333368085"));//سالها زودتر از موعد شروع مي باشند
                    GetMsg.Show();
                    return;
                }
                title = title + " " + StartYear;
                try
                {
                    result = Client.Report_Production_Group_Year(WcfManager.UserId, Digroup, MachineTypeIds.ToArray(), BudgetTypeId, StartYear, CompareYear1, CompareYear2);
                }
                catch (Exception ex)
                {
                    MessageBox msgbox = new MessageBox(ex.Message.ToString());
                    msgbox.Show();
                    return;
                }
            }
            else if (ChCustom.IsChecked.Value)
            {
                // Both calendars give Shamsi days, which are converted to Gregorian for the
                // service. The check below compares the converted days.
                DateTime StartDay = Utility.ShamsiToMiladi(CustomCalender1.SelectedDay);
                DateTime EndDay = Utility.ShamsiToMiladi(CustomCalender2.SelectedDay);
                if (EndDay < StartDay)
                {
                    MessageBox GetMsg = new MessageBox(LanguageDic.parseString("333368090"));//تاريخ شروع بعد از تاريخ پايان مي باشد
                    GetMsg.Show();
                    return;
                }
                title = title + " " + Utility.MiladiToShamsi(StartDay) + " - " + Utility.MiladiToShamsi(EndDay);
                try
                {
                    // The day after the end day is sent, so the whole end day is covered.
                    EndDay += TimeSpan.FromDays(1);
                    result = Client.Report_Production_Group_TimeLine(WcfManager.UserId, Digroup, MachineTypeIds.ToArray(), BudgetTypeId, StartDay, EndDay);
                }
                catch (Exception ex)
                {
                    MessageBox msgbox = new MessageBox(ex.Message.ToString());
                    msgbox.Show();
                    return;
                }
            }

            // ExcelReport5's builder takes lists at the innermost level.
            Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>> result2 = new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>>();
            // Copies the four-level reply key by key and turns only each innermost string array
            // into a List, so the order of keys and values stays the same. For example,
            // result["a"]["b"]["c"]["d"] = {"1","2"} becomes a two-item list at the same path.
            foreach (string p1 in result.Keys)
            {
                result2.Add(p1, new Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>());
                foreach (string p2 in result[p1].Keys)
                {
                    result2[p1].Add(p2, new Dictionary<string, Dictionary<string, List<string>>>());
                    foreach (string p3 in result[p1][p2].Keys)
                    {
                        result2[p1][p2].Add(p3, new Dictionary<string, List<string>>());
                        foreach (string p4 in result[p1][p2][p3].Keys)
                            result2[p1][p2][p3].Add(p4, result[p1][p2][p3][p4].ToList());
                    }
                }
            }

            try
            {
                ExcelReport5.ExcelReportBuilder builder = new ExcelReport5.ExcelReportBuilder(result2, header, FeachreCount, title);
                // The viewer opens temp4.xlsx from the application's start-up folder.
                ExellView report = new ExellView(System.Windows.Forms.Application.StartupPath + @"\" + "temp4.xlsx");
                // The window that holds ReportSetting is hidden while the viewer is open.
                report.FormClosed += (s, args) =>
                {
                    ((((((((((this.Parent as Grid).Parent as Grid).Parent as GroupReport).Parent as Grid).Parent as Grid).Parent as ReportSetting).Parent as Grid).Parent as ScrollViewer).Parent as Grid).Parent as Window).Show();
                };
                ((((((((((this.Parent as Grid).Parent as Grid).Parent as GroupReport).Parent as Grid).Parent as Grid).Parent as ReportSetting).Parent as Grid).Parent as ScrollViewer).Parent as Grid).Parent as Window).Hide();
                // The Closed handler is attached before the window is hidden, so the host window
                // reappears when the viewer closes. Each step up the Parent chain uses as, so a
                // different nesting gives null, and the exception that follows is caught below and
                // shown as a message.
                report.Show();
            }
            catch (Exception gx)
            {
                MessageBox getmsg2 = new MessageBox(gx.Message.ToString());
                getmsg2.Show();
            }
        }

        /// <summary>
        /// Fills the year and month boxes; years run from 1380 to 1429.
        /// </summary>
        void init()
        {
            // The year lists start at 1380, so index CurrentYear - 1380 selects the current year
            // and CurrentYear - 1381 the year before it. For example, 1402 gives index 22, which
            // is "1402", and index 21 for the comparison boxes.
            int CurrentYear = Utility.ShamsiGetYear(Utility.MiladiToShamsi(DateTime.Now));
            int CurrentMonth = Utility.ShamsiGetMonth(DateTime.Now);
            FillYears(StartYearBox, "سال مبدا", CurrentYear - 1380);
            FillYears(CompareYearBox, "مقايسه با", CurrentYear - 1381);
            FillYears(StartYearBox2, "سال", CurrentYear - 1380);
            FillYears(StartCompareYearBox, "مبدا ", CurrentYear - 1381);
            FillYears(EndCompareYearBox, "پايان", CurrentYear - 1381);
            List<string> MonthNames = Utility.ShamsiGetMonthName();
            StartMonthBox.lbl.Content = "ماه شروع";
            EndMonthBox.lbl.Content = "ماه پايان";
            StartMonthBox.Width = 180;
            EndMonthBox.Width = 180;
            // Each month item's Tag is its zero-based index, but AcceptBtn_Click reads months
            // through SelectedIndex, not the Tag.
            for (int cnt = 0; cnt < MonthNames.Count; cnt++)
            {
                StartMonthBox.cmb.Items.Add(new ComboBoxItem() { Content = MonthNames[cnt], Tag = cnt });
                EndMonthBox.cmb.Items.Add(new ComboBoxItem() { Content = MonthNames[cnt], Tag = cnt });
            }
            if (CurrentMonth > -1)
                StartMonthBox.cmb.SelectedIndex = CurrentMonth - 1;
            // The end month starts at the twelfth entry, so a new monthly report runs from the
            // current month to the last month of the year.
            EndMonthBox.cmb.SelectedIndex = 11;
        }
        void FillYears(MainControl box, string label, int selectedIndex)
        {
            box.lbl.Content = label;
            box.Width = 180;
            // Fifty years, 1380 to 1429. The Tag holds the year as a string, which AcceptBtn_Click
            // parses back.
            for (int year = 1380; year < 1430; year++)
                box.cmb.Items.Add(new ComboBoxItem() { Content = year.ToString(), Tag = year.ToString() });
            box.cmb.SelectedIndex = selectedIndex;
        }
        /// <summary>
        /// The budget types and machine types are loaded inside one try block. If either call
        /// fails, the user sees the message, but the year boxes, the company tree and the measure
        /// lists are still filled after it.
        /// </summary>
        private void CustomControler_Loaded(object sender, RoutedEventArgs e)
        {
            BudgetBox.lbl.Content = LanguageDic.parseString("333338773");//نوع بودجه
            try
            {
                foreach (KeyValuePair<int, string> kv in Client.Setting_Budget_GetBudgetTypes(WcfManager.UserId))
                    BudgetBox.cmb.Items.Add(new ComboBoxItem() { Content = kv.Value, Tag = kv.Key });
                foreach (IdName machine in Client.Setting_Department_GetMachineTypes())
                    MachineList.Items.Add(new ListBoxItem() { Content = NewItem(machine.Name, machine.Id) });
            }
            catch (Exception ex)
            {
                MessageBox getmsg = new MessageBox(ex.Message.ToString());
                getmsg.Show();
            }
            // When the service returned budget types, the first one is preselected so that
            // AcceptBtn_Click finds a selected budget entry.
            if (BudgetBox.cmb.Items.Count > 0)
                BudgetBox.cmb.SelectedIndex = 0;
            init();
            Group_box();
            // Budget items get the feature ids 1 and 2 and actual-performance items 3 and 4, as in
            // DeliveryGroupReportSetting.
            string[] list = { LanguageDic.parseString("333365043"), LanguageDic.parseString("333367556"), LanguageDic.parseString("999219679"), LanguageDic.parseString("333367665") };
            for (int i = 0; i < 2; i++)
                BudgetList.Items.Add(new ListBoxItem() { Content = NewItem(list[i], i + 1) });
            for (int i = 2; i < 4; i++)
                AmalkardList.Items.Add(new ListBoxItem() { Content = NewItem(list[i], i + 1) });
        }
        TreeViewCheckableItem NewItem(string text, int tag)
        {
            TreeViewCheckableItem item = new TreeViewCheckableItem();
            item.TextLabel.Content = text;
            item.TextLabel.FontSize = 16;
            item.Tag = tag;
            return item;
        }
        /// <summary>
        /// Lists the companies, with their units, that the user reaches under the production tab's
        /// access.
        /// </summary>
        void Group_box()
        {
            // Only the entry under key 1 of the reply is read. Its keys are companies as id/name
            // pairs, each mapped to its units' id/name pairs.
            Dictionary<int, Dictionary<KeyValuePair<int, string>, KeyValuePair<int, string>[]>> _reesult = Client.GetCompaniesAndUnits();
            foreach (KeyValuePair<int, string> k in _reesult[1].Keys)
            {
                // A company is listed only if it has at least one unit in the reply and the user
                // has it under the group production access. A listed company can still end up with
                // no child rows when none of its units are in MyUnitsOfCompany.
                if (_reesult[1][k].Length > 0 && WcfManager.MyCompanies[UtilityBase.AccessEnum.گزارشگروهی_تولید].ContainsKey(k.Key))
                {
                    TreeViewItem _TreeViewItem = new TreeViewItem();
                    TreeViewCheckableItem _TreeViewCheckableItem = NewItem(k.Value, k.Key);
                    // Only the company boxes react to being unchecked; unchecking a unit leaves
                    // its company checked.
                    _TreeViewCheckableItem.chSelect.Checked += new RoutedEventHandler(parentItem_Block_Click);
                    _TreeViewCheckableItem.chSelect.Unchecked += new RoutedEventHandler(parentItem_Block_UnClick);
                    _TreeViewItem.Header = _TreeViewCheckableItem;
                    Companies.Items.Add(_TreeViewItem);
                    foreach (KeyValuePair<int, string> present in _reesult[1][k])
                        if (WcfManager.MyUnitsOfCompany[UtilityBase.AccessEnum.گزارشگروهی_تولید][k.Key].ContainsKey(present.Key))
                        {
                            TreeViewCheckableItem _child1 = NewItem(present.Value, present.Key);
                            _child1.chSelect.Checked += new RoutedEventHandler(chkAdressPresentBlocks_Checked);
                            // The company key on the checkbox lets the unit handler find its company.
                            _child1.chSelect.Tag = k.Key;
                            _TreeViewItem.Items.Add(new TreeViewItem() { Header = _child1 });
                        }
                }
            }
        }
        /// <summary>
        /// Checking or unchecking a company does the same to all its units.
        /// </summary>
        void SetUnits(object sender, bool check)
        {
            if (IsCompLoadig)
            {
                // The sender is the company's checkbox, which sits in a Grid inside the
                // TreeViewCheckableItem. Two Parent steps reach the item, which is then matched
                // against each tree row's Header.
                TreeViewCheckableItem mitem = (TreeViewCheckableItem)((((System.Windows.Controls.CheckBox)sender).Parent as Grid).Parent);
                foreach (TreeViewItem item in Companies.Items)
                {
                    if (item.Header == mitem)
                    {
                        // While the flag is false, the unit Checked handler fired by each change
                        // returns at once, so the units are checked without checking the company
                        // again.
                        IsCompLoadig = false;
                        foreach (TreeViewItem child in item.Items)
                            ((TreeViewCheckableItem)child.Header).chSelect.IsChecked = check;
                        IsCompLoadig = true;
                        break;
                    }
                }
            }
        }
        void parentItem_Block_Click(object sender, RoutedEventArgs e)
        {
            SetUnits(sender, true);
        }
        void parentItem_Block_UnClick(object sender, RoutedEventArgs e)
        {
            SetUnits(sender, false);
        }
        /// <summary>
        /// Checking a unit also checks its company.
        /// </summary>
        void chkAdressPresentBlocks_Checked(object sender, RoutedEventArgs e)
        {
            if (IsCompLoadig)
            {
                foreach (TreeViewItem item in Companies.Items)
                {
                    // Both Tags hold the company id as a boxed int, so the ids are compared
                    // through their text. The unit checkbox's Tag was set in Group_box.
                    if (((TreeViewCheckableItem)item.Header).Tag.ToString() == ((System.Windows.Controls.CheckBox)sender).Tag.ToString())
                    {
                        // Clearing the flag keeps SetUnits from running when the company becomes
                        // checked, so only this unit is checked and its siblings stay as they
                        // were.
                        IsCompLoadig = false;
                        ((TreeViewCheckableItem)item.Header).chSelect.IsChecked = true;
                        IsCompLoadig = true;
                        break;
                    }
                }
            }
        }
        private void ChMonthly_Checked(object sender, RoutedEventArgs e)
        {
            // Runs during InitializeComponent, before the list groups exist.
            if (BudgetGroup != null && AmalkardGroup != null)
            {
                BudgetGroup.IsEnabled = true;
                AmalkardGroup.IsEnabled = true;
            }
        }
        /// <summary>
        /// The measure lists apply only to the monthly request.
        /// </summary>
        private void ChMonthly_Unchecked(object sender, RoutedEventArgs e)
        {
            // No null check is needed here, because the list groups exist by the time the radio
            // button can be unchecked.
            BudgetGroup.IsEnabled = false;
            AmalkardGroup.IsEnabled = false;
        }
    }
}
