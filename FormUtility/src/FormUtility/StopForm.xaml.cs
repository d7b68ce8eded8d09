/*
 * A WPF user control for recording production stops. The user picks a unit, a machine type and a
 * machine, and the control then lists that machine's event records as ReasonControl rows, each
 * with its own save and delete. Generate must run first: it stores the service client and manager
 * in static fields, loads the machine types and the event and reason lookup tables, then fills the
 * unit combo. Choosing a unit fetches its machines once into the static Machines cache. The
 * current selection is kept in ut, m and mc, where -1 means none, and Update shows nothing until
 * all three are set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using UtilityBase;

namespace FormUtility
{
    public partial class StopForm : UserControl
    {
        /// <summary>
        /// Moment used as both ends of the query range while the date filter is off; set by
        /// Generate and UpdateCurrentTime.
        /// </summary>
        private DateTime dt;
        /// <summary>
        /// Selected machine type id, or -1 when none is selected.
        /// </summary>
        private int m = -1;
        private Utility mt = new Utility();
        private string username;
        /// <summary>
        /// Selected unit id, or -1 when none is selected.
        /// </summary>
        private int ut = -1;

        public StopForm()
        {
            InitializeComponent();
            // Machines and MachineTypes are static, so constructing any StopForm replaces the
            // cache shared by every instance.
            Machines = new Dictionary<int, Dictionary<int, Dictionary<int, string>>>();
            MachineTypes = new Dictionary<int, string>();
            UnitBox.lbl.Content = "واحد تولیدی :";
            MachineTypeBox.lbl.Content = "نوع دستگاه :";
            MachineBox.lbl.Content = "دستگاه :";
            UnitBox.cmb.SelectionChanged += UnitBox_SelectionChanged;
            MachineTypeBox.cmb.SelectionChanged += MachineTypeBox_SelectionChanged;
            MachineBox.cmb.SelectionChanged += MachineBox_SelectionChanged;
            // Both calendars start on today, so turning on the filter without picking dates
            // queries today only.
            FromCalendar.SetTime(DateTime.Now);
            ((Button) FromCalendar.FindName("Today")).Click += FromCalendar_Loaded;
            ((Button) ToCalendar.FindName("Today")).Click += FromCalendar_Loaded;
            ((Button) FromCalendar.FindName("DayButton")).Click += FromCalendar_Loaded;
            ((Button) ToCalendar.FindName("DayButton")).Click += FromCalendar_Loaded;
            ToCalendar.SetTime(DateTime.Now);
        }

        /// <summary>
        /// Handles the calendars' Today and DayButton buttons; a date change only matters when the
        /// date-range filter is active.
        /// </summary>
        private void FromCalendar_Loaded(object sender, RoutedEventArgs e)
        {
            if (FilterCheckBox.IsChecked.Value)
                Update();
        }

        #region Unit

        /// <summary>
        /// Static members are shared by all instances; Generate sets Wcf and Client, and
        /// UpdateUnitCombo sets Units.
        /// </summary>
        public static Dictionary<int, string> Units;
        public static LorrivioWcfManager Wcf;
        public static LorrivioServiceClient Client;

        private void UnitBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Resetting before the null check means a cleared selection leaves no stale unit id
            // behind.
            ut = -1;
            if (UnitBox.cmb.SelectedItem == null) return;
            // Tag holds the int key stored by UpdateUnitCombo, read back through ToString.
            ut = int.Parse(((ComboBoxItem) UnitBox.cmb.SelectedItem).Tag.ToString());
            // The unit's entry is added before fetching, so its machines are requested from the
            // service only the first time the unit is chosen.
            if (!Machines.ContainsKey(ut))
            {
                Machines.Add(ut, new Dictionary<int, Dictionary<int, string>>());
                // One detail call is made per machine to learn its TypeId, which groups them as
                // Machines[unit][type][machineId] = name. For example, unit 3 with machines 10 and
                // 11 of type 1 and machine 12 of type 2 gives Machines[3] = {1: {10, 11}, 2:
                // {12}}. A machine id listed twice makes Add throw.
                var temp = Client.Setting_Department_GetMachineList(ut);
                if (temp.Length > 0)
                    foreach (var item in temp)
                    {
                        var md = Client.Setting_Department_GetMachineDetail(item.Id);
                        if (!Machines[ut].ContainsKey(md.TypeId))
                            Machines[ut].Add(md.TypeId, new Dictionary<int, string>());
                        Machines[ut][md.TypeId].Add(item.Id, item.Name);
                    }
            }
            // Refills the machine combo for the new unit; selecting its first item raises
            // MachineBox_SelectionChanged, which also calls Update.
            UpdateMachineTypeBox();
            Update();
        }

        #endregion

        #region MachineType

        public static Dictionary<int, string> MachineTypes;

        private void MachineTypeBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m = -1;
            if (MachineTypeBox.cmb.SelectedItem == null) return;
            m = int.Parse(((ComboBoxItem) MachineTypeBox.cmb.SelectedItem).Tag.ToString());
            // Update is not called here directly; it is reached when refilling the machine combo
            // changes its selection.
            UpdateMachineTypeBox();
        }

        #endregion

        /// <summary>
        /// Rebuilds the machine combo from the cached Machines entry for the current unit and type.
        /// </summary>
        private void UpdateMachineTypeBox()
        {
            MachineBox.cmb.Items.Clear();
            // With no unit or no type the machine combo is left empty.
            if (m == -1 || ut == -1) return;

            if (Machines.ContainsKey(ut))
                if (Machines[ut].ContainsKey(m))
                    foreach (var key in Machines[ut][m].Keys)
                    {
                        var item = new ComboBoxItem();
                        item.Tag = key;
                        item.Content = Machines[ut][m][key];
                        MachineBox.cmb.Items.Add(item);
                    }

            // Selecting the first machine raises MachineBox_SelectionChanged, so the rows reload.
            if (MachineBox.cmb.Items.Count > 0)
                MachineBox.cmb.SelectedIndex = 0;

            if (MachineBox.cmb.SelectedIndex > -1)
                mc = int.Parse(((ComboBoxItem) MachineBox.cmb.SelectedItem).Tag.ToString());
        }

        #region Machine

        /// <summary>
        /// Lookup tables rebuilt by Generate; Data maps event id to reason-type id to a list of
        /// subtype ids.
        /// </summary>
        public static Dictionary<int, string> Events;
        public static Dictionary<int, string> ReasonTypes;
        public static Dictionary<int, string> SubTypes;
        public static Dictionary<int, string> Reasones;
        public static Dictionary<int, Dictionary<int, List<int>>> Data;
        /// <summary>
        /// Selected machine id, or -1 when none is selected.
        /// </summary>
        private int mc = -1;

        private void MachineBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            mc = -1;
            if (MachineBox.cmb.SelectedItem == null) return;
            mc = int.Parse(((ComboBoxItem) MachineBox.cmb.SelectedItem).Tag.ToString());
            Update();
        }

        #endregion

        /** Public Method **/
        public void UpdateCurrentTime(DateTime time)
        {
            // Unchecking the filter makes Update query the new moment instead of the calendar
            // range.
            dt = time;
            if (FilterCheckBox.IsChecked.Value)
                FilterCheckBox.IsChecked = false;
            Update();
        }
        public void UpdateCompany(int CompanyId)
        {
            // Clears the shown rows and rebuilds the unit list for the new company; relies on Wcf
            // set by an earlier Generate.
            CompId = CompanyId;
            StkReasons.Children.Clear();
            UpdateUnitCombo();
        }

        /** Method **/
        public void Generate(string Username, int CompanyId, LorrivioWcfManager wcf, LorrivioServiceClient client,
            DateTime time)
        {
            dt = time;
            username = Username;
            CompId = CompanyId;
            Wcf = wcf;
            Client = client;
            // ToDictionary throws if the service returns two machine types with the same id.
            MachineTypes = Client.Setting_Department_GetMachineTypes().ToDictionary(e => e.Id, e => e.Name);
            MachineTypeBox.cmb.Items.Clear();
            foreach (var key in MachineTypes.Keys)
            {
                var item = new ComboBoxItem();
                item.Tag = key;
                item.Content = MachineTypes[key];
                MachineTypeBox.cmb.Items.Add(item);
            }
            // On the first call the first type is chosen and m is read from it; later calls assign
            // the kept m as SelectedValue instead.
            if (m == -1)
            {
                MachineTypeBox.cmb.SelectedIndex = 0;
                if (MachineTypeBox.cmb.SelectedItem != null)
                    m = int.Parse(((ComboBoxItem)MachineTypeBox.cmb.SelectedItem).Tag.ToString());
            }
            else
            {
                MachineTypeBox.cmb.SelectedValue = m;
            }
            // The lookup tables are replaced on every Generate, not merged.
            Events = new Dictionary<int, string>();
            Reasones = new Dictionary<int, string>();
            ReasonTypes = new Dictionary<int, string>();
            SubTypes = new Dictionary<int, string>();
            Data = new Dictionary<int, Dictionary<int, List<int>>>();
            // The result nests event, then reason type, then subtypes. The same reason type or
            // subtype can appear under several events, so the name tables keep the first name and
            // Data skips repeats. For example, subtype 5 under events 1 and 2 is named once but
            // listed in both Data[1] and Data[2].
            var temp = Client.Setting_Events_GetList(Wcf.UserId);
            foreach (var e in temp.Keys)
            {
                if (!Data.ContainsKey(e.Id))
                    Data.Add(e.Id, new Dictionary<int, List<int>>());
                if (!Events.ContainsKey(e.Id))
                    Events.Add(e.Id, e.Name);
                foreach (var rt in temp[e].Keys)
                {
                    if (!ReasonTypes.ContainsKey(rt.Id))
                        ReasonTypes.Add(rt.Id, rt.Name);
                    if (!Data[e.Id].ContainsKey(rt.Id))
                        Data[e.Id].Add(rt.Id, new List<int>());
                    foreach (var item in temp[e][rt])
                    {
                        if (!SubTypes.ContainsKey(item.Id))
                            SubTypes.Add(item.Id, item.Name);
                        if (!Data[e.Id][rt.Id].Contains(item.Id))
                            Data[e.Id][rt.Id].Add(item.Id);
                    }
                }
            }
            // Filling the unit combo selects its first unit, which starts the cascade of machine
            // loading and Update.
            UpdateUnitCombo();
        }

        /// <summary>
        /// Cache of unit id to machine type id to machine id to name, filled by
        /// UnitBox_SelectionChanged.
        /// </summary>
        public static Dictionary<int, Dictionary<int, Dictionary<int, string>>> Machines;
        private int CompId;

        private void UpdateUnitCombo()
        {
            // Units come from the manager's access map for ProductionStop, taken for the current
            // company.
            Units = Wcf.MyUnitsOfCompany[AccessEnum.ProductionStop][CompId];
            UnitBox.cmb.Items.Clear();
            foreach (var key in Units.Keys)
            {
                var item = new ComboBoxItem();
                item.Tag = key;
                item.Content = Units[key];
                UnitBox.cmb.Items.Add(item);
            }
            if (UnitBox.cmb.Items.Count > 0)
                UnitBox.cmb.SelectedIndex = 0;
        }

        /// <summary>
        /// Clears the rows before the check, so an incomplete selection shows an empty list.
        /// </summary>
        private void Update()
        {
            StkReasons.Children.Clear();
            if (m == -1 || ut == -1 || mc == -1)
                return;

            // With the filter off, from and to are both dt, a single moment.
            var from = dt;
            var to = dt;
            if (FilterCheckBox.IsChecked.Value)
            {
                // The calendars' selected days are converted with mt.ShamsiToMiladi before the
                // query.
                from = mt.ShamsiToMiladi(FromCalendar.SelectedDay);
                to = mt.ShamsiToMiladi(ToCalendar.SelectedDay);
            }

            var temp = Client.Department_GetEventData(Wcf.UserId, mc, from, to);
            foreach (var e in temp)
            {
                // Each row captures the unit, type and machine selected at this moment.
                var control = new ReasonControl(e, ut, m, mc);
                control.SaveLabel.MouseLeftButtonUp += SaveLabel_MouseLeftButtonUp;
                control.DeleteLabel.MouseLeftButtonUp += DeleteLabel_MouseLeftButtonUp;
                StkReasons.Children.Add(control);
            }
        }

        private void DeleteLabel_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Walks up from the clicked label to its ReasonControl, so this cast depends on the
            // label sitting inside StackPanel, StackPanel in that control's layout; any change
            // there throws InvalidCastException.
            var reasonControl = (ReasonControl)((StackPanel)((StackPanel)((Label)sender).Parent).Parent).Parent;
            // A row still at -1 was never stored, so it is only removed from the screen.
            if (reasonControl.CurrentEvent.EventInfo_Id != -1)
            {
                Client.Department_DeleteEventData(Wcf.UserId, reasonControl.CurrentEvent.EventInfo_Id);
            }
            StkReasons.Children.Remove(reasonControl);
        }

        private void SaveLabel_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Same parent walk as the delete handler; the control's nesting must stay StackPanel,
            // StackPanel for this cast to succeed.
            var reasonControl = (ReasonControl)((StackPanel)((StackPanel)((Label)sender).Parent).Parent).Parent;
            // An EventInfo_Id of -1 marks a row that exists only on screen; the id returned by the
            // service is stored back so a second save updates instead of inserting again. A time
            // that UpdateDesc cannot read, or a failed call, is shown and nothing is saved.
            try
            {
                if (reasonControl.CurrentEvent.EventInfo_Id == -1)
                {
                    reasonControl.UpdateDesc();
                    var ret = Client.Department_SetEventData(Wcf.UserId, reasonControl.SelectedMachineId, reasonControl.CurrentEvent);
                    reasonControl.CurrentEvent.EventInfo_Id = ret;
                    MessageBox.Show("رویداد با موفقیت ذخیره شد.");
                }
                else
                {
                    reasonControl.UpdateDesc();
                    Client.Department_SetEventData(Wcf.UserId, reasonControl.SelectedMachineId, reasonControl.CurrentEvent);
                    MessageBox.Show("اطلاعات رویداد با موفقیت به روز رسانی شد.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void AddLabel_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // A new row starts at -1 with Start and End set to now, and it stays on screen only
            // until its save is clicked.
            var control = new ReasonControl(new EventInfo { EventInfo_Id = -1, Start = DateTime.Now, End = DateTime.Now }, ut, m, mc);
            control.SaveLabel.MouseLeftButtonUp += SaveLabel_MouseLeftButtonUp;
            control.DeleteLabel.MouseLeftButtonUp += DeleteLabel_MouseLeftButtonUp;
            StkReasons.Children.Add(control);
        }

        private void FilterCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Reloads only when the filter is on, so the calendar range is applied at once.
            if (FilterCheckBox.IsChecked.Value)
                Update();
        }
    }
}
