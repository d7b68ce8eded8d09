/*
 * Builds a budget report request from a settings panel: a company and unit tree, a fixed four-item
 * list, a delivery-type tree with packet-type children, a budget type, and either a month range or
 * a day range. On load the lists are filled from the service client. Checkbox handlers keep
 * parents and children in step, and the shared check flag stops the changes one handler makes from
 * starting another cascade. AcceptBtn_Click turns every selection into codes and calls the monthly
 * or the date-range report service. It copies the nested string arrays it gets back into lists and
 * hands them, with per-group counts and a caption, to a layout builder. It then opens a
 * spreadsheet viewer on a file under the startup folder and hides the hosting window, which
 * ex_FormClosed shows again when the viewer closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using UtilityBase;
using CustomeControler;
using ExcelExport;
using ExcelSheetExport;
using Application = System.Windows.Forms.Application;
using MessageBox =CustomeControler.MessageBox;
using UserControl = System.Windows.Controls.UserControl;
using CheckBox = System.Windows.Controls.CheckBox;
namespace FormUtility
{
    /// <summary>
    /// Interaction logic for BudgetReportSetting.xaml
    /// </summary>
    public partial class BudgetReportSetting : UserControl
    {

        /// <summary>
        /// Calendar helper. It supplies the year and month defaults, the month names used in the
        /// combos and captions, and the conversion of the custom range's picked days to DateTime
        /// and back.
        /// </summary>
        private Utility ut;
        /// <summary>
        /// Supplies UserId for the service calls, and the per-access company and unit maps that
        /// decide which company and unit nodes FillCompanyTreeView creates.
        /// </summary>
        private LorrivioWcfManager Wcf;
        /// <summary>
        /// Service client for every list loaded here and for both report calls. Most calls are
        /// wrapped so that a failure shows its message in a box; GetCompaniesAndUnits in
        /// FillCompanyTreeView is not wrapped.
        /// </summary>
        private LorrivioServiceClient Client;
        /// <summary>
        /// Re-entrancy flag, true except while a handler is itself changing other checkboxes. Every
        /// checkbox handler except UnitCheckG_click tests it first, so the changes made during a
        /// cascade do not start the opposite cascade.
        /// </summary>
        private bool check;
        /// <summary>
        /// Only stores the shared manager and client; the lists are not filled until the Loaded
        /// handler runs.
        /// </summary>
        public BudgetReportSetting(LorrivioWcfManager WcfManager,LorrivioServiceClient Client)
        {
            InitializeComponent();
            ut= new Utility();
            Wcf = WcfManager;
            this.Client = Client;
            // Starts true so that the first user click can cascade.
            check = true;
        }
       



        #region button




        /// <summary>
        /// Reads the selections in a fixed order before it branches: companies and units, the
        /// four-item list, the budget type (the method stops if none is selected), then the
        /// delivery tree. If neither ChMonthly nor ChCustom is checked, the selections are gathered
        /// and nothing else happens.
        /// </summary>
        private void AcceptBtn_Click(object sender, RoutedEventArgs e)
        {
            
                // Holds (label, count of checked children) pairs for the layout builder. It is
                // filled only after History has been built.
                List<KeyValuePair<string, int>> SumList = new List<KeyValuePair<string, int>>();
                // Maps a company id to its chosen unit ids. An empty array means the company was
                // checked with none of its units; for example, company 7 with units 11 and 12
                // checked gives 7 → [11, 12].
                Dictionary<int, int[]> CompanysCode = new Dictionary<int, int[]>();
                // Company labels joined with " - ", used only in the caption.
                string CompanysName = "";
                // The customer node added last in FillCompanyTreeView has tag -20 and no children.
                // If it is checked, it yields -20 with an empty array.
                foreach (TreeViewItem OneCompany in Companies.Items)
                {
                    TreeViewCheckableItem itm = ((TreeViewCheckableItem)OneCompany.Header);
                    if (itm.chSelect.IsChecked == true)
                    {
                        // The company is recorded before its units are read, so it is present even
                        // when none of its units is checked. Dictionary.Add throws if two checked
                        // companies share a tag.
                        CompanysCode.Add(int.Parse(itm.Tag.ToString()), new int[0]);
                        if (CompanysName == "") CompanysName = itm.TextLabel.Content.ToString();
                        else CompanysName = CompanysName + " - " + itm.TextLabel.Content.ToString();
                        List<int> Units = new List<int>();
                        foreach (TreeViewItem Unit in OneCompany.Items)
                        {
                            TreeViewCheckableItem u = ((TreeViewCheckableItem)Unit.Header);
                            if (u.chSelect.IsChecked == true)
                            {
                                Units.Add(int.Parse(u.Tag.ToString()));
                            }
                        }
                        // The empty array is replaced only when at least one unit is checked.
                        if (Units.Count > 0) CompanysCode[int.Parse(itm.Tag.ToString())] = Units.ToArray();
                    }
                }
                // Collects the keys 1 to 4 of the checked fixed items. They are read from the
                // ListBoxItem's Tag, which FillMavaredList sets to the same key as the inner
                // item's Tag.
                List<int> MavaradCodes = new List<int>();
                foreach (ListBoxItem Itm in MavaredList.Items)
                {
                    TreeViewCheckableItem u = ((TreeViewCheckableItem)Itm.Content);
                    if (u.chSelect.IsChecked == true) MavaradCodes.Add(int.Parse(Itm.Tag.ToString()));
                }
                // With no budget types loaded nothing is selected, and no report can be asked for.
                if (BudgetBox.cmb.SelectedItem == null)
                {
                    MessageBox me = new MessageBox("نوع بودجه انتخاب نشده است");
                    me.Show();
                    return;
                }
                // The Tag holds the budget type key that BudgetReportSetting_OnLoaded stored.
                int Btype = int.Parse(((ComboBoxItem)BudgetBox.cmb.SelectedItem).Tag.ToString());
                // Maps a delivery-type id to the ids of its checked packet-type children. A
                // checked parent with no checked children still gets an empty list.
                Dictionary<int, List<int>> History = new Dictionary<int, List<int>>();
                // Set when the customer parent (tag -10) is checked. It is sent to the service as
                // a flag and raises CountTitr by one, and it never becomes a History entry.
                bool costumer = false;
                foreach (TreeViewItem OneMainCat in SayerList.Items)
                {
                    TreeViewCheckableItem u = ((TreeViewCheckableItem)OneMainCat.Header);
                    if (u.chSelect.IsChecked == true)
                    {
                        // The Tag is an int set in FillMavaredList, so it is compared through its
                        // string form "-10".
                        if (u.Tag.ToString() == "-10") costumer = true;
                        else
                        {
                            // The TreeViewItem's Tag and its header's Tag hold the same id, which
                            // is why the header's Tag can be used to index History below.
                            if (!History.ContainsKey(int.Parse(OneMainCat.Tag.ToString())))
                                History.Add(int.Parse(OneMainCat.Tag.ToString()), new List<int>());
                            foreach (TreeViewItem SayerItem in OneMainCat.Items)
                            {
                                TreeViewCheckableItem h = ((TreeViewCheckableItem)SayerItem.Header);
                                if (h.chSelect.IsChecked == true)
                                {
                                    // The child with tag -10 is the customer entry that
                                    // FillMavaredList adds under every parent; when checked, it is
                                    // recorded here like any packet type.
                                    if (!History[int.Parse(u.Tag.ToString())].Contains(int.Parse(h.Tag.ToString())))
                                        History[int.Parse(u.Tag.ToString())].Add(int.Parse(h.Tag.ToString()));
                                }
                            }
                        }
                    }
                }

                // A second pass over the same tree, so SumList follows the order in which the
                // parents appear.
                foreach (TreeViewItem OneMainCat in SayerList.Items)
                {
                    TreeViewCheckableItem u = ((TreeViewCheckableItem)OneMainCat.Header);
                    if (u.chSelect.IsChecked == true)
                    {
                        // The customer node (-10) gets no entry in SumList; CountTitr counts it.
                        // Each other checked parent adds its label with the count of its checked
                        // children, for example 3 checked packet types gives ("label", 3).
                        if (u.Tag.ToString() != "-10")
                        {
                            int Count = 0;
                            foreach (TreeViewItem SayerItem in OneMainCat.Items)
                            {
                                TreeViewCheckableItem h = ((TreeViewCheckableItem)SayerItem.Header);
                                if (h.chSelect.IsChecked == true)
                                {
                                    Count++;
                                }
                            }
                            KeyValuePair<string, int> kvp = new KeyValuePair<string, int>(u.TextLabel.Content.ToString(),
                                                                                           Count);
                            SumList.Add(kvp);
                        }
                    }
                }

                // The service takes arrays, so each list is copied into an array under the same
                // key.
                Dictionary<int, int[]> History2 = new Dictionary<int, int[]>();
                foreach (int i in History.Keys)
                {
                    if (!History2.ContainsKey(i))
                        History2.Add(i, History[i].ToArray());
                }
                ComboBoxItem BType = (ComboBoxItem)BudgetBox.cmb.SelectedItem;
                string BudgetType = BType.Content.ToString();
                // The base caption; each branch appends its period to it.
                string CaptionTitle = "گزارش بودجه " + BudgetType + " برای شرکت های " + CompanysName;
                List<string> Days = new List<string>();
                // Month names are indexed from 0, so month number n is found at index n - 1.
                List<string> Month = ut.ShamsiGetMonthName();
                if (ChMonthly.IsChecked == true)
                {
                    // The Tag holds the year that LoadStartStopTimes stored for this item.
                    int Year = int.Parse(((ComboBoxItem)StartYearBox.cmb.SelectedItem).Tag.ToString());
                    // Month numbers are the combo indices plus one; selecting the third name gives
                    // 3. The 0-based Tags on these items are not read.
                    int StartMonth = StartMonthBox.cmb.SelectedIndex + 1;
                    int EndMonth = EndMonthBox.cmb.SelectedIndex + 1;
                    // For example, start 7 and end 3 shows a message only. Everything else sits in
                    // the else branch, so no request is made.
                    if (EndMonth < StartMonth)
                    {
                        MessageBox me =
                            new MessageBox("بازه های تاریخ بدرستی انتخاب نشده اند");

                        me.Show();
                    }
                    else
                    {
                        bool showmonth = false;
                        bool showweek = false;
                        List<string> Months = ut.ShamsiGetMonthName();
                        // With months 3 and 5, the caption uses the names at indices 2 and 4 and
                        // then the year. Equal months produce a single-month caption instead.
                        if (StartMonth == EndMonth)
                            CaptionTitle = CaptionTitle + " ماه " +
                                           Month[StartMonth - 1] + " سال " + Year;
                        else
                            CaptionTitle = CaptionTitle + " از ماه " +
                                           Month[StartMonth - 1] + " تا  " + Month[EndMonth - 1] +
                                           " سال " + Year;

                        // showweek can only be true when showmonth is; MonthlyShow_Unchecked also
                        // clears and disables the weekly box.
                        if (MonthlyShow.IsChecked == true)
                        {
                            showmonth = true;
                            if (WeeklylyShow.IsChecked == true) showweek = true;
                        }
                        Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string[]>>>>>
                            MyBudgets = new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string[]>>>>>
                                                       ();
                        // A service failure shows its message and ends the click, before anything
                        // is hidden or opened.
                        try
                        {
                            MyBudgets = Client.Report_Budget_Month(Wcf.UserId, CompanysCode, Btype, Year, StartMonth, EndMonth,
                                                                  MavaradCodes.ToArray(), History2, costumer,showmonth,showweek);
                        }
                        catch (Exception ie)
                        {
                            Exception Ex = ie;

                            MessageBox me =
                            new MessageBox(Ex.Message.ToString());

                            me.Show();
                            return;
                        } 
                        // Has the same five levels and the same keys as MyBudgets, with each
                        // innermost string array copied into a List<string>.
                        Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>>>
                            res = new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>>>
                                                       ();
                        // Adding into the fresh dictionaries cannot collide, because each level's
                        // keys are taken from a dictionary's own key set.
                        foreach (string Code in MyBudgets.Keys)
                        {
                            string CompanyName = Code;
                            res.Add(CompanyName, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>>());
                            foreach (string UnitName in MyBudgets[CompanyName].Keys)
                            {
                                string MonthBudgetTitle = UnitName;
                                res[CompanyName].Add(MonthBudgetTitle, new Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>());
                                foreach (string BudgetMonth in MyBudgets[CompanyName][MonthBudgetTitle].Keys)
                                {
                                    string WeekBudgetTitle = BudgetMonth;
                                    res[CompanyName][MonthBudgetTitle].Add(WeekBudgetTitle, new Dictionary<string, Dictionary<string, List<string>>>());
                                    foreach (
                                        string MyCategoryTitle in
                                            MyBudgets[CompanyName][MonthBudgetTitle][WeekBudgetTitle].Keys)
                                    {
                                        string CategoryTitle = MyCategoryTitle;
                                        res[CompanyName][MonthBudgetTitle][WeekBudgetTitle].Add(CategoryTitle, new Dictionary<string, List<string>>());
                                        foreach (
                                            string MyBudgetTitle1 in
                                                MyBudgets[CompanyName][MonthBudgetTitle][WeekBudgetTitle][CategoryTitle].Keys)
                                        {
                                            // An empty list is added first and then replaced by
                                            // the copy of the service's array.
                                            res[CompanyName][MonthBudgetTitle][WeekBudgetTitle][CategoryTitle].Add(MyBudgetTitle1,
                                                                                                                   new List<string>());
                                            res[CompanyName][MonthBudgetTitle][WeekBudgetTitle][CategoryTitle][MyBudgetTitle1] =
                                                MyBudgets[CompanyName][MonthBudgetTitle][WeekBudgetTitle][CategoryTitle][
                                                    MyBudgetTitle1].ToList();
                                        }
                                    }
                                }
                            }
                        }

                        try
                        {
                            // The monthly layout starts from 6, one more than the date-range
                            // branch, and adds one when the customer parent is checked; monthly
                            // with customer gives 7.
                            int CountTitr = 6;
                            if (costumer) CountTitr++;
                            // The builder receives the copied data, the per-parent child counts,
                            // the column count and the caption.
                            HeaderLayoutBuilder exm =
                                new HeaderLayoutBuilder(res, SumList, CountTitr, CaptionTitle);
                            // The viewer opens the fixed file files\DataBackup.xls under
                            // Application.StartupPath.
                            ExellView ex = new ExellView(Application.StartupPath + "\\files\\DataBackup.xls");
                            // The close handler is attached before the host is hidden, so closing
                            // the viewer brings the window back. The cast chain on the next line
                            // climbs seven parents to the hosting Window; if the tree above this
                            // control is laid out differently, a cast throws and the catch below
                            // shows the message.
                            ex.FormClosed += ex_FormClosed;
                            ((Window)((Grid)((ScrollViewer)((Grid)((ReportSetting)((Grid)((Grid)Parent).Parent).Parent).Parent).Parent).Parent).Parent).Hide();
                            ex.Show();
                        }
                        catch (Exception ia)
                        {
                            // Reached on errors from the builder, the viewer or the parent casts.
                            Exception Ex = ia;

                            MessageBox me =
                                new MessageBox(Ex.Message.ToString());
                            me.Show();
                            return;
                        }
                    }
                }
                else if (ChCustom.IsChecked == true)
                {
                    // The picked days are Shamsi values, converted to DateTime so they can be
                    // compared and sent to the service.
                    DateTime StartDay = ut.ShamsiToMiladi(CustomCalender1.SelectedDay);
                    DateTime EndDay = ut.ShamsiToMiladi(CustomCalender2.SelectedDay);
                    // For an end day before the start day, only a message is shown and nothing is
                    // requested.
                    if (EndDay < StartDay)
                    {
                        MessageBox me =
                            new MessageBox(
                                "تاریخ ابتدائی بزرگتر از تاریخ پایانی است لطفا تاریخ را مجددا انتخاب فرمائید");

                        me.Show();
                    }
                    else
                    {
                        // Has one level fewer than the monthly result.
                        Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string[]>>>>
                            MyBudgets = new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string[]>>>>(
                                        );
                        try
                        {
                            // Equal days give a single-date caption; otherwise the caption shows
                            // the from and to dates, each converted back to Shamsi.
                            if (StartDay != EndDay)
                                CaptionTitle = CaptionTitle + " از تاریخ " +
                                               ut.MiladiToShamsi(StartDay) + " تا " + ut.MiladiToShamsi(EndDay);
                            else CaptionTitle = CaptionTitle + " در تاریخ " + ut.MiladiToShamsi(StartDay);
                            // One day is added after the caption is built, so the caption shows
                            // the chosen end day while the service receives the day after it.
                            EndDay = EndDay + TimeSpan.FromDays(1);
                            MyBudgets = Client.Report_Budget_TimeLine(Wcf.UserId, CompanysCode, Btype, StartDay, EndDay, MavaradCodes.ToArray(),
                                                                 History2, costumer);
                        }
                        catch (Exception ie)
                        {
                            Exception Ex = ie;

                            MessageBox me =
                            new MessageBox(Ex.Message.ToString());

                            me.Show();
                            return;
                        } 
                        // The innermost string arrays are copied into lists, and all keys are kept
                        // as they are.
                        Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>> res =
                            new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>>(
                                );
                        foreach (string Code in MyBudgets.Keys)
                        {
                            string CompanyName = Code;
                            res.Add(CompanyName, new Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>());
                            foreach (string UnitName in MyBudgets[CompanyName].Keys)
                            {
                                string MonthBudgetTitle = UnitName;
                                res[CompanyName].Add(MonthBudgetTitle, new Dictionary<string, Dictionary<string, List<string>>>());
                                foreach (string MyCategoryTitle in MyBudgets[CompanyName][MonthBudgetTitle].Keys)
                                {
                                    string CategoryTitle = MyCategoryTitle;
                                    res[CompanyName][MonthBudgetTitle].Add(CategoryTitle, new Dictionary<string, List<string>>());
                                    foreach (
                                        string MyBudgetTitle in MyBudgets[CompanyName][MonthBudgetTitle][CategoryTitle].Keys)
                                        res[CompanyName][MonthBudgetTitle][CategoryTitle].Add(MyBudgetTitle,
                                                                                              MyBudgets[CompanyName][
                                                                                                  MonthBudgetTitle][
                                                                                                  CategoryTitle][MyBudgetTitle].ToList());
                                }
                            }
                        }
                        try
                        {
                            // Starts from 5, or 6 with the customer parent checked.
                            int CountTitr = 5;
                            if (costumer) CountTitr++;

                            // The date-range branch uses ExcelLayoutBuilder, while the monthly
                            // branch uses HeaderLayoutBuilder; both take the same four arguments.
                            ExcelLayoutBuilder exm =
                                new ExcelLayoutBuilder(res, SumList, CountTitr, CaptionTitle);
                            ExellView ex = new ExellView(Application.StartupPath + "\\files\\DataBackup.xls");
                            ex.FormClosed += ex_FormClosed;
                            ((Window)((Grid)((ScrollViewer)((Grid)((ReportSetting)((Grid)((Grid)Parent).Parent).Parent).Parent).Parent).Parent).Parent).Hide();
                            ex.Show();
                        }
                        catch (Exception ia)
                        {
                            // This is the last statement of the branch, so the method ends here
                            // without an explicit return.
                            Exception Ex = ia;

                            MessageBox me =
                                new MessageBox(Ex.Message.ToString());
                            me.Show();
                        }
                    }
                }
            
        }
        #endregion



        /// <summary>
        /// Shows the Window that AcceptBtn_Click hid, reached through the same seven-parent cast
        /// chain. This call is not inside a try, so a failed cast here is not caught.
        /// </summary>
        void ex_FormClosed(object sender, FormClosedEventArgs e)
        {
            ((Window)((Grid)((ScrollViewer)((Grid)((ReportSetting)((Grid)((Grid)Parent).Parent).Parent).Parent).Parent).Parent).Parent).Show();
        }

        #region Initializes

        /// <summary>
        /// Fills the year combo with 1380 to 1429 (50 items, each Tag set to the year) and two
        /// month combos with 0-based Tags. The start month defaults to the current month and the
        /// end month to the twelfth entry.
        /// </summary>
        private void LoadStartStopTimes()
        {
            // The year is found by converting now to Shamsi and then extracting it; the month is
            // read by ShamsiGetMonth directly from DateTime.Now.
            int Year = ut.ShamsiGetYear(ut.MiladiToShamsi(DateTime.Now));
            int Month = ut.ShamsiGetMonth(DateTime.Now);
            StartYearBox.lbl.Content = "سال مورد نظر :";
            StartYearBox.Width = 180;
            for (int i = 1380; i < 1430; i++)
            {
                ComboBoxItem cm = new ComboBoxItem();
                cm.Content = "" + i;
                cm.Tag = i + "";
                StartYearBox.cmb.Items.Add(cm);
            }
            // The index is the year minus the first year, so 1402 selects index 22.
            StartYearBox.cmb.SelectedIndex = Year - 1380;

            List<string> Month1 = ut.ShamsiGetMonthName();
            StartMonthBox.lbl.Content = "ماه شروع :";
            StartMonthBox.Width = 180;
            int ind = 0;
            foreach (string m in Month1)
            {
                string m1 = m;
                ComboBoxItem cm = new ComboBoxItem();
                cm.Content = m1;
                cm.Tag = ind;
                StartMonthBox.cmb.Items.Add(cm);
                ind++;
            }
            // A Month of 0 gives index -1, which leaves the combo with no selection.
            if (Month > -1) StartMonthBox.cmb.SelectedIndex = Month - 1;
            
            EndMonthBox.lbl.Content = "ماه پایان :";
            EndMonthBox.Width = 180;
            ind = 0;
            foreach (string m in Month1)
            {
                string m1 = m;
                ComboBoxItem cm = new ComboBoxItem();
                cm.Content = m1;
                cm.Tag = ind;
                EndMonthBox.cmb.Items.Add(cm);
                ind++;
            }
            // Index 11 is the twelfth name, so the default range runs from the current month to
            // that one.
            EndMonthBox.cmb.SelectedIndex = 11;
        }
        /// <summary>
        /// Fills the budget types first, selecting the first one when any exist. With none,
        /// AcceptBtn_Click says so and makes no report.
        /// </summary>
        private void BudgetReportSetting_OnLoaded(object sender, RoutedEventArgs e)
        {
            BudgetBox.lbl.Content = "نوع بودجه :";
            // If the service call fails, Budget_GetList returns an empty dictionary; the combo
            // then stays empty and AcceptBtn_Click stops at its budget type check.
            Dictionary<int, string> BudgetList = Budget_GetList();
            foreach (int BudgetKey in BudgetList.Keys)
            {
                ComboBoxItem cmb = new ComboBoxItem();
                cmb.Content = BudgetList[BudgetKey];
                cmb.Tag = BudgetKey;
                BudgetBox.cmb.Items.Add(cmb);
            }

            if (BudgetBox.cmb.Items.Count > 0) BudgetBox.cmb.SelectedIndex = 0;
            // The period combos are filled before the trees. The service call in
            // FillCompanyTreeView is not wrapped, so if it throws, FillMavaredList never runs.
            LoadStartStopTimes();
            FillCompanyTreeView();
            FillMavaredList();
        }
        /// <summary>
        /// Fills the four-item list and the delivery tree. Each of its three service calls is
        /// wrapped, and a failure shows the message and returns. A failure in the first call leaves
        /// both lists empty; a failure in the second or third leaves the delivery tree empty,
        /// because its entries are only added to the control at the end.
        /// </summary>
        private void FillMavaredList()
        {
            Dictionary<int, string> MavaredList1 = new Dictionary<int, string>();
            IdName[] MachineTypes = null;
            try
            {
                MachineTypes = Client.Setting_Department_GetMachineTypes();
            }
            catch (Exception i)
            {
                Exception Ex = i;

                MessageBox me =
                new MessageBox(Ex.Message.ToString());

                me.Show();
                return;
            }
            // These keys, 1 to 4, are the values AcceptBtn_Click sends as MavaradCodes.
            MavaredList1.Add(1, "واردی");
            MavaredList1.Add(2, "خروجی");
            MavaredList1.Add(3, "خسارت");
            MavaredList1.Add(4, "تیغ جوان");

            foreach (int MachineCode in MavaredList1.Keys)
            {
                TreeViewCheckableItem cmb = new TreeViewCheckableItem();
                cmb.TextLabel.Content = MavaredList1[MachineCode];
                cmb.TextLabel.FontSize = 16;
                // The same key is set on the inner item and on the ListBoxItem; AcceptBtn_Click
                // reads the ListBoxItem's Tag.
                cmb.Tag = MachineCode;
                ListBoxItem lst = new ListBoxItem();
                lst.Tag = MachineCode;
                lst.Content = cmb;
                MavaredList.Items.Add(lst);
            }

            // Parents are -1 first, then the service's delivery types, then -10 for customer.
            // Dictionary.Add throws here, outside any try, if a service id repeats or equals -1 or
            // -10.
            Dictionary<int, string> SayerList1 = new Dictionary<int, string>();
            SayerList1.Add(-1, "عینی");
            IdName[] SayerList2;
            try
            {
                SayerList2 = Client.Setting_Department_GetDeliveryTypes();
            }
            catch (Exception i)
            {
                MessageBox me = new MessageBox(i.Message);
                me.Show();
                return;
            }
            // A null result adds no delivery types and leaves only the two fixed parents.
            if (SayerList2 != null)
            {
                foreach (IdName MachineType in SayerList2)
                    SayerList1.Add(MachineType.Id, MachineType.Name);

            }
            SayerList1.Add(-10, "مشتری");
            // Children are the service's packet types plus a -10 customer entry, which is added
            // after them.
            Dictionary<int, string> HisotryList = new Dictionary<int, string>();
            IdName[] pt;
            try
            {
                pt = Client.Setting_Department_GetPacketTypeList();
            }
            catch (Exception i)
            {
                Exception Ex = i;

                MessageBox me =
                new MessageBox(Ex.Message.ToString());

                me.Show();
                return;
            } if (pt != null)
            {
                foreach (IdName MachineHistory in pt)
                    HisotryList.Add(MachineHistory.Id, MachineHistory.Name);

            }
            HisotryList.Add(-10, "مشتری");
            // Each parent puts its id on both the header and the TreeViewItem. Its Checked and
            // Unchecked handlers set or clear all of its children.
            foreach (int m in SayerList1.Keys)
            {
                int m1 = m;
                TreeViewCheckableItem cmb = new TreeViewCheckableItem();
                cmb.chSelect.Checked += SayerjCheckA_click;
                cmb.chSelect.Unchecked += SayerjCheckG_click;
                cmb.TextLabel.Content = SayerList1[m1];
                cmb.TextLabel.FontSize = 16;
                cmb.Tag = m1;
                TreeViewItem ItmOne = new TreeViewItem();
                ItmOne.Header = cmb;
                ItmOne.Tag = m1;
                SayerList.Items.Add(ItmOne);
            }
            // Each packet type gets its own new node under every parent except the customer one.
            // The customer parent therefore has no children, and the same child tag repeats under
            // every other parent.
            foreach (int m in HisotryList.Keys)
            {
                int m1 = m;
                foreach (TreeViewItem ItmOne in SayerList.Items)
                {
                    TreeViewCheckableItem it = ((TreeViewCheckableItem)ItmOne.Header);
                    // The customer parent is recognised by its label text, not by its tag.
                    if (it.TextLabel.Content.ToString() != "مشتری")
                    {
                        // Child TreeViewItems get no Tag; AcceptBtn_Click reads the id from the
                        // header.
                        TreeViewCheckableItem cmb = new TreeViewCheckableItem();
                        cmb.chSelect.Checked += HisotryCheckA_click;
                        cmb.chSelect.Unchecked += HisotryCheckG_click;
                        cmb.TextLabel.Content = HisotryList[m1];
                        cmb.TextLabel.FontSize = 16;
                        cmb.Tag = m1;
                        TreeViewItem ItmOneChild = new TreeViewItem();
                        ItmOneChild.Header = cmb;
                        ItmOne.Items.Add(ItmOneChild);
                    }
                }

            }

        }
        /// <summary>
        /// Reads entry 1 of the returned map. A missing key, or a failure of the unwrapped service
        /// call, throws out of this method. A company is shown only if it has at least one unit and
        /// its id is in the user's company map for AccessEnum.Budgets_Budgets; units are filtered
        /// through MyUnitsOfCompany.
        /// </summary>
        private void FillCompanyTreeView()
        {
            Dictionary<int, Dictionary<KeyValuePair<int, string>, KeyValuePair<int, string>[]>> Comps = Client.GetCompaniesAndUnits();
            if (Comps[1].Count > 0)
                foreach (KeyValuePair<int, string> OneCompany in Comps[1].Keys)
                {
                    if (Comps[1][OneCompany].Length > 0 && Wcf.MyCompanies[AccessEnum.Budgets_Budgets].ContainsKey(OneCompany.Key))
                    {
                        TreeViewItem ItmOne = new TreeViewItem();
                        TreeViewCheckableItem chil = new TreeViewCheckableItem();
                        chil.Tag = OneCompany.Key;
                        chil.TextLabel.Content = OneCompany.Value;
                        chil.chSelect.Checked += CompanyCheckA_click;
                        chil.chSelect.Unchecked += CompanyCheckG_click;
                        ItmOne.Header = chil;
                        Companies.Items.Add(ItmOne);
                        // This indexes MyUnitsOfCompany by the company id, so a company present in
                        // MyCompanies but missing there throws.
                        foreach (KeyValuePair<int, string> u in Comps[1][OneCompany])
                            if (Wcf.MyUnitsOfCompany[AccessEnum.Budgets_Budgets][OneCompany.Key].ContainsKey(u.Key))
                            {
                                TreeViewItem ItmTtwo = new TreeViewItem();
                                TreeViewCheckableItem chil2 = new TreeViewCheckableItem();
                                chil2.chSelect.Checked += UnitCheckA_click;
                                chil2.chSelect.Unchecked += UnitCheckG_click;
                                chil2.Tag = u.Key;
                                // The checkbox's Tag stores the company id, and UnitCheckA_click
                                // uses it to find the parent node.
                                chil2.chSelect.Tag = OneCompany.Key;
                                chil2.TextLabel.Content = u.Value;
                                ItmTtwo.Header = chil2;
                                // The first company node whose tag matches gets the unit, which is
                                // normally the node just added.
                                foreach (TreeViewItem cl in Companies.Items)
                                {
                                    if (((TreeViewCheckableItem)cl.Header).Tag.ToString() == OneCompany.Key.ToString())
                                    {
                                        cl.Items.Add(ItmTtwo);
                                        break;
                                    }
                                }
                            }
                    }
                }
            // Always appended with tag -20 and no check handlers, so checking it cascades nothing.
            TreeViewItem Customerchil = new TreeViewItem();
            TreeViewCheckableItem itmc = new TreeViewCheckableItem();
            itmc.Tag = -20;
            itmc.TextLabel.Content = "مشتری";
            Customerchil.Header = itmc;
            Companies.Items.Add(Customerchil);
        }

        /// <summary>
        /// Returns budget type id → name. On a service failure it shows the message and returns an
        /// empty dictionary. Duplicate ids from the service make dic.Add throw.
        /// </summary>
        public Dictionary<int, string> Budget_GetList()
        {
            Dictionary<int, string> dic = new Dictionary<int, string>();
            KeyValuePair<int, string>[] BudgetTypes = new KeyValuePair<int, string>[0];
            try
            {
                BudgetTypes = Client.Setting_Budget_GetBudgetTypes(Wcf.UserId);
            }
            catch (Exception ie)
            {
                Exception Ex = ie;

                MessageBox me =
                new MessageBox(Ex.Message.ToString());

                me.Show();
                return new Dictionary<int, string>();
            }

            // An empty result returns an empty dictionary.
            if (BudgetTypes.Length > 0)
                foreach (KeyValuePair<int, string> KeyV in BudgetTypes)
                    dic.Add(KeyV.Key, KeyV.Value);
            return dic;
        }
        #endregion

       
        #region CheckBoxConrolMethods
        /// <summary>
        /// Unchecking a company clears every unit under it. The company node is found by comparing
        /// tags as strings, and the flag is off while the units change, as in the other cascades.
        /// </summary>
        private void CompanyCheckG_click(object sender, RoutedEventArgs e)
        {
                if (check)
                {
                    // The sender's TreeViewCheckableItem is reached as the CheckBox's parent
                    // Grid's parent, so the checkbox must stay directly inside that Grid.
                    TreeViewCheckableItem chbox = ((TreeViewCheckableItem)((Grid)((CheckBox)sender).Parent).Parent);
                    foreach (TreeViewItem item in Companies.Items)
                    {
                        if (((TreeViewCheckableItem)item.Header).Tag.ToString() == chbox.Tag.ToString())
                        {
                            check = false;

                            foreach (TreeViewItem item1 in item.Items)
                            {
                                ((TreeViewCheckableItem)item1.Header).chSelect.IsChecked = false;
                            }
                            check = true;
                            break;
                        }
                    }
                }
           
        }

        /// <summary>
        /// Runs when a company is checked and checks every unit under it, under the flag.
        /// </summary>
        private void CompanyCheckA_click(object sender, RoutedEventArgs e)
        {
                if (check)
                {
                    TreeViewCheckableItem chbox = ((TreeViewCheckableItem)((Grid)((CheckBox)sender).Parent).Parent);
                    foreach (TreeViewItem item in Companies.Items)
                    {
                        if (((TreeViewCheckableItem)item.Header).Tag.ToString() == chbox.Tag.ToString())
                        {
                            // With the flag off, each unit's UnitCheckA_click returns at its flag
                            // test instead of re-checking the company.
                            check = false;
                            foreach (TreeViewItem item1 in item.Items)
                            {
                                ((TreeViewCheckableItem)item1.Header).chSelect.IsChecked = true;
                            }
                            check = true;
                            break;
                        }
                    }
                }
           
        }
        private void UnitCheckG_click(object sender, RoutedEventArgs e)
        {
                TreeViewCheckableItem Unit = ((TreeViewCheckableItem)((Grid)((CheckBox)sender).Parent).Parent);

                TreeViewItem Company = new TreeViewItem();
                foreach (TreeViewItem Itm in Companies.Items)
                {
                    if (((TreeViewCheckableItem)Itm.Header).Tag.ToString() == Unit.chSelect.Tag.ToString())
                    {
                        Company = Itm;
                        break;
                    }
                }
        }

        /// <summary>
        /// Checking a unit checks its company. For example, with units 11 and 12 under company 7,
        /// checking 11 checks 7 and leaves 12 unchecked.
        /// </summary>
        private void UnitCheckA_click(object sender, RoutedEventArgs e)
        {
                if (check)
                {
                    TreeViewCheckableItem Unit = ((TreeViewCheckableItem)((Grid)((CheckBox)sender).Parent).Parent);

                    TreeViewItem Company = new TreeViewItem();
                    foreach (TreeViewItem Itm in Companies.Items)
                    {
                        // The company's header tag is compared with the company id stored on the
                        // unit's checkbox.
                        if (((TreeViewCheckableItem)Itm.Header).Tag.ToString() == Unit.chSelect.Tag.ToString())
                        {
                            Company = Itm;
                            break;
                        }
                    }
                    // With the flag off, CompanyCheckA_click does not go on to check every sibling
                    // unit.
                    check = false;
                    ((TreeViewCheckableItem)Company.Header).chSelect.IsChecked = true;
                    check = true;



                }
        }
        private void ChMonthly_Checked(object sender, RoutedEventArgs e)
        {


        }

        private void ChMonthly_Unchecked(object sender, RoutedEventArgs e)
        {


        }
        /// <summary>
        /// Unchecking a delivery parent clears all of its packet children. The flag is off so that
        /// each child's HisotryCheckG_click does not scan the tree and unchecking the parent again.
        /// The customer parent has no children, so nothing changes for it.
        /// </summary>
        private void SayerjCheckG_click(object sender, RoutedEventArgs e)
        {
            if (check)
            {
                TreeViewCheckableItem Sayer = ((TreeViewCheckableItem)((Grid)((CheckBox)sender).Parent).Parent);

                foreach (TreeViewItem Itm in SayerList.Items)
                {
                    if (((TreeViewCheckableItem)Itm.Header).Tag.ToString() == Sayer.Tag.ToString())
                    {
                        check = false;
                        foreach (TreeViewItem HiosotryItem in Itm.Items)
                        {
                            ((TreeViewCheckableItem)HiosotryItem.Header).chSelect.IsChecked = false;
                        }
                        check = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Checking a delivery parent checks all of its packet children. With the flag off,
        /// HisotryCheckA_click does nothing for each of them.
        /// </summary>
        private void SayerjCheckA_click(object sender, RoutedEventArgs e)
        {
                if (check)
                {
                    TreeViewCheckableItem Sayer = ((TreeViewCheckableItem)((Grid)((CheckBox)sender).Parent).Parent);
                    foreach (TreeViewItem Itm in SayerList.Items)
                    {
                        if (((TreeViewCheckableItem)Itm.Header).Tag.ToString() == Sayer.Tag.ToString())
                        {
                            check = false;

                            foreach (TreeViewItem HiosotryItem in Itm.Items)
                            {
                                ((TreeViewCheckableItem)HiosotryItem.Header).chSelect.IsChecked = true;
                            }
                            check = true;
                            break;
                        }
                    }
                }
        }
        /// <summary>
        /// Runs when a packet-type child is unchecked. If no sibling under the same parent stays
        /// checked, the parent is unchecked too, with the flag off so its handler does not clear
        /// the children again. The match is by reference, because every packet type sits under
        /// every parent with the same tag.
        /// </summary>
        private void HisotryCheckG_click(object sender, RoutedEventArgs e)
        {
                if (check)
                {
                    // Set once the sender is found, so the outer loop stops as well.
                    bool checking = false;
                    TreeViewCheckableItem His = ((TreeViewCheckableItem)((Grid)((CheckBox)sender).Parent).Parent);
                    foreach (TreeViewItem Itm in SayerList.Items)
                    {
                        foreach (TreeViewItem Itm1 in Itm.Items)
                        {
                            if (Itm1.Header == His)
                            {
                                check = false;
                                bool upd = false;
                                // The sender already reads as unchecked, so upd becomes true only
                                // if a sibling is still checked.
                                foreach (TreeViewItem ul in Itm.Items)
                                {
                                    if (((TreeViewCheckableItem)ul.Header).chSelect.IsChecked == true)
                                        upd = true;
                                }
                                if (!upd) ((TreeViewCheckableItem)Itm.Header).chSelect.IsChecked = false;

                                check = true;
                                checking = true;
                                break;
                            }
                        }
                        if (checking)
                        {
                            break;
                        }
                    }
                }
        }

        /// <summary>
        /// Runs when a packet-type child is checked and checks its parent. The flag is off during
        /// this, so the parent's handler does not check every sibling. The match is by reference,
        /// as in HisotryCheckG_click.
        /// </summary>
        private void HisotryCheckA_click(object sender, RoutedEventArgs e)
        {
                if (check)
                {
                    bool checking = false;
                    TreeViewCheckableItem His = ((TreeViewCheckableItem)((Grid)((CheckBox)sender).Parent).Parent);
                    foreach (TreeViewItem Itm in SayerList.Items)
                    {
                        foreach (TreeViewItem Itm1 in Itm.Items)
                        {
                            if (Itm1.Header == His)
                            {
                                // Checking the parent here would otherwise run SayerjCheckA_click
                                // and check every sibling.
                                check = false;

                                ((TreeViewCheckableItem)Itm.Header).chSelect.IsChecked = true;

                                check = true;
                                checking = true;
                                break;
                            }
                        }
                        if (checking)
                        {
                            break;
                        }
                    }
                }
        }
        


        #endregion

        /// <summary>
        /// The weekly box is enabled only while monthly display is on.
        /// </summary>
        private void MonthlyShow_Checked(object sender, RoutedEventArgs e)
        {
            WeeklylyShow.IsEnabled = true;
        }

        /// <summary>
        /// Clearing and disabling the weekly box keeps it from staying set without the monthly box,
        /// matching AcceptBtn_Click, which reads weekly only when monthly is checked.
        /// </summary>
        private void MonthlyShow_Unchecked(object sender, RoutedEventArgs e)
        {
            WeeklylyShow.IsChecked = false;
            WeeklylyShow.IsEnabled = false;
        }

        

       
    }
}
