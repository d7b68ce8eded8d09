/*
 * Edits one stop event. The constructor fills the date, time and description fields from the given
 * event and lists the event types. Three linked combo boxes then narrow an event type down to a
 * reason type and a sub-type. Each selection handler writes its id into CurrentEvent and refills
 * the next box from StopForm.Data, which maps an event type id to reason type ids and each of
 * those to sub-type ids. The calendar day buttons set the event's dates, and UpdateDesc must be
 * called afterwards to copy the description and the typed hours and minutes onto those dates.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using UtilityBase;


namespace FormUtility
{
    /// <summary>
    /// Interaction logic for ReasonControl.xaml
    /// </summary>
    public partial class ReasonControl : UserControl
    {
        Utility u = new Utility();

        public int SelectedUnit = -1;
        public int SelectedMachineType = -1;
        public int SelectedMachineId = -1;

        /// <summary>
        /// The event that every handler edits; all selections, dates and the description are
        /// written into it rather than kept in the control.
        /// </summary>
        public UtilityBase.EventInfo CurrentEvent;

        public ReasonControl(UtilityBase.EventInfo ev, int SelectedUnit, int SelectedMachineType, int SelectedMachineId)
        {

            InitializeComponent();


            this.CurrentEvent = ev;
            this.SelectedUnit = SelectedUnit;
            this.SelectedMachineType = SelectedMachineType;
            this.SelectedMachineId = SelectedMachineId;

            EventBox.lbl.Content = "رویداد:";
            ReasonTypeBox.lbl.Content = "نوع علت توقف:";
            ReasonSubTypeBox.lbl.Content = "زیر علت توقف:";

            // The handlers are attached before the event list is filled, so the preselection at
            // the end of the constructor already runs the whole cascade.
            EventBox.cmb.SelectionChanged += new SelectionChangedEventHandler(cmb_SelectionChanged);
            ReasonTypeBox.cmb.SelectionChanged += new SelectionChangedEventHandler(cmb_SelectionChanged_1);
            ReasonSubTypeBox.cmb.SelectionChanged += new SelectionChangedEventHandler(cmb_SelectionChanged_2);

            FromCalendar.SetTime(ev.Start);
            ToCalendar.SetTime(ev.End);
            // Minutes are not zero-padded, so 9:05 shows as "9:5"; UpdateDesc parses each part as
            // an integer and reads it back as 9:05.
            StartTime.Text = ev.Start.Hour + ":" + ev.Start.Minute;
            EndTime.Text = ev.End.Hour + ":" + ev.End.Minute;

            (FromCalendar.FindName("DayButton") as System.Windows.Controls.Button).Click += new RoutedEventHandler(ReasonControl_Click);
            (ToCalendar.FindName("DayButton") as System.Windows.Controls.Button).Click += new RoutedEventHandler(ReasonControl_Click_1);
            (FromCalendar.FindName("Today") as System.Windows.Controls.Button).Click += new RoutedEventHandler(ReasonControl_Click);
            (ToCalendar.FindName("Today") as System.Windows.Controls.Button).Click += new RoutedEventHandler(ReasonControl_Click_1);


            DescriptionBox.Text = ev.Discription;


            EventBox.cmb.Items.Clear();

            ComboBoxItem cmb;
            // Each item's Tag holds the event type id and its Content holds the name, the same
            // pattern every box here uses, so the handlers can parse the id back from Tag.
            foreach (int EventTypeId in StopForm.Events.Keys)
            {
                cmb = new ComboBoxItem();

                cmb.Tag = EventTypeId;
                cmb.Content = StopForm.Events[EventTypeId];

                EventBox.cmb.Items.Add(cmb);
            }

            // An id below zero means no event type has been chosen yet, so nothing is preselected
            // and the boxes start empty; only types present in StopForm.Data are preselected.
            if (ev.EventTypeId > -1)
            {
                // Setting SelectedItem raises SelectionChanged at once, so HandleSelectEvent and
                // HandleSelectReasonType run inside this block while fromLoad is false and also
                // preselect the event's stored reason type and sub-type. Setting it back to true
                // afterwards keeps later user choices from being replaced by the stored ids.
                fromLoad = false;

                if (StopForm.Data.ContainsKey(ev.EventTypeId))
                {
                    foreach (ComboBoxItem cb in EventBox.cmb.Items)
                    {
                        // Tag holds a boxed int, so both sides are compared as strings.
                        if (cb.Tag.ToString() == ev.EventTypeId.ToString())
                        {
                            EventBox.cmb.SelectedItem = cb;
                            break;
                        }
                    }
                }

                fromLoad = true;
            }
        }

        /// <summary>
        /// Stays true except during the constructor's initial preselection, when the refill methods
        /// also select the event's stored ids.
        /// </summary>
        bool fromLoad = true;

        void cmb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (EventBox.cmb.SelectedItem == null)
                return;

            int EventTypeId = int.Parse((EventBox.cmb.SelectedItem as ComboBoxItem).Tag.ToString());

            CurrentEvent.EventTypeId = EventTypeId;

            HandleSelectEvent(EventTypeId);
        }

        void HandleSelectEvent(int EventTypeId)
        {
            ReasonTypeBox.cmb.Items.Clear();

            // An event type missing from StopForm.Data leaves the reason type box empty.
            if (StopForm.Data.ContainsKey(EventTypeId))
            {
                Dictionary<int, string> Datas = new Dictionary<int, string>();
                int id;

                foreach(int ReasonTypeId in StopForm.Data[EventTypeId].Keys)
                {
                    id = ReasonTypeId;

                    // Every reason type id under this event must have a name in
                    // StopForm.ReasonTypes, or the indexer throws.
                    Datas.Add(id, StopForm.ReasonTypes[id]);
                }

                ComboBoxItem cmb;

                foreach (int ReasonTypeId in Datas.Keys)
                {
                    id = ReasonTypeId;

                    cmb = new ComboBoxItem();

                    cmb.Content = Datas[id];
                    cmb.Tag = id;

                    ReasonTypeBox.cmb.Items.Add(cmb);

                    if (!fromLoad)
                    if (CurrentEvent.ReasonTypeId == id)
                        ReasonTypeBox.cmb.SelectedItem = cmb;
                }
            }
        }

        void cmb_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {
            // HandleSelectEvent clears this box, which raises this handler with no selection;
            // returning here avoids parsing a null item.
            if (ReasonTypeBox.cmb.SelectedItem == null)
                return;

            // EventBox always has a selection at this point, because reason types are only listed
            // after an event type is chosen.
            int EventTypeId = int.Parse((EventBox.cmb.SelectedItem as ComboBoxItem).Tag.ToString());
            int ReasonTypeId = int.Parse((ReasonTypeBox.cmb.SelectedItem as ComboBoxItem).Tag.ToString());

            CurrentEvent.ReasonTypeId = ReasonTypeId;

            HandleSelectReasonType(EventTypeId, ReasonTypeId);
        }

        void HandleSelectReasonType(int EventTypeId, int ReasonTypeId)
        {
            ReasonSubTypeBox.cmb.Items.Clear();

            if (StopForm.Data.ContainsKey(EventTypeId))
                if (StopForm.Data[EventTypeId].ContainsKey(ReasonTypeId))
                {
                    Dictionary<int, string> Datas = new Dictionary<int, string>();
                    int id;

                    foreach (int SubTypeId in StopForm.Data[EventTypeId][ReasonTypeId])
                    {
                        id = SubTypeId;

                        // Each sub-type id must appear only once in the list, since Add throws on
                        // a repeated key, and it must have a name in StopForm.SubTypes.
                        Datas.Add(id, StopForm.SubTypes[id]);
                    }

                    ComboBoxItem cmb;

                    foreach (int SubTypeId in Datas.Keys)
                    {
                        id = SubTypeId;

                        cmb = new ComboBoxItem();

                        cmb.Tag = id;
                        cmb.Content = Datas[id];

                        ReasonSubTypeBox.cmb.Items.Add(cmb);
                        
                        if (!fromLoad)
                        if (CurrentEvent.ReasonSubTypeId == id)
                            ReasonSubTypeBox.cmb.SelectedItem = cmb;
                    }
                }
        }

        void cmb_SelectionChanged_2(object sender, SelectionChangedEventArgs e)
        {
            // This is the same null guard, because refilling this box clears it and raises this
            // handler with no selection.
            if (ReasonSubTypeBox.cmb.SelectedItem == null)
                return;

            int ReasonSubTypeId = int.Parse((ReasonSubTypeBox.cmb.SelectedItem as ComboBoxItem).Tag.ToString());

            CurrentEvent.ReasonSubTypeId = ReasonSubTypeId;
        }

        void ReasonControl_Click(object sender, RoutedEventArgs e)
        {
            // Only the date part lasts, because UpdateDesc keeps Start's year, month and day and
            // replaces the time of day with the typed one.
            CurrentEvent.Start = u.ShamsiToMiladi(FromCalendar.SelectedDay);
        }

        void ReasonControl_Click_1(object sender, RoutedEventArgs e)
        {
            // End works the same way: its date comes from here and its hour and minute come from
            // EndTime when UpdateDesc runs.
            CurrentEvent.End = u.ShamsiToMiladi(ToCalendar.SelectedDay);
        }

        public void UpdateDesc()
        {
            CurrentEvent.Discription = DescriptionBox.Text;

            // With a space, the second token holds the time. "x 14:05" gives 14:05, and "8:30"
            // gives 8:30. Seconds are always set to 1. Text that is not numeric, has no colon or
            // is no time of day throws, and the save handler shows it.
            string[] d = StartTime.Text.Split(new char[] { ' ' });
            string[] m = d[0].Split(new char[] { ':' });

            if(d.Length>1)
                m = d[1].Split(new char[] { ':' });

            CurrentEvent.Start = new DateTime(CurrentEvent.Start.Year, CurrentEvent.Start.Month, CurrentEvent.Start.Day, int.Parse(m[0]), int.Parse(m[1]), 1);


            d = EndTime.Text.Split(new char[] { ' ' });
            m = d[0].Split(new char[] { ':' });

            if (d.Length > 1)
                m = d[1].Split(new char[] { ':' });

            // End is rebuilt the same way from EndTime, so "8:30" on an End date of the 12th gives
            // 08:30:01 on the 12th.
            CurrentEvent.End = new DateTime(CurrentEvent.End.Year, CurrentEvent.End.Month, CurrentEvent.End.Day, int.Parse(m[0]), int.Parse(m[1]), 1);
        }

        private void Label_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            
        }
    }
}
