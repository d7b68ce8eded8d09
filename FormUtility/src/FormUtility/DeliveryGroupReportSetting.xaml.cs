/*
 * Builds a group delivery report from a settings panel. On load it fills a budget-type combo, year
 * and month combos, a company and unit tree, two two-level trees of the delivery and packet types
 * returned by the service, and three feature lists. AcceptBtn_Click reads every checked box into
 * nested id dictionaries, checks the chosen period, calls one of three report methods (monthly,
 * yearly or custom date range) and opens the result in a spreadsheet view. The Checked and
 * Unchecked handlers keep roots and children of each tree in step and share the IsCompLoadig flag,
 * so boxes they change in code do not set the same handlers off again. Ids travel in the Tag
 * properties of the checkable items and are parsed back to int when the report is requested.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using UtilityBase;
using CustomeControler;
using GridReport;
using MessageBox = CustomeControler.MessageBox;

namespace FormUtility
{
    /// <summary>
    /// Interaction logic for DeliveryGroupReportSetting.xaml
    /// </summary>
    public partial class DeliveryGroupReportSetting : UserControl
    {
        /// <summary>
        /// Shared helper for calendar conversion and month names, used by init and AcceptBtn_Click.
        /// </summary>
        Utility Utility = new Utility();
        /// <summary>
        /// Supplies UserId for the service calls and the per-access company and unit maps that
        /// Group_box filters by.
        /// </summary>
        LorrivioWcfManager WcfManager;
        /// <summary>
        /// Service proxy used for the lists filled on load and for the report requests.
        /// </summary>
        LorrivioServiceClient Client;
        /// <summary>
        /// Guard shared by all tree handlers, which act only while it is true. A handler sets it to
        /// false while it changes other checkboxes in code, so the Checked and Unchecked events
        /// those changes raise are ignored, then sets it back to true. For example, checking a
        /// company checks its units without each unit's handler then re-checking the company.
        /// </summary>
        bool IsCompLoadig = true;
        /// <summary>
        /// Only stores the two arguments; nothing is fetched here, so the lists are filled only
        /// when the Loaded handler runs.
        /// </summary>
        public DeliveryGroupReportSetting(UtilityBase.LorrivioWcfManager WcfManager, LorrivioServiceClient Client)
        {
            InitializeComponent();
            this.WcfManager = WcfManager;
            this.Client = Client;
        }
        private void AcceptBtn_Click(object sender, RoutedEventArgs e)
        {

            // The title grows step by step below with the mode suffix, the product part, the
            // companies, the budget type and the period, and is finally passed to
            // ReportGridBuilder.
            string title = LanguageDic.parseString("333365056");//گزارش تولید گروهی
            // titrate Group bozorg
            string TitrateGroup = "";
            // Stays 0 unless the monthly branch sets it; passed to ReportGridBuilder together with
            // header.
            int FeachreCount = 0;
            // Maps each checked company id to the ids of its checked units. For example, company 7
            // checked with units 12 and 15 checked gives {7: [12, 15]}; company 7 checked with no
            // units checked gives {7: []}.
            Dictionary<int, int[]> Digroup = new Dictionary<int, int[]>();

            // Only the root level of Companies is walked here; units are read from each checked
            // root's own Items.
            foreach (TreeViewItem TitrateGroupVar in Companies.Items)
            {
                TreeViewCheckableItem CompanyClick = (TreeViewCheckableItem)TitrateGroupVar.Header;
                if (CompanyClick.chSelect.IsChecked.Value)
                {
                    // The entry is added before the units are read, so a checked company is sent
                    // even when none of its units are checked.
                    Digroup.Add(int.Parse(CompanyClick.Tag.ToString()), new int[] { });
                    // Company names are joined with a plus sign padded by two spaces on each side,
                    // e.g. A and B give "A  +  B".
                    if (TitrateGroup == "")
                    {
                        TitrateGroup = CompanyClick.TextLabel.Content.ToString();
                    }
                    else
                    {
                        TitrateGroup = TitrateGroup + " " + " + " + " " + CompanyClick.TextLabel.Content.ToString();
                    }


                    List<int> SmallGrop = new List<int>();
                    foreach (TreeViewItem PCompanyBox in TitrateGroupVar.Items)
                    {
                        TreeViewCheckableItem Companybox = (TreeViewCheckableItem)PCompanyBox.Header;
                        if (Companybox.chSelect.IsChecked.Value)
                        {
                            SmallGrop.Add(int.Parse(Companybox.Tag.ToString()));
                        }
                    }
                    // The empty array is replaced only when at least one unit was checked.
                    if (SmallGrop.Count > 0)
                        Digroup[int.Parse(CompanyClick.Tag.ToString())] = SmallGrop.ToArray();
                }
            }


            // Needs a selected budget type; with none, SelectedItem is null and reading Tag throws
            // before any request is made.
            int BudgetTypeId = int.Parse(((ComboBoxItem)BudgetBox.cmb.SelectedItem).Tag.ToString());



            // Category key 3 holds selections from ClinkerTreeView and key 4 holds those from
            // CementTreeView. Each maps a checked root id to the checked child ids beneath it. For
            // example, clinker root 2 checked with children 5 and -10 checked gives {3: {2: [5,
            // -10]}}.
            Dictionary<int, Dictionary<int, List<int>>> sendObject = new Dictionary<int, Dictionary<int, List<int>>>();


            foreach (TreeViewItem gNo in ClinkerTreeView.Items)
            {
                TreeViewCheckableItem item = (TreeViewCheckableItem)gNo.Header;
                if (item.chSelect.IsChecked.Value)
                {
                    // The category entry is created only when a root is checked, so key 3 exists
                    // only if at least one clinker root is checked; the title code below tests for
                    // that key.
                    if (!sendObject.ContainsKey(3)) sendObject.Add(3, new Dictionary<int, List<int>>());
                    if (!sendObject[3].ContainsKey(int.Parse(item.Tag.ToString()))) sendObject[3].Add(int.Parse(item.Tag.ToString()), new List<int>());
                    foreach (TreeViewItem sgNo in gNo.Items)
                    {
                        TreeViewCheckableItem item2 = (TreeViewCheckableItem)sgNo.Header;
                        if (item2.chSelect.IsChecked.Value)
                        {
                            // Contains keeps a child id from being added twice under the same
                            // root.
                            if (!sendObject[3][int.Parse(item.Tag.ToString())].Contains(int.Parse(item2.Tag.ToString()))) sendObject[3][int.Parse(item.Tag.ToString())].Add(int.Parse(item2.Tag.ToString()));
                        }

                    }
                }
            }
            // Same walk as for the clinker tree, with entries filed under category key 4.
            foreach (TreeViewItem gNo in CementTreeView.Items)
            {
                TreeViewCheckableItem item = (TreeViewCheckableItem)gNo.Header;
                if (item.chSelect.IsChecked.Value)
                {
                    if (!sendObject.ContainsKey(4)) sendObject.Add(4, new Dictionary<int, List<int>>());
                    if (!sendObject[4].ContainsKey(int.Parse(item.Tag.ToString()))) sendObject[4].Add(int.Parse(item.Tag.ToString()), new List<int>());
                    foreach (TreeViewItem sgNo in gNo.Items)
                    {
                        TreeViewCheckableItem item2 = (TreeViewCheckableItem)sgNo.Header;
                        if (item2.chSelect.IsChecked.Value)
                        {
                            if (!sendObject[4][int.Parse(item.Tag.ToString())].Contains(int.Parse(item2.Tag.ToString()))) sendObject[4][int.Parse(item.Tag.ToString())].Add(int.Parse(item2.Tag.ToString()));
                        }

                    }
                }
            }


            // Copies sendObject into the array form passed to the report methods, keeping every
            // category and root key.
            Dictionary<int, Dictionary<int, int[]>> Titrategroup = new Dictionary<int, Dictionary<int, int[]>>();
            foreach (int PartId in sendObject.Keys)
            {
                int CatNo = PartId;
                if (!Titrategroup.ContainsKey(CatNo)) Titrategroup.Add(CatNo, new Dictionary<int, int[]>());
                foreach (int gNo in sendObject[CatNo].Keys)
                {
                    if (!(Titrategroup[CatNo].ContainsKey(gNo))) Titrategroup[CatNo].Add(gNo, sendObject[CatNo][gNo].ToArray());
                }
            }



            // Filled by whichever report call runs, as five string-keyed levels ending in string
            // arrays. If none of the three mode boxes is checked, it stays empty and is still
            // passed on to the grid builder.
            Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string[]>>>>> result = new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string[]>>>>>();

            // Column headings for the grid. Only the monthly branch fills it, so the yearly and
            // custom modes pass an empty list.
            List<string> header = new List<string>();

            // Month names indexed from 0, read below as months[month - 1].
            List<string> months = Utility.ShamsiGetMonthName();
            // The mode boxes are tested in the order monthly, yearly, custom, and only the first
            // checked one runs.
            if (ChMonthly.IsChecked.Value)
            {
                title += LanguageDic.parseString("666564368");//(بر پايه102)
                string Additional = "";
                // The product part of the title depends on which category keys exist: the clinker
                // text alone, the cement text alone, or both joined with a plus sign.
                if (Titrategroup.ContainsKey(3)) Additional = LanguageDic.parseString("999219676");//كلينكر 
                if (Titrategroup.ContainsKey(4))
                {
                    if (Additional == "")
                        Additional = LanguageDic.parseString("999219677"); //سيمان پاكتي 
                    else
                        Additional += " " + " " + "+"+ LanguageDic.parseString("999219677");//سيمان پاكتي 
                }
                title += Additional;
                title = title + " " + " " + LanguageDic.parseString("333367348")+":" + TitrateGroup;//شركت 
                title = title + " " + " " + LanguageDic.parseString("999219678") + ":" + ((ComboBoxItem)BudgetBox.cmb.SelectedItem).Content.ToString(); //نوع بودجه


                // Years come from the combo Tag, which init sets to the year text. Months come
                // from SelectedIndex plus one, so the first month is 1 and the last is 12.
                int StartYear = int.Parse(((ComboBoxItem)StartYearBox.cmb.SelectedItem).Tag.ToString());
                int StartMonth = StartMonthBox.cmb.SelectedIndex + 1;
                int EndMonth = EndMonthBox.cmb.SelectedIndex + 1;
                int CompareYear = int.Parse(((ComboBoxItem)CompareYearBox.cmb.SelectedItem).Tag.ToString());

                // Rejects a compare year later than the start year, or an end month before the
                // start month. For example, start 1402 compared with 1401 over months 3 to 6
                // passes, while months 6 to 3 shows the message and stops.
                if (StartYear < CompareYear || EndMonth < StartMonth)
                {
                    MessageBox GetMsg = new MessageBox(LanguageDic.parseString("333368084"));//تاريخ شروع بزرگتر از تاريخ پايان و سال مبدا بزرگتر از سال مقايسه مي باشد
                    GetMsg.Show();
                    return;
                }

                // addTotalCol follows MonthlyShow. When it is set, one heading per month from
                // StartMonth to EndMonth is added. One closing heading is added in both cases, so
                // months 3 to 5 give four headings and an unchecked MonthlyShow gives one.
                bool addTotalCol = false;
                if (MonthlyShow.IsChecked.Value) addTotalCol = true;
                if (addTotalCol)
                    for (int i = StartMonth; i <= EndMonth; i++)
                    {
                        header.Add(months[i - 1]);
                    }
                header.Add(LanguageDic.parseString("333368089"));//جمع 

                // Feature ids are the Tags set in PlanComponents (1 to 5). The lists are read in
                // the order AmalkardList, BudgetList, MojoodiList, so checking Tag 3 and Tag 1
                // gives [3, 1].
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
                foreach (ListBoxItem Mj in MojoodiList.Items)
                {
                    TreeViewCheckableItem item = (TreeViewCheckableItem)Mj.Content;
                    if (item.chSelect.IsChecked.Value)
                        features.Add(int.Parse(item.Tag.ToString()));  //mojoodi
                }
                // Three more than the number of checked features, e.g. two checked features give
                // 5; this count goes to ReportGridBuilder.
                FeachreCount = features.Count + 3;
                string ExtraConditionDes = "";
                // The budget time range is fetched only when exactly one company is selected, so
                // the loop below runs once. If the returned Key and Value differ, the title gains
                // a note with the Key date converted by MiladiToShamsi.
                if (Digroup.Keys.Count == 1)
                {
                    KeyValuePair<DateTime, DateTime> temp = new KeyValuePair<DateTime, DateTime>();
                    foreach (int GoroupNo in Digroup.Keys)
                    {
                        int CompanyId = GoroupNo;
                        temp = Client.Setting_Budget_GetTimeRange(CompanyId, BudgetTypeId, StartYear);
                        
                    }
                    if (temp.Key != temp.Value)
                        ExtraConditionDes = " " + " " + "--" + LanguageDic.parseString("333338770") + " :" + " " + Utility.MiladiToShamsi(temp.Key) + LanguageDic.parseString("333338771");//تاريخ تعريف بودجه :  لحظه بر واقعي
                }
                // Appends the start month name, end month name and start year with empty
                // separators between them.
                title = title + "" + months[StartMonth - 1] + "" + months[EndMonth - 1] + "" + StartYear + ExtraConditionDes;

                // A service exception is shown in a message and the method returns before the grid
                // is built.
                try
                {
                    result = Client.Report_Delivery_Group_Month(WcfManager.UserId, Digroup, BudgetTypeId, StartYear, StartMonth, EndMonth, CompareYear, features.ToArray(), Titrategroup, addTotalCol);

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
                // The yearly title gets its own mode suffix and then the same product, company and
                // budget parts as the monthly one.
                title += LanguageDic.parseString("666564369");//(بر پايه103)
                string Additional = "";
                if (Titrategroup.ContainsKey(3)) Additional = LanguageDic.parseString("999219676"); //كلينكر
                if (Titrategroup.ContainsKey(4))
                {
                    if (Additional == "")
                        Additional = LanguageDic.parseString("999219677"); //سيمان پاكتي
                    else
                        Additional += " " + " " +"+"+ LanguageDic.parseString("999219677");//سيمان پاكتي
                }
                title += Additional;

                title = title + " " + " " + LanguageDic.parseString("333367348")+":" + TitrateGroup;//شركت  
                title = title + " " + " "+ LanguageDic.parseString("999219678") + ":" + ((ComboBoxItem)BudgetBox.cmb.SelectedItem).Content.ToString();//نوع بودجه 


                // The yearly mode uses its own combos: one report year and a compare range of two
                // years.
                int StartYear = int.Parse(((ComboBoxItem)StartYearBox2.cmb.SelectedItem).Tag.ToString());

                int CompareYear1 = int.Parse(((ComboBoxItem)StartCompareYearBox.cmb.SelectedItem).Tag.ToString());
                int CompareYear2 = int.Parse(((ComboBoxItem)EndCompareYearBox.cmb.SelectedItem).Tag.ToString());



                // Requires CompareYear1 <= CompareYear2 <= StartYear. For example, report year
                // 1402 against 1399 to 1401 passes, while 1401 to 1399 or 1400 to 1403 shows the
                // message and stops.
                if (CompareYear2 < CompareYear1 || StartYear < CompareYear1 || StartYear < CompareYear2)
                {
                    MessageBox GetMsg = new MessageBox(LanguageDic.parseString("333368085"));//سالها زودتر از موعد شروع مي باشند
                    GetMsg.Show();
                    return;
                }

                // Same single-company budget range note as in the monthly branch.
                string ExtraConditionDes = "";
                if (Digroup.Keys.Count == 1)
                {
                    KeyValuePair<DateTime, DateTime> timerange = new KeyValuePair<DateTime, DateTime>();
                    foreach (int GoroupNo in Digroup.Keys)
                    {
                        int CompanyId = GoroupNo;
                        timerange = Client.Setting_Budget_GetTimeRange(CompanyId, BudgetTypeId, StartYear);
                    }
                    if (timerange.Key != timerange.Value)
                        ExtraConditionDes = " " + " " + "--" + LanguageDic.parseString("333338770") + " :" + " " + Utility.MiladiToShamsi(timerange.Key) + LanguageDic.parseString("333338771"); //تاريخ تعريف بودجه :  لحظه بر واقعي

                }
                // Only the report year is appended after the note; the compare years do not appear
                // in the title.
                title = title + "" + StartYear + ExtraConditionDes;
                try
                {

                    result = Client.Report_Delivery_Group_Year(WcfManager.UserId, Digroup, BudgetTypeId, StartYear, CompareYear1, CompareYear2, Titrategroup);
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
                // The custom branch adds no mode suffix before the product part.
                string Additional = "";
                if (Titrategroup.ContainsKey(3)) Additional = LanguageDic.parseString("999219676") ;//كلينكر
                if (Titrategroup.ContainsKey(4))
                {
                    if (Additional == "")
                        Additional = LanguageDic.parseString("999219677") ; //سيمان پاكتي
                    else
                        Additional += " " + " " + "+" + LanguageDic.parseString("999219677"); //سيمان پاكتي
                }
                title += Additional;

                title = title + " " + " " + LanguageDic.parseString("333367348") + ":" + TitrateGroup; //شركت
                title = title + " " + " " + LanguageDic.parseString("999219678") + ":" + ((ComboBoxItem)BudgetBox.cmb.SelectedItem).Content.ToString();//نوع بودجه 



                // Both calendar selections are converted with ShamsiToMiladi, so the comparison
                // and the service call use DateTime values.
                DateTime StartDay = Utility.ShamsiToMiladi(CustomCalender1.SelectedDay);
                DateTime EndDay = Utility.ShamsiToMiladi(CustomCalender2.SelectedDay);

                if (EndDay < StartDay)
                {
                    MessageBox GetMsg = new MessageBox(LanguageDic.parseString("333368090"));//تاريخ شروع بعد از تاريخ پايان مي باشد

                    GetMsg.Show();
                    return;
                }

                // A range puts both dates in the title; equal start and end days put only one date
                // in it.
                if (StartDay != EndDay)
                    title = title + " " + LanguageDic.parseString("333368091") + " " + Utility.MiladiToShamsi(StartDay) + " "+LanguageDic.parseString("333368089") + " " + Utility.MiladiToShamsi(EndDay); //همه موارد ازتاريخ تا جمع 
                else
                    title = title + " " + LanguageDic.parseString("333367353") + " " + Utility.MiladiToShamsi(StartDay); //موارد مربوط به تاريخ :
                try
                {
                    // The end sent to the service is one day past the chosen end day. Choosing D
                    // to D therefore sends D and D plus one day, a one-day span rather than an
                    // empty one. The title above still shows the chosen end day.
                    EndDay += TimeSpan.FromDays(1);
                    result = Client.Report_Delivery_Group_TimeLine(WcfManager.UserId, Digroup, BudgetTypeId, StartDay, EndDay, Titrategroup);
                }
                catch (Exception ex)
                {
                    MessageBox msgbox = new MessageBox(ex.Message.ToString());
                    msgbox.Show();
                    return;
                }




            }




            // Copies result into the same five-level shape with List<string> leaves, the type
            // ReportGridBuilder receives; every key at every level is carried over.
            Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>>> result2 = new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>>>();
            foreach (var item in result.Keys)
            {
                result2.Add(item, new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>>());
                foreach (var sub1 in result[item].Keys)
                {
                    result2[item].Add(sub1, new Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>());
                    foreach (var sub2 in result[item][sub1].Keys)
                    {
                        result2[item][sub1].Add(sub2, new Dictionary<string, Dictionary<string, List<string>>>());
                        foreach (var sub3 in result[item][sub1][sub2].Keys)
                        {
                            result2[item][sub1][sub2].Add(sub3, new Dictionary<string, List<string>>());
                            foreach (var sub4 in result[item][sub1][sub2][sub3].Keys)
                            {
                                result2[item][sub1][sub2][sub3].Add(sub4, new List<string>());
                                // The empty list created on the line above is replaced here by a
                                // list of the service array's items.
                                result2[item][sub1][sub2][sub3][sub4] = result[item][sub1][sub2][sub3][sub4].ToList();
                            }
                        }
                    }
                }
            }



            try
            {
                ReportGridBuilder builder = new ReportGridBuilder(result2, header, FeachreCount, title);

                // The spreadsheet view opens the Budget_GROUP.xls file in the excell folder under
                // the application's startup path.
                ExellView report = new ExellView(System.Windows.Forms.Application.StartupPath + @"\excell\Budget_GROUP.xls");
                // The hosting Window is reached through a fixed chain of Parent casts: Grid, Grid,
                // GroupReport, Grid, Grid, ReportSetting, Grid, ScrollViewer, Grid, Window. The
                // chain must match the real nesting, or an as-cast yields null and the member call
                // throws. The window is hidden while the report is open and shown again when it
                // raises FormClosed.
                report.FormClosed += (s, args) =>
                {
                    ((((((((((this.Parent as Grid).Parent as Grid).Parent as GroupReport).Parent as Grid).Parent as Grid).Parent as ReportSetting).Parent as Grid).Parent as ScrollViewer).Parent as Grid).Parent as Window).Show();
                };
                ((((((((((this.Parent as Grid).Parent as Grid).Parent as GroupReport).Parent as Grid).Parent as Grid).Parent as ReportSetting).Parent as Grid).Parent as ScrollViewer).Parent as Grid).Parent as Window).Hide();
                report.Show();
            }
            catch (Exception gx)
            {
                // Shows errors from building or showing the report. The FormClosed handler runs
                // later, outside this try.
                MessageBox getmsg2 = new MessageBox(gx.Message.ToString());
                getmsg2.Show();
            }

        }
        /// <summary>
        /// Fills the monthly and yearly period combos. The year combos hold fifty years, 1380 to
        /// 1429, and default to the current year, or to the year before it for the compare combos.
        /// </summary>
        void init()
        {
            // The current year picks its combo entry by offset from 1380, e.g. 1402 gives index
            // 22. The compare combos use CurrentYear - 1381 and land on 1401.
            int CurrentYear = Utility.ShamsiGetYear(Utility.MiladiToShamsi(DateTime.Now));
            int CurrentMonth = Utility.ShamsiGetMonth(DateTime.Now);
            #region Monthly
            StartYearBox.lbl.Content = "سال مبدا";
            StartYearBox.Width = 180;
            // Each entry's Tag holds the year text that AcceptBtn_Click parses back to int.
            for (int year = 1380; year < 1430; year++)
            {
                ComboBoxItem item = new ComboBoxItem();
                item.Content = year.ToString();
                item.Tag = year.ToString();
                StartYearBox.cmb.Items.Add(item);
            }
            // The current year must lie between 1380 and 1429 for this index to point at an entry.
            StartYearBox.cmb.SelectedIndex = CurrentYear - 1380;
            CompareYearBox.lbl.Content = "مقايسه با";
            CompareYearBox.Width = 180;
            for (int year = 1380; year < 1430; year++)
            {
                ComboBoxItem item = new ComboBoxItem();
                item.Content = year.ToString();
                item.Tag = year.ToString();
                CompareYearBox.cmb.Items.Add(item);
            }
            CompareYearBox.cmb.SelectedIndex = CurrentYear - 1381;
            List<string> MonthNames = Utility.ShamsiGetMonthName();
            StartMonthBox.lbl.Content = "ماه شروع";
            StartMonthBox.Width = 180;
            int cnt = 0;
            foreach (var month in MonthNames)
            {
                ComboBoxItem item = new ComboBoxItem();
                item.Content = month;
                // Tag holds the zero-based month index, but AcceptBtn_Click reads SelectedIndex +
                // 1 instead of the Tag.
                item.Tag = cnt;
                StartMonthBox.cmb.Items.Add(item);
                cnt++;
            }
            // The start month defaults to the current month, shifted to a zero-based index.
            if (CurrentMonth > -1)
                StartMonthBox.cmb.SelectedIndex = CurrentMonth - 1;
            EndMonthBox.lbl.Content = "ماه پايان";
            EndMonthBox.Width = 180;
            cnt = 0;
            foreach (var month in MonthNames)
            {
                ComboBoxItem item = new ComboBoxItem();
                item.Content = month;
                item.Tag = cnt;
                EndMonthBox.cmb.Items.Add(item);
                cnt++;
            }
            // The end month defaults to the twelfth entry, so the default range runs from the
            // current month to the last month.
            EndMonthBox.cmb.SelectedIndex = 11;
            #endregion

            #region Yearly
            // Yearly combos use the same fifty-year range and the same default offsets as the
            // monthly ones.
            StartYearBox2.lbl.Content = "سال";
            StartYearBox2.Width = 180;
            for (int year = 1380; year < 1430; year++)
            {
                ComboBoxItem item = new ComboBoxItem();
                item.Content = year.ToString();
                item.Tag = year.ToString();
                StartYearBox2.cmb.Items.Add(item);
            }
            StartYearBox2.cmb.SelectedIndex = CurrentYear - 1380;
            StartCompareYearBox.lbl.Content = "مبدا ";
            StartCompareYearBox.Width = 180;
            for (int year = 1380; year < 1430; year++)
            {
                ComboBoxItem item = new ComboBoxItem();
                item.Content = year.ToString();
                item.Tag = year.ToString();
                StartCompareYearBox.cmb.Items.Add(item);
            }
            StartCompareYearBox.cmb.SelectedIndex = CurrentYear - 1381;
            EndCompareYearBox.lbl.Content = "پايان";
            EndCompareYearBox.Width = 180;
            for (int year = 1380; year < 1430; year++)
            {
                ComboBoxItem item = new ComboBoxItem();
                item.Content = year.ToString();
                item.Tag = year.ToString();
                EndCompareYearBox.cmb.Items.Add(item);
            }
            EndCompareYearBox.cmb.SelectedIndex = CurrentYear - 1381;
            #endregion
        }
        /// <summary>
        /// Returns the budget types keyed by id. On a service exception it shows the message and
        /// returns an empty dictionary, so the caller gets no items rather than an exception. A
        /// repeated id in the returned array would make Add throw.
        /// </summary>
        public Dictionary<int, string> Budget_GetList()
        {
            Dictionary<int, string> result = new Dictionary<int, string>();
            KeyValuePair<int, string>[] getresult = new KeyValuePair<int, string>[] { };
            try
            {
                getresult = Client.Setting_Budget_GetBudgetTypes(WcfManager.UserId);
            }
            catch (Exception ex)
            {
                MessageBox getmsg = new MessageBox(ex.Message.ToString());
                getmsg.Show();
                return new Dictionary<int, string>();
            }
            if (getresult.Length > 0)
                foreach (KeyValuePair<int, string> kv in getresult)
                    result.Add(kv.Key, kv.Value);
            return result;
        }
        /// <summary>
        /// Fills the budget combo first and selects its first item, then builds the other controls
        /// in the order init, Group_box, PartType_Enum, PlanComponents. Only the budget step is
        /// inside this try; an exception from the four calls after it is not caught here.
        /// </summary>
        private void CustomControler_Loaded(object sender, RoutedEventArgs e)
        {
            BudgetBox.lbl.Content = LanguageDic.parseString("333338773");//نوع بودجه
            Dictionary<int, string> res;
            try
            {
                res = Budget_GetList();
                foreach (int id in res.Keys)
                {
                    ComboBoxItem item = new ComboBoxItem();
                    item.Content = res[id];
                    item.Tag = id;
                    BudgetBox.cmb.Items.Add(item);
                }
            }
            catch (Exception ex)
            {
                MessageBox getmsg = new MessageBox(ex.Message.ToString());
                getmsg.Show();
            }
            // Selecting index 0 gives AcceptBtn_Click a budget type to parse; with no items,
            // nothing is selected.
            if (BudgetBox.cmb.Items.Count > 0)
                BudgetBox.cmb.SelectedIndex = 0;
            init();
            Group_box();
            PartType_Enum();
            PlanComponents();
        }

        /// <summary>
        /// Builds the clinker and cement trees. Each gets one root per delivery type plus an entry
        /// keyed -10, and each root gets one child per packet type plus an entry keyed -10. Both
        /// trees use the same ids, and AcceptBtn_Click tells them apart by category key 3 or 4.
        /// </summary>
        void PartType_Enum()
        {
            Dictionary<int, string> Part = new Dictionary<int, string>();
            // This fetch is outside any try, so a service exception leaves both this method and
            // the Loaded handler.
            UtilityBase.IdName[] DeliveryList = Client.Setting_Department_GetDeliveryTypes();
            if (DeliveryList != null)
            {
                foreach (UtilityBase.IdName delivery in DeliveryList)
                    Part.Add(delivery.Id, delivery.Name);
            }
            // The entry keyed -10 is added after the service items; a service item already keyed
            // -10 would make Add throw.
            Part.Add(-10, "همه");


            Dictionary<int, string> package = new Dictionary<int, string>();
            UtilityBase.IdName[] getresult = null;
            try
            {
                getresult = Client.Setting_Department_GetPacketTypeList();
            }
            catch (Exception ex)
            {
                MessageBox getmsg = new MessageBox(ex.Message.ToString());
                getmsg.Show();
                // Returning here leaves both trees empty, since no root is added until both
                // fetches are done.
                return;
            }
            if (getresult != null)
                foreach (UtilityBase.IdName _package in getresult)
                    package.Add(_package.Id, _package.Name);
            package.Add(-10, "همه");

            // Clinker roots carry the part id as Tag and use handlers that push their checked
            // state down to their children.
            foreach (var index in Part.Keys)
            {
                int IndexNo = index;
                TreeViewCheckableItem CheckableItem = new TreeViewCheckableItem();
                CheckableItem.chSelect.Checked += new RoutedEventHandler(pheckbox_Block_Click);
                CheckableItem.chSelect.Unchecked += new RoutedEventHandler(pheckbox_Block_UnClick);

                string name = Part[IndexNo];


                CheckableItem.TextLabel.Content = name;
                CheckableItem.TextLabel.FontSize = 16;
                CheckableItem.Tag = IndexNo;
                TreeViewItem _item = new TreeViewItem();
                _item.Header = CheckableItem;

                ClinkerTreeView.Items.Add(_item);

            }

            // Cement roots are built the same way but use the handlers numbered 6.
            foreach (var index in Part.Keys)
            {
                int IndexNo = index;
                TreeViewCheckableItem CheckableItem = new TreeViewCheckableItem();
                CheckableItem.chSelect.Checked += new RoutedEventHandler(pheckbox_Block_Click6);
                CheckableItem.chSelect.Unchecked += new RoutedEventHandler(pheckbox_Block_UnClick6);

                string name = Part[IndexNo];


                CheckableItem.TextLabel.Content = name;
                CheckableItem.TextLabel.FontSize = 16;
                CheckableItem.Tag = IndexNo;
                TreeViewItem _item = new TreeViewItem();
                _item.Header = CheckableItem;

                CementTreeView.Items.Add(_item);

            }


            // Each clinker root gets one child per packet type, tagged with the packet id. The
            // children use handlers that push their state up to the root.
            foreach (var type in package.Keys)
            {
                int typeIndex = type;
                foreach (TreeViewItem ClinkerTreeView1 in ClinkerTreeView.Items)
                {
                    TreeViewCheckableItem CheckableItem = new TreeViewCheckableItem();
                    CheckableItem.chSelect.Checked += new RoutedEventHandler(pheckbox_Block_Click1);
                    CheckableItem.chSelect.Unchecked += new RoutedEventHandler(pheckbox_Block_UnClick1);

                    string name = package[typeIndex];
             

                    CheckableItem.TextLabel.Content = name;
                    CheckableItem.TextLabel.FontSize = 16;
                    CheckableItem.Tag = typeIndex;
                    TreeViewItem _item = new TreeViewItem();
                    _item.Header = CheckableItem;
                    ClinkerTreeView1.Items.Add(_item);
                }
            }

            // Cement children are built the same way with the handlers numbered 5.
            foreach (var type in package.Keys)
            {
                int typeIndex = type;
                foreach (TreeViewItem ClinkerTreeView1 in CementTreeView.Items)
                {
                    TreeViewCheckableItem CheckableItem = new TreeViewCheckableItem();
                    CheckableItem.chSelect.Checked += new RoutedEventHandler(pheckbox_Block_Click5);
                    CheckableItem.chSelect.Unchecked += new RoutedEventHandler(pheckbox_Block_UnClick5);

                    string name = package[typeIndex];


                    CheckableItem.TextLabel.Content = name;
                    CheckableItem.TextLabel.FontSize = 16;
                    CheckableItem.Tag = typeIndex;
                    TreeViewItem _item = new TreeViewItem();
                    _item.Header = CheckableItem;
                    ClinkerTreeView1.Items.Add(_item);
                }
            }


        }

        /// <summary>
        /// Splits the five labels across three lists with Tag set to the array index plus one.
        /// Indexes 2 and 3 (Tags 3 and 4) go to AmalkardList, 0 and 1 (Tags 1 and 2) to BudgetList,
        /// and 4 (Tag 5) to MojoodiList. These items get no checked handlers; AcceptBtn_Click reads
        /// their boxes directly in monthly mode.
        /// </summary>
        void PlanComponents()
        {
            string[] list = { //برنامه ريزي محصول //جذب كلينكر //انحراف درصد كلينكر //برداشت كلينكر //درصد با توجه به مورد 
							   LanguageDic.parseString("333365043"),
							   LanguageDic.parseString("333367556"),
							   LanguageDic.parseString("999219679"),
							   LanguageDic.parseString("333367665"),
							   LanguageDic.parseString("333367540")
							   };
            for (int i = 2; i < 4; i++)
            {
                TreeViewCheckableItem item = new TreeViewCheckableItem();
                item.TextLabel.Content = list[i];
                item.TextLabel.FontSize = 16;
                item.Tag = i + 1;
                ListBoxItem _item = new ListBoxItem();
                _item.Content = item;
                AmalkardList.Items.Add(_item);
            }

            for (int i = 0; i < 2; i++)
            {
                TreeViewCheckableItem item = new TreeViewCheckableItem();
                item.TextLabel.Content = list[i];
                item.TextLabel.FontSize = 16;
                item.Tag = i + 1;
                ListBoxItem _item = new ListBoxItem();
                _item.Content = item;
                BudgetList.Items.Add(_item);
            }

            for (int i = 4; i < 5; i++)
            {
                TreeViewCheckableItem item = new TreeViewCheckableItem();
                item.TextLabel.Content = list[i];
                item.TextLabel.FontSize = 16;
                item.Tag = i + 1;
                ListBoxItem _item = new ListBoxItem();
                _item.Content = item;
                MojoodiList.Items.Add(_item);
            }

        }

        /// <summary>
        /// Builds the company tree from entry 1 of GetCompaniesAndUnits, whose keys are (company
        /// id, name) pairs mapped to arrays of (unit id, name) pairs. A company is shown only if it
        /// has units and appears in MyCompanies for Setting_Budget_Fields. Its units are shown only
        /// if they appear in MyUnitsOfCompany for the same access and company, so a company can get
        /// a root with no children.
        /// </summary>
        void Group_box()
        {
            Dictionary<int, Dictionary<KeyValuePair<int, string>, KeyValuePair<int, string>[]>> _reesult = Client.GetCompaniesAndUnits();
            // Entry 1 must exist in the returned dictionary, or the indexer throws.
            if (_reesult[1].Count > 0)
            {
                foreach (KeyValuePair<int, string> k in _reesult[1].Keys)
                {
                    if (_reesult[1][k].Length > 0 && WcfManager.MyCompanies[UtilityBase.AccessEnum.Setting_Budget_Fields].ContainsKey(k.Key))
                    {
                        TreeViewItem _TreeViewItem = new TreeViewItem();
                        TreeViewCheckableItem _TreeViewCheckableItem = new TreeViewCheckableItem();
                        _TreeViewCheckableItem.Tag = k.Key;
                        _TreeViewCheckableItem.TextLabel.Content = k.Value;
                        _TreeViewCheckableItem.chSelect.Checked += new RoutedEventHandler(parentItem_Block_Click);
                        _TreeViewCheckableItem.chSelect.Unchecked += new RoutedEventHandler(parentItem_Block_UnClick);
                        _TreeViewItem.Header = _TreeViewCheckableItem;
                        Companies.Items.Add(_TreeViewItem);
                        foreach (KeyValuePair<int, string> present in _reesult[1][k])
                            if (WcfManager.MyUnitsOfCompany[UtilityBase.AccessEnum.Setting_Budget_Fields][k.Key].ContainsKey(present.Key))
                            {
                                TreeViewItem _child = new TreeViewItem();
                                TreeViewCheckableItem _child1 = new TreeViewCheckableItem();
                                _child1.chSelect.Checked += new RoutedEventHandler(chkAdressPresentBlocks_Checked);
                                _child1.chSelect.Unchecked += new RoutedEventHandler(chkAdressPresentBlocks_UnChecked);
                                _child1.Tag = present.Key;
                                // The unit's checkbox Tag holds the company id, so
                                // chkAdressPresentBlocks_Checked can find the root to check.
                                _child1.chSelect.Tag = k.Key;
                                _child1.TextLabel.Content = present.Value;
                                _child.Header = _child1;
                                // Finds the root just added by comparing Tag strings, stopping at
                                // the first match.
                                foreach (TreeViewItem item in Companies.Items)
                                {
                                    if (((TreeViewCheckableItem)item.Header).Tag.ToString() == k.Key.ToString())
                                    {
                                        item.Items.Add(_child);
                                        break;
                                    }
                                }
                            }
                    }
                }
            }
        }
        /// <summary>
        /// Unchecking a company unchecks every unit beneath it. The flag is cleared during the loop
        /// so the units' own handlers do nothing.
        /// </summary>
        void parentItem_Block_UnClick(object sender, RoutedEventArgs e)
        {
            if (IsCompLoadig)
            {
                // The sender is the checkbox, and the parent of its parent Grid is taken as the
                // TreeViewCheckableItem, so this cast depends on that nesting.
                TreeViewCheckableItem mitem = (TreeViewCheckableItem)((((System.Windows.Controls.CheckBox)sender).Parent as Grid).Parent);
                foreach (TreeViewItem item in Companies.Items)
                {
                    if (((TreeViewCheckableItem)item.Header).Tag.ToString() == mitem.Tag.ToString())
                    {
                        IsCompLoadig = false;
                        foreach (TreeViewItem child in item.Items)
                        {
                            ((TreeViewCheckableItem)child.Header).chSelect.IsChecked = false;
                        }
                        IsCompLoadig = true;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Checking a company checks all of its units, with the same guard as the unchecking
        /// handler.
        /// </summary>
        void parentItem_Block_Click(object sender, RoutedEventArgs e)
        {
            if (IsCompLoadig)
            {
                TreeViewCheckableItem mitem = (TreeViewCheckableItem)((((System.Windows.Controls.CheckBox)sender).Parent as Grid).Parent);
                foreach (TreeViewItem item in Companies.Items)
                {
                    if (((TreeViewCheckableItem)item.Header).Tag.ToString() == mitem.Tag.ToString())
                    {
                        IsCompLoadig = false;
                        foreach (TreeViewItem child in item.Items)
                        {
                            ((TreeViewCheckableItem)child.Header).chSelect.IsChecked = true;
                        }
                        IsCompLoadig = true;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Empty: unchecking a unit leaves its company checked. The company then stays in Digroup
        /// with whatever units remain checked, or with an empty array if none remain.
        /// </summary>
        void chkAdressPresentBlocks_UnChecked(object sender, RoutedEventArgs e)
        {

        }
        /// <summary>
        /// Checking a unit checks its company, found through the company id in the unit checkbox's
        /// Tag. The cleared flag stops the company's own Checked handler from then checking every
        /// sibling unit.
        /// </summary>
        void chkAdressPresentBlocks_Checked(object sender, RoutedEventArgs e)
        {
            if (IsCompLoadig)
            {
                TreeViewCheckableItem mitem = (TreeViewCheckableItem)((((System.Windows.Controls.CheckBox)sender).Parent as Grid).Parent);
                // Stands in until the matching root is found; the cast below needs a match.
                TreeViewItem parent = new TreeViewItem();
                foreach (TreeViewItem item in Companies.Items)
                {
                    if (((TreeViewCheckableItem)item.Header).Tag.ToString() == mitem.chSelect.Tag.ToString())
                    {
                        parent = item;
                        break;
                    }
                }
                IsCompLoadig = false;
                ((TreeViewCheckableItem)parent.Header).chSelect.IsChecked = true;
                IsCompLoadig = true;
            }
        }
        /// <summary>
        /// Enables the three feature groups, which AcceptBtn_Click reads only in monthly mode. The
        /// null check covers the handler running before these named elements are assigned.
        /// </summary>
        private void ChMonthly_Checked(object sender, RoutedEventArgs e)
        {
            if (BudgetGroup != null && AmalkardGroup != null)
            {
                BudgetGroup.IsEnabled = true;
                AmalkardGroup.IsEnabled = true;
                MojoodiGroup.IsEnabled = true;
            }
        }
        /// <summary>
        /// Disables the feature groups whenever the monthly box is cleared, since the other modes
        /// do not send features.
        /// </summary>
        private void ChMonthly_Unchecked(object sender, RoutedEventArgs e)
        {

            BudgetGroup.IsEnabled = false;
            AmalkardGroup.IsEnabled = false;
            MojoodiGroup.IsEnabled = false;

        }
        /// <summary>
        /// Unchecking a clinker root unchecks all of its packet children. The cleared flag keeps
        /// pheckbox_Block_UnClick1 from reacting to each child.
        /// </summary>
        void pheckbox_Block_UnClick(object sender, RoutedEventArgs e)
        {

            if (IsCompLoadig)
            {
                TreeViewCheckableItem mitem = (TreeViewCheckableItem)((((System.Windows.Controls.CheckBox)sender).Parent as Grid).Parent);
                foreach (TreeViewItem item in ClinkerTreeView.Items)
                {
                    if (((TreeViewCheckableItem)item.Header).Tag.ToString() == mitem.Tag.ToString())
                    {
                        IsCompLoadig = false;
                        foreach (TreeViewItem child in item.Items)
                        {
                            ((TreeViewCheckableItem)child.Header).chSelect.IsChecked = false;
                        }
                        IsCompLoadig = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Checking a clinker root checks all of its packet children. The cleared flag keeps
        /// pheckbox_Block_Click1 from running for each child.
        /// </summary>
        void pheckbox_Block_Click(object sender, RoutedEventArgs e)
        {

            if (IsCompLoadig)
            {
                TreeViewCheckableItem mitem = (TreeViewCheckableItem)((((System.Windows.Controls.CheckBox)sender).Parent as Grid).Parent);
                foreach (TreeViewItem item in ClinkerTreeView.Items)
                {
                    if (((TreeViewCheckableItem)item.Header).Tag.ToString() == mitem.Tag.ToString())
                    {
                        IsCompLoadig = false;
                        foreach (TreeViewItem child in item.Items)
                        {
                            ((TreeViewCheckableItem)child.Header).chSelect.IsChecked = true;
                        }
                        IsCompLoadig = true;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Unchecking a clinker child unchecks its root only when no other child of that root is
        /// still checked. For example, with children A and B checked, clearing A keeps the root and
        /// clearing B afterwards clears it. The flag keeps pheckbox_Block_UnClick from then acting
        /// on the children.
        /// </summary>
        void pheckbox_Block_UnClick1(object sender, RoutedEventArgs e)
        {
            if (IsCompLoadig)
            {
                bool IsFind = false;
                TreeViewCheckableItem mitem = (TreeViewCheckableItem)((((System.Windows.Controls.CheckBox)sender).Parent as Grid).Parent);
                foreach (TreeViewItem parent in ClinkerTreeView.Items)
                {
                    foreach (TreeViewItem child in parent.Items)
                    {
                        // Matches by reference, because every root has children with the same Tags
                        // from the packet list.
                        if (child.Header == mitem)
                        {
                            IsCompLoadig = false;
                            // Set to true when any child of this root is still checked.
                            bool IsHaveUnclickChild = false;
                            foreach (TreeViewItem item in parent.Items)
                            {
                                if (((TreeViewCheckableItem)item.Header).chSelect.IsChecked.Value)
                                    IsHaveUnclickChild = true;
                            }
                            if (!IsHaveUnclickChild)
                                ((TreeViewCheckableItem)parent.Header).chSelect.IsChecked = false;
                            IsCompLoadig = true;
                            IsFind = true;
                            break;
                        }
                    }
                    // Stops the outer loop once the owning root has been handled.
                    if (IsFind)
                    {
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Checking a clinker child checks its root. With the flag cleared, pheckbox_Block_Click
        /// does not then check every sibling.
        /// </summary>
        void pheckbox_Block_Click1(object sender, RoutedEventArgs e)
        {
            if (IsCompLoadig)
            {
                bool IsFind = false;
                TreeViewCheckableItem mitem = (TreeViewCheckableItem)((((System.Windows.Controls.CheckBox)sender).Parent as Grid).Parent);
                foreach (TreeViewItem parent in ClinkerTreeView.Items)
                {
                    foreach (TreeViewItem child in parent.Items)
                    {
                        if (child.Header == mitem)
                        {
                            IsCompLoadig = false;
                            ((TreeViewCheckableItem)parent.Header).chSelect.IsChecked = true;
                            IsCompLoadig = true;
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
        /// Cement counterpart of pheckbox_Block_UnClick: unchecking a root unchecks all of its
        /// children.
        /// </summary>
        void pheckbox_Block_UnClick6(object sender, RoutedEventArgs e)
        {

            if (IsCompLoadig)
            {
                TreeViewCheckableItem mitem = (TreeViewCheckableItem)((((System.Windows.Controls.CheckBox)sender).Parent as Grid).Parent);
                foreach (TreeViewItem item in CementTreeView.Items)
                {
                    if (((TreeViewCheckableItem)item.Header).Tag.ToString() == mitem.Tag.ToString())
                    {
                        IsCompLoadig = false;
                        foreach (TreeViewItem child in item.Items)
                        {
                            ((TreeViewCheckableItem)child.Header).chSelect.IsChecked = false;
                        }
                        IsCompLoadig = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Cement counterpart of pheckbox_Block_Click: checking a root checks all of its children.
        /// </summary>
        void pheckbox_Block_Click6(object sender, RoutedEventArgs e)
        {

            if (IsCompLoadig)
            {
                TreeViewCheckableItem mitem = (TreeViewCheckableItem)((((System.Windows.Controls.CheckBox)sender).Parent as Grid).Parent);
                foreach (TreeViewItem item in CementTreeView.Items)
                {
                    if (((TreeViewCheckableItem)item.Header).Tag.ToString() == mitem.Tag.ToString())
                    {
                        IsCompLoadig = false;
                        foreach (TreeViewItem child in item.Items)
                        {
                            ((TreeViewCheckableItem)child.Header).chSelect.IsChecked = true;
                        }
                        IsCompLoadig = true;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Cement counterpart of pheckbox_Block_UnClick1: the root is cleared only when none of its
        /// children remains checked.
        /// </summary>
        void pheckbox_Block_UnClick5(object sender, RoutedEventArgs e)
        {
            if (IsCompLoadig)
            {
                bool IsFind = false;
                TreeViewCheckableItem mitem = (TreeViewCheckableItem)((((System.Windows.Controls.CheckBox)sender).Parent as Grid).Parent);
                foreach (TreeViewItem parent in CementTreeView.Items)
                {
                    foreach (TreeViewItem child in parent.Items)
                    {
                        if (child.Header == mitem)
                        {
                            IsCompLoadig = false;
                            bool IsHaveUnclickChild = false;
                            foreach (TreeViewItem item in parent.Items)
                            {
                                if (((TreeViewCheckableItem)item.Header).chSelect.IsChecked.Value)
                                    IsHaveUnclickChild = true;
                            }
                            if (!IsHaveUnclickChild)
                                ((TreeViewCheckableItem)parent.Header).chSelect.IsChecked = false;
                            IsCompLoadig = true;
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
        /// Cement counterpart of pheckbox_Block_Click1: checking a child checks its root without
        /// the root's handler then checking every sibling.
        /// </summary>
        void pheckbox_Block_Click5(object sender, RoutedEventArgs e)
        {
            if (IsCompLoadig)
            {
                bool IsFind = false;
                TreeViewCheckableItem mitem = (TreeViewCheckableItem)((((System.Windows.Controls.CheckBox)sender).Parent as Grid).Parent);
                foreach (TreeViewItem parent in CementTreeView.Items)
                {
                    foreach (TreeViewItem child in parent.Items)
                    {
                        if (child.Header == mitem)
                        {
                            IsCompLoadig = false;
                            ((TreeViewCheckableItem)parent.Header).chSelect.IsChecked = true;
                            IsCompLoadig = true;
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
    }
}
