/*
 * A WPF control that lets the user pick one company and some of its units from a tree, and one or
 * more report periods, then fetches report data through the service client and opens the result in
 * a spreadsheet viewer. UserControl_Loaded fills the tree from the companies and units that the
 * access rights in Wcf allow. The check handlers share the Settilng flag, so that a cascade one
 * handler starts does not re-enter the others, and they keep at most one company checked.
 * Accept_Click_1 calls StartReporting first, which fills ReportTimes, MachineTypes, completeCompId
 * and completeUnitIds. One of the three MakeReport methods then reads those fields, chosen by
 * SelectedMenuItem. Each report method hides the host Window while the viewer is open, and
 * Ef_FormClosed shows it again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using CustomeControler;
using UtilityBase;
using MessageBox = CustomeControler.MessageBox;

namespace FormUtility
{
    /// <summary>
    /// Interaction logic for TafkikyReportSetting.xaml
    /// </summary>
    public partial class TafkikyReportSetting : UserControl
    {
        Utility utility = new Utility();
        LorrivioWcfManager Wcf;
        LorrivioServiceClient Client;
        /// <summary>
        /// Selects both the access right used to filter the tree and the report that Accept_Click_1
        /// builds: 1, 2 and 5 are the known values. Any other value filters with
        /// SemiProductReportAccess and builds no report.
        /// </summary>
        public int SelectedMenuItem = -1;

        /// <summary>
        /// Machine type id to name, rebuilt by StartReporting on each Accept;
        /// MakeReport_SemiProduct makes one MachineRecord per entry.
        /// </summary>
        Dictionary<int, string> MachineTypes;
        ReportManager ReportManager;

        /// <summary>
        /// Re-entrancy guard for the check handlers. It is cleared while a handler changes other
        /// check boxes in code, so the Checked handlers of those boxes do nothing and the change
        /// does not cascade back.
        /// </summary>
        private bool Settilng = true;

        public TafkikyReportSetting(LorrivioWcfManager wcf, LorrivioServiceClient client, int seleceditem)
        {
            InitializeComponent();
            Wcf = wcf;
            Client = client;
            SelectedMenuItem = seleceditem;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The year list holds 50 entries, 1380 through 1429, and it starts on the current
            // Shamsi year taken from today's date.
            YearlyCalender.Width = 180;
            YearlyCalender.lbl.Content = StringResources.StringTable.GetString(36182);
            for (int i = 1380; i < 50 + 1380; i++)
                YearlyCalender.cmb.Items.Add(i.ToString());
            YearlyCalender.cmb.Text = utility.ShamsiGetYear(utility.MiladiToShamsi(DateTime.Now)).ToString();

            MonthlyCalender.Update(utility.ShamsiGetMonthYear(DateTime.Now));

            // Outer key picks a group; only the entry under key 1 is read below, mapping each
            // (company id, name) pair to its (unit id, name) pairs.
            Dictionary<int, Dictionary<KeyValuePair<int, string>, KeyValuePair<int, string>[]>> list = Client.GetCompaniesAndUnits();

            // The default matters only when SelectedMenuItem is not 1, 2 or 5.
            AccessEnum acc = AccessEnum.SemiProductReportAccess;
            switch (SelectedMenuItem)
            {
                case 1:
                    acc = AccessEnum.SemiProductReportAccess;
                    break;
                case 2:
                    acc = AccessEnum.MatarialDeliveryReportAccess;
                    break;
                case 5:
                    acc = AccessEnum.UsedMatarialReportAccess;
                    break;
            }

            if (list[1].Count > 0)
            {
                foreach (KeyValuePair<int, string> pair in list[1].Keys)
                {
                    // A company gets a node only if the service lists units for it and the user's
                    // companies for this access right include its id. Its units are filtered
                    // separately below, so a company node can end up with no unit children.
                    if (list[1][pair].Length > 0 && Wcf.MyCompanies[acc].ContainsKey(pair.Key))
                    {
                        TreeViewItem DepTreeItem = new TreeViewItem();

                        TreeViewCheckableItem DepCheck = new TreeViewCheckableItem();
                        // The company id is kept in Tag. The handlers find a company node by
                        // comparing Tag.ToString() values.
                        DepCheck.Tag = pair.Key;
                        DepCheck.TextLabel.Content = pair.Value;

                        DepCheck.chSelect.Checked += new RoutedEventHandler(ChCompany_Checked);
                        DepCheck.chSelect.Unchecked += new RoutedEventHandler(ChCompany_Unchecked);

                        DepTreeItem.Header = DepCheck;

                        Companies.Items.Add(DepTreeItem);

                        foreach (KeyValuePair<int, string> unit in list[1][pair])
                        {
                            // Each unit is shown only if the user's permitted units for this
                            // company under the same access right contain it.
                            if (Wcf.MyUnitsOfCompany[acc][pair.Key].ContainsKey(unit.Key))
                            {
                                TreeViewItem UnitTreeItem = new TreeViewItem();

                                TreeViewCheckableItem UnitCheck = new TreeViewCheckableItem();

                                UnitCheck.chSelect.Checked += new RoutedEventHandler(ChUnit_Checked);
                                UnitCheck.chSelect.Unchecked += new RoutedEventHandler(ChUnit_Unchecked);

                                UnitCheck.Tag = unit.Key;
                                // The unit's check box Tag holds the owning company id, which is
                                // how the unit handlers find their parent node.
                                UnitCheck.chSelect.Tag = pair.Key;
                                UnitCheck.TextLabel.Content = unit.Value;

                                UnitTreeItem.Header = UnitCheck;

                                // The company node was added just above, so this search finds it,
                                // and the unit is appended under it.
                                foreach (TreeViewItem node in Companies.Items)
                                {
                                    if (((TreeViewCheckableItem)node.Header).Tag.ToString() == pair.Key.ToString())
                                    {
                                        node.Items.Add(UnitTreeItem);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private void ChCompany_Unchecked(object sender, RoutedEventArgs e)
        {
            if (Settilng)
            {
                // Works back from the check box to its TreeViewCheckableItem. This needs the
                // CheckBox to sit directly in a Grid whose parent is that item; any other layout
                // makes the casts throw.
                TreeViewCheckableItem Company = (TreeViewCheckableItem)((Grid)((CheckBox)sender).Parent).Parent;
                foreach (TreeViewItem TreeItem in Companies.Items)
                {
                    if (((TreeViewCheckableItem)TreeItem.Header).Tag.ToString() == Company.Tag.ToString())
                    {
                        // With the guard off, ChUnit_Checked returns at once. ChUnit_Unchecked has
                        // no guard, so it still runs for each unit here; once the last unit is
                        // cleared it finds none checked and sets the already unchecked company box
                        // again.
                        Settilng = false;
                        foreach (TreeViewItem node in TreeItem.Items)
                        {
                            ((TreeViewCheckableItem)node.Header).chSelect.IsChecked = false;
                        }
                        Settilng = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Checking a company selects all of its units and then unchecks every other company, so at
        /// most one company is checked at a time.
        /// </summary>
        private void ChCompany_Checked(object sender, RoutedEventArgs e)
        {
            
            if (Settilng)
            {
                TreeViewCheckableItem Company = ((TreeViewCheckableItem)((Grid)((CheckBox)sender).Parent).Parent);
                foreach (TreeViewItem TreeItem in Companies.Items)
                {
                    if (((TreeViewCheckableItem)TreeItem.Header).Tag.ToString() == Company.Tag.ToString())
                    {
                        // Units checked under the cleared guard skip ChUnit_Checked, so it does
                        // not re-check the company or touch other companies while this loop runs.
                        Settilng = false;
                        foreach (TreeViewItem node in TreeItem.Items)
                        {
                            ((TreeViewCheckableItem)node.Header).chSelect.IsChecked = true;
                        }
                        Settilng = true;
                        break;
                    }
                }

                // This runs after the guard is restored. Unchecking another company fires
                // ChCompany_Unchecked, which clears that company's units as well.
                foreach (TreeViewItem TreeItem in Companies.Items)
                {
                    TreeViewCheckableItem _comapny = (TreeViewCheckableItem)TreeItem.Header;
                    if (_comapny.Tag.ToString() != Company.Tag.ToString())
                        if (_comapny.chSelect.IsChecked.Value)
                            _comapny.chSelect.IsChecked = false;
                }
            }
        }

        /// <summary>
        /// This handler has no Settilng check, so it runs even when ChCompany_Unchecked clears
        /// units in code.
        /// </summary>
        private void ChUnit_Unchecked(object sender, RoutedEventArgs e)
        {
            TreeViewCheckableItem Unit = (TreeViewCheckableItem)((Grid)((CheckBox)sender).Parent).Parent;

            // A placeholder node, replaced by the company node whose id equals the id stored on
            // the unit's check box.
            TreeViewItem Company = new TreeViewItem();

            foreach (TreeViewItem node in Companies.Items)
            {
                if (((TreeViewCheckableItem)node.Header).Tag.ToString() == Unit.chSelect.Tag.ToString())
                {
                    Company =  node;
                    break;
                }
            }

            // Looks for any unit of the same company that is still checked.
            bool selected = false;
            foreach( TreeViewItem node in Company.Items)
            {
                if (((TreeViewCheckableItem)node.Header).chSelect.IsChecked.Value ==true)
                {
                    selected = true;
                    break;
                }
            }

            // Once the last unit of a company is cleared, the company box is cleared under the
            // guard. This is only a state change; ChCompany_Unchecked has nothing left to clear.
            if (selected == false)
            {
                Settilng = false;
                ((TreeViewCheckableItem)Company.Header).chSelect.IsChecked = false;
                Settilng = true;
            }
           

        }

        /// <summary>
        /// Checking one unit checks its company under the guard. The company's Checked logic does
        /// not run, so sibling units stay as they are; other companies are then unchecked here.
        /// </summary>
        private void ChUnit_Checked(object sender, RoutedEventArgs e)
        {

            // The guard is false while ChCompany_Checked checks units in code, so this body runs
            // only when a user checks a unit directly.
            if (Settilng)
            {
                 TreeViewCheckableItem Unit = (TreeViewCheckableItem)((Grid)((CheckBox)sender).Parent).Parent;

                TreeViewItem Company = new TreeViewItem();

                foreach (TreeViewItem node in Companies.Items)
                {
                    if (((TreeViewCheckableItem)node.Header).Tag.ToString() == Unit.chSelect.Tag.ToString())
                    {
                        Company = node;
                        break;
                    }
                }
               
                 Settilng = false;
                ((TreeViewCheckableItem)Company.Header).chSelect.IsChecked = true;
                Settilng = true;
                // Unchecking another company here runs ChCompany_Unchecked with the guard
                // restored, which clears that company's units. Checked units therefore come from
                // one company only.
                foreach (TreeViewItem node in Companies.Items)
                {
                    TreeViewCheckableItem _comapny = (TreeViewCheckableItem)node.Header;
                    if (node != Company && _comapny.chSelect.IsChecked.Value) _comapny.chSelect.IsChecked = false;
                }
            }
        }

        private void Accept_Click_1(object sender, RoutedEventArgs e)
        {
            // StartReporting runs before the custom range is checked, so the period list and
            // machine types are already rebuilt even when the range is rejected below.
            StartReporting();
            if (ChCustom.IsChecked.Value)
            {
                ReportTime reportTime = new ReportTime();
                reportTime.Type = TimeType.Custom;
                reportTime.Start = utility.ShamsiToMiladi((CustomCalender1.SelectedDay));
                reportTime.End = utility.ShamsiToMiladi(CustomCalender2.SelectedDay);
                // Only an end before the start is rejected. Equal dates are allowed and are
                // treated as a one-day period.
                if (reportTime.End < reportTime.Start)
                {
                    MessageBox mm = new MessageBox(StringResources.StringTable.GetString(36192));
                    mm.Show();
                    return;
                }
            }

            // SelectedMenuItem picks the builder. Each builder reads the fields StartReporting
            // just filled.
            switch (SelectedMenuItem)
            {
                case 1:
                    MakeReport_SemiProduct();
                    break;
                case 2:
                    MakeReport_MatarialDelivery();
                    break;
                case 5:
                    MakeReport_UsedMatarial();
                    break;
            }
        }

        /// <summary>
        /// One entry per checked period, in the order Daily, Weekly, Monthly, Yearly, Custom. That
        /// order fixes the order of the column blocks in every report.
        /// </summary>
        List<ReportTime> ReportTimes;

        /// <summary>
        /// Id of the first checked company, or -1 when none is checked.
        /// </summary>
        int completeCompId = -1;
        string completeCompName;
        /// <summary>
        /// Checked units of the selected company, id to display name. Its keys are the unit ids
        /// sent to the service.
        /// </summary>
        Dictionary<int, string> completeUnitIds;

        List<MachineRecord> MachineRecords;

       /// <summary>
       /// Collects every input the report builders need from the current UI state. It must run
       /// before any MakeReport method.
       /// </summary>
       private void StartReporting()
        {
            ReportTimes = new List<ReportTime>();
            if (ChDaily.IsChecked.Value)
            {
                ReportTime reportTime = new ReportTime();
                reportTime.Type = TimeType.Daily;
                reportTime.Start = utility.ShamsiToMiladi((DailyCalender.SelectedDay));
                // A daily period covers one 24-hour span from the chosen day's start, so for day D
                // the end is the start of D+1.
                reportTime.End = reportTime.Start + new TimeSpan(1, 0, 0, 0);
                ReportTimes.Add(reportTime);
            }
            if (ChWeekly.IsChecked.Value)
            {
                ReportTime reportTime = new ReportTime();
                reportTime.Type = TimeType.weekly;
                // A weekly period starts on the chosen day and ends seven days later.
                reportTime.Start = utility.ShamsiToMiladi(weeklyCalender.SelectedDay);
                reportTime.End = reportTime.Start + new TimeSpan(7, 0, 0, 0);
                ReportTimes.Add(reportTime);
            }
            if (ChMonthly.IsChecked.Value)
            {
                ReportTime reportTime = new ReportTime();
                reportTime.Type = TimeType.Monthly;
                // MonthlyCalender.Current is read as "month/year". For example, "7/1402" gives m =
                // 7 and y = 1402.
                string[] date = MonthlyCalender.Current.Trim().Split('/');
                int y = int.Parse(date[1]);
                int m = int.Parse(date[0]);
                reportTime.Start = utility.ShamsiToMiladi( StringResources.StringTable.GetString(36278) + m + StringResources.StringTable.GetString(36290) + y);
                // Months 1 to 11 end at the start of month m+1 in the same year. Month 12 ends at
                // the start of year y+1, so "12/1402" gives an end in 1403.
                if (m < 12)
                    reportTime.End = utility.ShamsiToMiladi(StringResources.StringTable.GetString(36300) + (m + 1).ToString() + StringResources.StringTable.GetString(36312) + y);
                else
                    reportTime.End = utility.ShamsiToMiladi(StringResources.StringTable.GetString(36322) + (y + 1).ToString());
                
                ReportTimes.Add(reportTime);
            }
            if (ChYearly.IsChecked.Value)
            {
                ReportTime reportTime = new ReportTime();
                reportTime.Type = TimeType.Yearly;
                // The year comes from the combo text. int.Parse throws if the text is not a whole
                // number.
                int y = int.Parse(YearlyCalender.cmb.Text);
            
                // The yearly period runs from the start of year y to the start of year y+1.
                reportTime.Start = utility.ShamsiToMiladi(StringResources.StringTable.GetString(36342) + y);
                reportTime.End = utility.ShamsiToMiladi(StringResources.StringTable.GetString(36362) + (y + 1).ToString());
                ReportTimes.Add(reportTime);
            }
            // The custom period is stored as chosen here. Each report builder moves its end one
            // day forward before fetching.
            if (ChCustom.IsChecked.Value)
            {
                ReportTime reportTime = new ReportTime();
                reportTime.Type = TimeType.Custom;

                reportTime.Start = utility.ShamsiToMiladi((CustomCalender1.SelectedDay));
                reportTime.End = utility.ShamsiToMiladi(CustomCalender2.SelectedDay);
                ReportTimes.Add(reportTime);
            }

             MachineTypes = new Dictionary<int, string>();

            // The machine type list is fetched again on every Accept. A duplicate id from the
            // service would make Dictionary.Add throw.
            IdName[] temp = Client.Setting_Department_GetMachineTypes();
            foreach (IdName IdName in temp)
                MachineTypes.Add(IdName.Id, IdName.Name);

            // Reset to -1 so that a run with no checked company does not reuse the previous
            // selection.
            completeCompId = -1;
            foreach (TreeViewItem MicItem in Companies.Items)
            {
                TreeViewCheckableItem Comp = (TreeViewCheckableItem)MicItem.Header;
                if (Comp.chSelect.IsChecked.Value)
                {
                    completeCompId = int.Parse(Comp.Tag.ToString());
                    completeCompName = Comp.TextLabel.Content.ToString();
                    break;
                }
            }

            // Only units under the first checked company are taken, and the loop stops after that
            // company. ContainsKey skips a repeated unit id.
            completeUnitIds = new Dictionary<int, string>();
            foreach (TreeViewItem CompItem in Companies.Items)
            {
                if (((TreeViewCheckableItem)CompItem.Header).chSelect.IsChecked.Value)
                {
                    foreach (TreeViewItem UnitItem in CompItem.Items)
                    {
                        if(((TreeViewCheckableItem)UnitItem.Header).chSelect.IsChecked.Value)
                            if (!completeUnitIds.ContainsKey( int.Parse (((TreeViewCheckableItem)UnitItem.Header).Tag.ToString())))
                                completeUnitIds.Add( int.Parse( ((TreeViewCheckableItem)UnitItem.Header).Tag.ToString()),((TreeViewCheckableItem)UnitItem.Header).TextLabel.Content.ToString());
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Builds one MachineRecord per machine type. Each record's columns form one block per
        /// period, and within a block there is one column per unit layer. Rows are material and
        /// field entries, filled from one production data fetch per period and machine type.
        /// </summary>
        private void MakeReport_SemiProduct()
        {
            string _company = StringResources.StringTable.GetString(36382) + completeCompName;

            // ReportManager is created from the selected company, so it must follow
            // StartReporting.
            ReportManager = new ReportManager(completeCompId, Client, Wcf);
            MachineRecords = new List<MachineRecord>();
            Dictionary<string, int> indexes = new Dictionary<string, int>();
            Dictionary<string, int> Totalindexes = new Dictionary<string, int>();

            foreach (int machinetype in MachineTypes.Keys)
            {
                MachineRecord record = new MachineRecord();
                record.Name = MachineTypes[machinetype];

                // Each period adds one Header key, formatted from its type. The same formatting is
                // repeated below to find the key again, so both switch blocks must produce
                // identical strings.
                if (ReportTimes.Count > 0)
                {
                    foreach (ReportTime ReportTime in ReportTimes)
                    {
                        string tempDate = "";
                        switch (ReportTime.Type)
                        {
                            case TimeType.Daily:
                                tempDate = StringResources.StringTable.GetString(36420) + utility.ShamsiGetDayName(ReportTime.Start) + StringResources.StringTable.GetString(36442) + utility.MiladiToShamsi(ReportTime.Start) + StringResources.StringTable.GetString(36448);
                                break;
                            case TimeType.weekly:
                                tempDate = StringResources.StringTable.GetString(36456) + utility.MiladiToShamsi(ReportTime.Start) + StringResources.StringTable.GetString(36480) + utility.MiladiToShamsi(ReportTime.End) + StringResources.StringTable.GetString(36492);
                                break;
                            case TimeType.Monthly:
                                tempDate = StringResources.StringTable.GetString(36500) + utility.ShamsiGetMonthName(ReportTime.Start) + StringResources.StringTable.GetString(36522) + utility.ShamsiGetYear(utility.MiladiToShamsi(ReportTime.Start)) + StringResources.StringTable.GetString(36528);
                                break;
                            case TimeType.Yearly:
                                tempDate = StringResources.StringTable.GetString(36536) + utility.ShamsiGetYear(utility.MiladiToShamsi(ReportTime.Start)) + StringResources.StringTable.GetString(36558);
                                break;
                            case TimeType.Custom:
                                if (ReportTime.Start != ReportTime.End)
                                    tempDate = StringResources.StringTable.GetString(36566) + utility.MiladiToShamsi(ReportTime.Start) + StringResources.StringTable.GetString(36576) + utility.MiladiToShamsi(ReportTime.End);
                                else
                                    tempDate = utility.ShamsiGetDayName(ReportTime.Start) + StringResources.StringTable.GetString(36594) + utility.MiladiToShamsi(ReportTime.Start);
                                break;
                        }

                        record.Header.Add(tempDate, new Dictionary<string, List<string>>());
                    }
                }


                Report_Form_Production form = null;

                try
                {
                    // The form layout does not depend on the period, so it is fetched once per
                    // machine type with DateTime.Now for both dates.
                    form = ReportManager.Report_GetProductFormInfo( machinetype, completeUnitIds.Keys.ToList(), DateTime.Now, DateTime.Now);
                }
                catch(Exception ex)
                {
                    MessageBox mm2 = new MessageBox(ex.Message.ToString());
                    mm2.Show();
                    // An error stops the whole method. Machine types not yet processed are skipped
                    // and no viewer opens.
                    return;
                }
                // ii counts columns across all periods. For each period, indexes holds its first
                // column and Totalindexes the column one past its last.
                int ii = 0;
                foreach (string tempDate in record.Header.Keys)
                {
                    // Example: two periods and two units with 3 and 2 layers give 5 columns per
                    // period. The first period spans 0 to 5, the second 5 to 10, and ii ends at
                    // 10.
                    indexes[tempDate] = ii;
                    foreach (KeyValuePair<int, string> unit in form.Units.Keys)
                    {
                        string uName = unit.Value;
                        // An empty unit name is replaced by a string-table text so the header key
                        // is not empty.
                        if (uName == "")
                            uName = StringResources.StringTable.GetString(36600);

                        record.Header[tempDate].Add(uName, new List<string>());
                        foreach (KeyValuePair<int, string> Llayer in form.Units[unit])
                        {
                            ii++;
                            record.Header[tempDate][uName].Add(Llayer.Value);
                        }
                    }
                    Totalindexes[tempDate] = ii;
                }


                // A second pass walks the same order to record the layer key of each column. It is
                // later paired with each material or field key to look up values.
                int[] unitIds = new int[ii];
                int index = -1;
                foreach (string tempDate in record.Header.Keys)
                {
                    foreach (KeyValuePair<int, string> unit in form.Units.Keys)
                    {
                        foreach (KeyValuePair<int, string> Llayer in form.Units[unit])
                        {
                            index++;
                            unitIds[index] = Llayer.Key;
                        }
                    }
                }


                // One row per second-level material and then per field, each with ii zero-filled
                // cells. counter counts these rows.
                int counter = 0;
                foreach (string L1Material in form.Materials.Keys)
                {
                    record.Data.Add(L1Material, new Dictionary<string, double[]>());

                    foreach (KeyValuePair<int, string> L2Meterial in form.Materials[L1Material])
                    {
                        record.Data[L1Material].Add(L2Meterial.Value, new double[ii]);
                        counter++;
                        for (int i = 0; i < ii; i++)
                            record.Data[L1Material][L2Meterial.Value][i] = 0;
                    }
                }
                foreach (string L1Field in form.Fields.Keys)
                {
                    record.Data.Add(L1Field, new Dictionary<string, double[]>());
                    foreach (KeyValuePair<int, string> L2Field in form.Fields[L1Field])
                    {
                        record.Data[L1Field].Add(L2Field.Value, new double[ii]);
                        counter++;
                        for (int i = 0; i < ii; i++)
                            record.Data[L1Field][L2Field.Value][i] = 0;
                    }
                }

                // RowCount is the data row count plus 5.
                record.RowCount = counter + 5;
                // Fetches the data for each period and writes it only into that period's column
                // block.
                foreach (ReportTime ReportTime in ReportTimes)
                {
                    Report_Data_Production Data = null;
                    string tempDate = "";
                    switch (ReportTime.Type)
                    {
                        case TimeType.Daily:
                            tempDate = StringResources.StringTable.GetString(36606) + utility.ShamsiGetDayName(ReportTime.Start) + StringResources.StringTable.GetString(36628) + utility.MiladiToShamsi(ReportTime.Start) + StringResources.StringTable.GetString(36634);
                            break;
                        case TimeType.weekly:
                            tempDate = StringResources.StringTable.GetString(36642) + utility.MiladiToShamsi(ReportTime.Start) + StringResources.StringTable.GetString(36666) + utility.MiladiToShamsi(ReportTime.End) + StringResources.StringTable.GetString(36678);
                            break;
                        case TimeType.Monthly:
                            tempDate = StringResources.StringTable.GetString(36686) + utility.ShamsiGetMonthName(ReportTime.Start) + StringResources.StringTable.GetString(36708) + utility.ShamsiGetYear(utility.MiladiToShamsi(ReportTime.Start)) + StringResources.StringTable.GetString(36714);
                            break;
                        case TimeType.Yearly:
                            tempDate = StringResources.StringTable.GetString(36722) + utility.ShamsiGetYear(utility.MiladiToShamsi(ReportTime.Start)) + StringResources.StringTable.GetString(36744);
                            break;
                        case TimeType.Custom:
                            if (ReportTime.Start != ReportTime.End)
                                tempDate = StringResources.StringTable.GetString(36752) + utility.MiladiToShamsi(ReportTime.Start) + StringResources.StringTable.GetString(36762) + utility.MiladiToShamsi(ReportTime.End);
                            else
                                tempDate = utility.ShamsiGetDayName(ReportTime.Start) + StringResources.StringTable.GetString(36780) + utility.MiladiToShamsi(ReportTime.Start);
                            break;
                    }
                    // Custom End is moved past the last chosen day for the fetch only. The stored
                    // ReportTime keeps the chosen end date, so every machine type fetches and
                    // labels the same period.
                    DateTime end = ReportTime.End;
                    if (ReportTime.Type == TimeType.Custom)
                        end += new TimeSpan(1, 0, 0, 0);
                    try
                    {
                        // Production data is fetched per period for this machine type and the
                        // selected units.
                        Data = Client.Report_GetData_Production(Wcf.UserId, completeCompId, machinetype, completeUnitIds.Keys.ToArray(), ReportTime.Start, end);
                    }
                    catch (Exception ex)
                    {
                        MessageBox mm2 = new MessageBox(ex.Message.ToString());
                        mm2.Show();
                        return;
                    }
                    // Values are looked up by the key pair (column layer key, material key). Pairs
                    // the service does not return keep 0.
                    foreach (string L1Material in form.Materials.Keys)
                    {
                        foreach (KeyValuePair<int, string> L2Material in form.Materials[L1Material])
                        {
                            for (int i = indexes[tempDate]; i < Totalindexes[tempDate]; i++)
                            {
                                KeyValuePair<int, int> uniqu = new KeyValuePair<int, int>(unitIds[i], L2Material.Key);
                                if (Data.Materials.ContainsKey(uniqu))
                                    record.Data[L1Material][L2Material.Value][i] = Data.Materials[uniqu];
                            }
                        }
                    }

                    // Fields are filled the same way, keyed by (column layer key, field key).
                    foreach (string L1Field in form.Fields.Keys)
                    {
                        foreach (KeyValuePair<int, string> L2Field in form.Fields[L1Field])
                        {
                            for (int i = indexes[tempDate]; i < Totalindexes[tempDate]; i++)
                            {
                                KeyValuePair<int, int> uniqu = new KeyValuePair<int, int>(unitIds[i], L2Field.Key);
                                if (Data.Fields.ContainsKey(uniqu))
                                    record.Data[L1Field][L2Field.Value][i] = Data.Fields[uniqu];
                            }
                        }
                    }
                }
                // The record is added only after all periods succeeded. An earlier failure returns
                // before this line.
                MachineRecords.Add(record);
            }
            try
            {
                // The layout is constructed from all machine records before the viewer opens the
                // file path built below from the application startup path.
                MachineReport.MachineReportLayout report = new MachineReport.MachineReportLayout(MachineRecords, _company);
                ExellView Ef = new ExellView(System.Windows.Forms.Application.StartupPath + StringResources.StringTable.GetString(36786));
                // Ef_FormClosed is attached before the next line walks a fixed chain of Parent
                // casts up to the host Window and hides it. Any change to the nesting of this
                // control breaks that cast chain.
                Ef.FormClosed += new System.Windows.Forms.FormClosedEventHandler(Ef_FormClosed);
                ((Window)((Grid)((ScrollViewer)((Grid)((ReportSetting)((Grid)((Grid)((TafkikyReport)((Grid)((Grid)this.Parent).Parent).Parent).Parent).Parent).Parent).Parent).Parent).Parent).Parent).Hide();

                // The viewer is shown without blocking; the host Window comes back only through
                // Ef_FormClosed.
                Ef.Show();
            }
            catch (Exception ex)
            {
                MessageBox mm2 = new MessageBox(ex.Message.ToString());
                mm2.Show();
            }
        }

        /// <summary>
        /// Walks the same Parent chain as the report methods and shows the host Window again once
        /// the spreadsheet viewer closes.
        /// </summary>
        void Ef_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            ((Window)((Grid)((ScrollViewer)((Grid)((ReportSetting)((Grid)((Grid)((TafkikyReport)((Grid)((Grid)this.Parent).Parent).Parent).Parent).Parent).Parent).Parent).Parent).Parent).Parent).Show();
        }


        /// <summary>
        /// Builds one sheet in which each period has a block with one column per supplier. Rows
        /// follow a four-level material hierarchy, and values come from one delivery data fetch per
        /// period.
        /// </summary>
        private void MakeReport_MatarialDelivery()
        {
            ReportManager = new ReportManager(completeCompId, Client, Wcf);

            string _company = StringResources.StringTable.GetString(36810) + completeCompName;
            ReportModels.DeliveryReportModel ExcelManager = new ReportModels.DeliveryReportModel();
                // Header keys are formatted before any fetch, so a custom period's label still
                // shows the chosen end date.
                if (ReportTimes.Count > 0)
                {
                    foreach (ReportTime ReportTime in ReportTimes)
                    {
                        string tempDate = "";
                        switch (ReportTime.Type)
                        {
                            case TimeType.Daily:
                                tempDate = StringResources.StringTable.GetString(36848) + utility.ShamsiGetDayName(ReportTime.Start) + StringResources.StringTable.GetString(36870) + utility.MiladiToShamsi(ReportTime.Start) + StringResources.StringTable.GetString(36876);
                                break;
                            case TimeType.weekly:
                                tempDate = StringResources.StringTable.GetString(36884) + utility.MiladiToShamsi(ReportTime.Start) + StringResources.StringTable.GetString(36908) + utility.MiladiToShamsi(ReportTime.End) + StringResources.StringTable.GetString(36920);
                                break;
                            case TimeType.Monthly:
                                tempDate = StringResources.StringTable.GetString(36928) + utility.ShamsiGetMonthName(ReportTime.Start) + StringResources.StringTable.GetString(36950) + utility.ShamsiGetYear(utility.MiladiToShamsi(ReportTime.Start)) + StringResources.StringTable.GetString(36956);
                                break;
                            case TimeType.Yearly:
                                tempDate = StringResources.StringTable.GetString(36964) + utility.ShamsiGetYear(utility.MiladiToShamsi(ReportTime.Start)) + StringResources.StringTable.GetString(36986);
                                break;
                            case TimeType.Custom:
                                if (ReportTime.Start != ReportTime.End)
                                    tempDate = StringResources.StringTable.GetString(36994) + utility.MiladiToShamsi(ReportTime.Start) + StringResources.StringTable.GetString(37004) + utility.MiladiToShamsi(ReportTime.End);
                                else
                                    tempDate = utility.ShamsiGetDayName(ReportTime.Start) + StringResources.StringTable.GetString(37022) + utility.MiladiToShamsi(ReportTime.Start);
                                break;
                        }

                        ExcelManager.Header.Add(tempDate, new List<string>());
                    }
                }
                Report_Form_Delivery Actors = null;
                try
                {
                    // The supplier list and material hierarchy are fetched once for the selected
                    // units. They define the columns and rows for every period.
                    Actors = Client.Report_GetForm_Delivery(Wcf.UserId,  completeUnitIds.Keys.ToArray());
                }
                catch (Exception ex)
                {
                    MessageBox mm = new MessageBox(ex.Message.ToString());
                      mm.Show();
                      return;
        
                }
                    // counter ends as periods × suppliers, the total column count.
                    int counter = 0;
                    foreach (string tempDate in ExcelManager.Header.Keys)
                    {
                        foreach (KeyValuePair<int, string> Supplier in Actors.Units)
                        {
                            string uName = Supplier.Value;
                            if (uName == "")
                                uName = StringResources.StringTable.GetString(37028);

                            ExcelManager.Header[tempDate].Add(uName);
                            counter++;
                        }
                    }
                    // Column i holds supplier unitIds[i]. The pattern repeats once per period
                    // block in Header order.
                    int[] unitIds = new int[counter];
                    int ii = -1;
                    foreach (string tempDate in ExcelManager.Header.Keys)
                    {
                        foreach (KeyValuePair<int, string> Supplier in Actors.Units)
                        {
                            ii++;
                            unitIds[ii] = Supplier.Key;
                        }
                    }
                    // Rows are keyed by the display names of the four levels. Every leaf gets a
                    // zero-filled array with one cell per column.
                    foreach (KeyValuePair<int, string> first in Actors.Materials.Keys)
                    {
                        ExcelManager.Data.Add(first.Value, new Dictionary<string, Dictionary<string, Dictionary<string, double[]>>>());

                        foreach (KeyValuePair<int, string> second in Actors.Materials[first].Keys)
                        {
                            ExcelManager.Data[first.Value].Add(second.Value, new Dictionary<string, Dictionary<string, double[]>>());
                            foreach (KeyValuePair<int, string> third in Actors.Materials[first][second].Keys)
                            {
                                ExcelManager.Data[first.Value][second.Value].Add(third.Value, new Dictionary<string, double[]>());
                                foreach (KeyValuePair<int,string> fourth in Actors.Materials[first][second][third])
                                {
                                    ExcelManager.Data[first.Value][second.Value][third.Value].Add(fourth.Value, new double[counter]);
                                    for (int i = 0; i < counter; i++)
                                        ExcelManager.Data[first.Value][second.Value][third.Value][fourth.Value][i] = 0;
                                }
                            }
                        }
                    }
                // Periods are processed in list order, which matches the order of the header
                // blocks.
                foreach (ReportTime ReportTime in ReportTimes)
                    {
                        Dictionary<int, Dictionary<int, Dictionary<int, Dictionary<int, Dictionary<int, double>>>>> Data = null;
                        try
                        {
                            // The day is added inside the try, before the fetch. The stored custom
                            // End is changed.
                            if (ReportTime.Type == TimeType.Custom)
                                ReportTime.End += new TimeSpan(1, 0, 0, 0);
                            Data = Client.Report_GetData_Delivery(Wcf.UserId, completeUnitIds.Keys.ToArray(), ReportTime.Start, ReportTime.End);
                        }
                        catch (Exception ex)
                        {
                            MessageBox mm = new MessageBox(ex.Message.ToString());
                            mm.Show();
                            return;
                        }

                        // Each period's data is written into its own block of supplier columns,
                        // the blocks following ReportTimes as the headers do.
                        int start = ReportTimes.IndexOf(ReportTime) * Actors.Units.Length;
                        // Example: with 3 periods and 4 suppliers, the third period (index 2)
                        // writes columns 8 to 11.
                        for (int i = start; i < start + Actors.Units.Length; i++)
                        {
                            foreach (KeyValuePair<int, string> first in Actors.Materials.Keys)
                            {
                                foreach (KeyValuePair<int, string> second in Actors.Materials[first].Keys)
                                {
                                    foreach (KeyValuePair<int, string> third in Actors.Materials[first][second].Keys)
                                    {
                                        foreach (KeyValuePair<int, string> fourth in Actors.Materials[first][second][third])
                                        {
                                            // Data is keyed supplier, then the four material level
                                            // keys. A value is copied only when every level is
                                            // present; otherwise the cell stays 0.
                                            if (Data.ContainsKey(unitIds[i]))
                                                if (Data[unitIds[i]].ContainsKey(first.Key ))
                                                    if (Data[unitIds[i]][first.Key].ContainsKey(second.Key))
                                                        if (Data[unitIds[i]][first.Key][second.Key].ContainsKey(third.Key))
                                                            if (Data[unitIds[i]][first.Key][second.Key][third.Key].ContainsKey(fourth.Key))
                                                                ExcelManager.Data[first.Value][second.Value][third.Value][fourth.Value][i] = Data[unitIds[i]][first.Key][second.Key][third.Key][fourth.Key];
                                        }
                                    }
                                }
                            }
                        }
                    }
            // The sheet title is set on the model before ExcelReport2.ReportLayout is built from
            // it. After that the host Window is hidden and the viewer opens.
            try
            {
                ExcelManager.Title = _company;
                ExcelReport2.ReportLayout report = new ExcelReport2.ReportLayout(ExcelManager);
                ExellView Ef = new ExellView(System.Windows.Forms.Application.StartupPath + StringResources.StringTable.GetString(37034));
                Ef.FormClosed += new System.Windows.Forms.FormClosedEventHandler(Ef_FormClosed);
                ((Window)((Grid)((ScrollViewer)((Grid)((ReportSetting)((Grid)((Grid)((TafkikyReport)((Grid)((Grid)this.Parent).Parent).Parent).Parent).Parent).Parent).Parent).Parent).Parent).Parent).Hide();
                Ef.Show();
            }
            catch (Exception ex)
            {
                MessageBox mm = new MessageBox(ex.Message.ToString());
                mm.Show();
            }
        
        }

        /// <summary>
        /// Builds one report section per period. Each section gets its own header columns and its
        /// rows as returned by the service, and the sections are then passed together to the
        /// spreadsheet builder.
        /// </summary>
        private void MakeReport_UsedMatarial()
        {
            

            ReportManager = new ReportManager(completeCompId, Client, Wcf);

            string _company = StringResources.StringTable.GetString(37058) + completeCompName;

            // If no period is checked, Sections stays empty and the builder below still runs with
            // it.
            List<ExcelReport3.ReportSection> Sections = new List<ExcelReport3.ReportSection>();
            Dictionary<string, Dictionary<string, Dictionary<string, string[]>>> ReportPack = null;
            if (ReportTimes.Count > 0)
            {
                
                foreach (ReportTime ReportTime in ReportTimes)
                {
                    // A new section per period, so periods do not share headers or rows.
                    ExcelReport3.ReportSection ExcelManager = new ExcelReport3.ReportSection();
                    string tempDate = "";
                    switch (ReportTime.Type)
                    {
                        case TimeType.Daily:
                            tempDate = StringResources.StringTable.GetString(37096) + utility.ShamsiGetDayName(ReportTime.Start) + StringResources.StringTable.GetString(37118) + utility.MiladiToShamsi(ReportTime.Start) + StringResources.StringTable.GetString(37124);
                            break;
                        case TimeType.weekly:
                            tempDate = StringResources.StringTable.GetString(37132) + utility.MiladiToShamsi(ReportTime.Start) + StringResources.StringTable.GetString(37156) + utility.MiladiToShamsi(ReportTime.End) + StringResources.StringTable.GetString(37168);
                            break;
                        case TimeType.Monthly:
                            tempDate = StringResources.StringTable.GetString(37176) + utility.ShamsiGetMonthName(ReportTime.Start) + StringResources.StringTable.GetString(37198) + utility.ShamsiGetYear(utility.MiladiToShamsi(ReportTime.Start)) + StringResources.StringTable.GetString(37204);
                            break;
                        case TimeType.Yearly:
                            tempDate = StringResources.StringTable.GetString(37212) + utility.ShamsiGetYear(utility.MiladiToShamsi(ReportTime.Start)) + StringResources.StringTable.GetString(37234);
                            break;
                        case TimeType.Custom:
                            if (ReportTime.Start != ReportTime.End)
                                tempDate = StringResources.StringTable.GetString(37242) + utility.MiladiToShamsi(ReportTime.Start) + StringResources.StringTable.GetString(37252) + utility.MiladiToShamsi(ReportTime.End);
                            else
                                tempDate = utility.ShamsiGetDayName(ReportTime.Start) + StringResources.StringTable.GetString(37270) + utility.MiladiToShamsi(ReportTime.Start);
                            break;
                    }

                    // The label is added before the custom end shift below, so it shows the chosen
                    // end date.
                    ExcelManager.Header.Add(tempDate, new List<string>());

                    try
                    {
                        if (ReportTime.Type == TimeType.Custom)
                            ReportTime.End += new TimeSpan(1, 0, 0, 0);
                        // Report_Use returns nested string keys three levels deep down to string
                        // arrays. The shift applied to a custom End is kept in ReportTimes, which
                        // StartReporting rebuilds on the next Accept.
                        ReportPack = Client.Report_Use(Wcf.UserId, completeUnitIds.Keys.ToArray(), ReportTime.Start, ReportTime.End);
                    }
                    catch (Exception ex)
                    {
                        MessageBox mm = new MessageBox(ex.Message.ToString());
                        mm.Show();
                        return;
                    }

                    int counter = 0;
                    // Column names are read from the list under a fixed three-key path whose keys
                    // come from the string table. Empty names are replaced by a string-table text.
                    foreach (string key in ReportPack[StringResources.StringTable.GetString(37276)][StringResources.StringTable.GetString(37282)][StringResources.StringTable.GetString(37288)])
                    {
                        string uName = key;
                        if (uName == "")
                            uName = StringResources.StringTable.GetString(37294);
                        ExcelManager.Header[tempDate].Add(uName);
                        counter++;
                    }
                    int counter2 = 0;
                    foreach (string first in ReportPack.Keys)
                    {
                        // One first-level key, taken from the string table, is kept out of the
                        // data rows.
                        if (first != StringResources.StringTable.GetString(37300))
                        {
                            // A first-level group is created only when it has second-level
                            // entries. The later ContainsKey checks skip groups that were not
                            // created.
                            if (!ExcelManager.Data.ContainsKey(first) && ReportPack[first].Count > 0)
                                    ExcelManager.Data.Add(first, new Dictionary<string, Dictionary<string, string[]>>());
                                foreach (string second in ReportPack[first].Keys)
                                {
                                    if (ExcelManager.Data.ContainsKey(first))
                                        if (!ExcelManager.Data[first].ContainsKey(second))
                                            ExcelManager.Data[first].Add(second, new Dictionary<string, string[]>());
                                    foreach (string third in ReportPack[first][second].Keys)
                                    {
                                        if (ExcelManager.Data.ContainsKey(first))
                                            if (ExcelManager.Data[first].ContainsKey(second))
                                                if (!ExcelManager.Data[first][second].ContainsKey(third))
                                                {
                                                    // Each third-level entry becomes one row. If the
                                                    // same key appears again, the first row is kept.
                                                    ExcelManager.Data[first][second].Add(third, ReportPack[first][second][third]);
                                                    counter2++;
                                                }
                                    }
                                }
                        }
                    }
                    // RowCount is the number of rows added plus 5.
                    ExcelManager.RowCount = counter2 + 5;
                    ExcelManager.Title = _company;
                    Sections.Add(ExcelManager);
                }

            }
            try
            {
                // ExcelReport3.ExcelReportBuilder receives every section with the company title.
                // After that the host Window is hidden and the viewer opens the file path built
                // from the startup path, as in the other builders.
                ExcelReport3.ExcelReportBuilder report = new ExcelReport3.ExcelReportBuilder(Sections, _company);
                ExellView Ef = new ExellView(System.Windows.Forms.Application.StartupPath + StringResources.StringTable.GetString(37306));
                Ef.FormClosed += new System.Windows.Forms.FormClosedEventHandler(Ef_FormClosed);
                ((Window)((Grid)((ScrollViewer)((Grid)((ReportSetting)((Grid)((Grid)((TafkikyReport)((Grid)((Grid)this.Parent).Parent).Parent).Parent).Parent).Parent).Parent).Parent).Parent).Parent).Hide();

                Ef.Show();
            }
            catch (Exception ex)
            {
                MessageBox mm = new MessageBox(ex.Message.ToString());
                mm.Show();
            }
        }
    }
}
