/*
 * Provides a collapsible month/year picker for the Persian (solar) calendar, covering years 1330
 * to 1430. The chosen value is kept in three places that the handlers update together: the year
 * and month fields, the "month / year" text in lblDate and Current, and the YearCmb, YearViewerLbl
 * and MonthViewerComboBox controls. Opening and closing are storyboards started by the expander
 * button, by AcceptBtn, or when the control is disabled. The Open flag tracks which state was last
 * requested.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace PersianCalendar
{
    /// <summary>
    /// Default range holders that no shown code here reads.
    /// </summary>
    public class MonthlyData
    {
        public short StartMonth = 1;
        public short FinishMonth = 12;
        public short StartYear = 1390;
        public short FinishYear = 1391;
    }
    public class YearlyData
    {
        public short StartYear = 1390;
        public short FinishYear = 1391;
    }

    /// <summary>
    /// Interaction logic for PersianDayMonthCalender.xaml
    /// </summary>
    public partial class PersianYearMonthCalender : UserControl
    {
        public string Current;
        /// <summary>
        /// Forwards to the expander button's Click, so subscribers run alongside
        /// TaghvimExpander_Click.
        /// </summary>
        public event RoutedEventHandler Openevent
        {
            add
            {
                TaghvimExpander.Click += value;
            }
            remove
            {
                TaghvimExpander.Click-= value;
            }

        }
        internal bool Open;
        public PersianYearMonthCalender()
        {
            InitializeComponent();
            // Item i sits at index i - 1330; Update and UserControl_Loaded depend on that offset.
            for (int i = 1330; i < 1430; i++)
                YearCmb.Items.Add(i.ToString());
        }

        /// <summary>
        /// Expects "month/year", the form AcceptBtn writes. For example, "7 / 1391" splits into "7
        /// " and " 1391". The year index is 1391 - 1330 = 61 and the month index is 6. int.Parse
        /// accepts the surrounding spaces, but fewer than two parts or a non-number throws.
        /// </summary>
        public void Update(string Current)
        {
            this.Current = Current;
            lblDate.Content = Current;
            string[] d = Current.Trim().Split('/');

            YearViewerLbl.Content = d[1];
            YearCmb.SelectedIndex = int.Parse(d[1]) - 1330;
            MonthViewerComboBox.SelectedIndex = int.Parse(d[0])-1;
        }


        public short year, month;
        public ShowType showtype;

        private void AcceptBtn_Click(object sender, RoutedEventArgs e)
        {

            // The month is the one-based position in MonthViewerComboBox; the year is taken from
            // the viewer label, not from YearCmb.
            lblDate.Content = String.Format("{0} / {1}", (MonthViewerComboBox.SelectedIndex + 1), YearViewerLbl.Content);
            Current = lblDate.Content.ToString();
            month = (short)(MonthViewerComboBox.SelectedIndex + 1);
            year = short.Parse(YearViewerLbl.Content.ToString());

            Close();
        }

        
    /// <summary>
    /// Updates the text and fields only; the year and month viewers and combo boxes keep their
    /// previous selections.
    /// </summary>
    public void SetValue(short year ,short month)
        {
            lblDate.Content = String.Format("{0} / {1}", month, year);
            Current = lblDate.Content.ToString();
            this.month = month;
            this.year = year;
        }


        private void TaghvimExpander_Click(object sender, RoutedEventArgs e)
        {
            // Opens only when not already open and the control is at most 150 high, which is
            // presumably its collapsed height. Any other state closes it.
            if (!Open && this.ActualHeight <= 150)
            {
                Open = true;
                Storyboard sb = (Storyboard)FindResource("AreasOpen");
                sb.Begin();
            }
            else
                Close();
        }

        private void NextYearBtn_Click(object sender, RoutedEventArgs e)
        {
            // The year is read back from the label so that it follows any change made through
            // YearCmb; stepping stops at 1430.
            year = short.Parse(YearViewerLbl.Content.ToString());
            if (year < 1430)
                year++;
            YearViewerLbl.Content = year;
        }

        private void PrevYearBtn_Click(object sender, RoutedEventArgs e)
        {
            year = short.Parse(YearViewerLbl.Content.ToString());
            if (year > 1330)
                year--;
            YearViewerLbl.Content = year;
        }


        private void NextMonthBtn_Click(object sender, RoutedEventArgs e)
        {
            // Indexes run 0..11, so Next stops at December and Prev at the first month; month is
            // always re-derived as index + 1.
            short value = (short)MonthViewerComboBox.SelectedIndex;
            if (value < 11)
                MonthViewerComboBox.SelectedIndex = value + 1;
            month = (short)(MonthViewerComboBox.SelectedIndex + 1);
        }

        private void PrevMonthBtn_Click(object sender, RoutedEventArgs e)
        {
            short value = (short)MonthViewerComboBox.SelectedIndex;
            if (value > 0)
                MonthViewerComboBox.SelectedIndex = (value - 1);
            month = (short)(MonthViewerComboBox.SelectedIndex + 1);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Starts collapsed regardless of the XAML's initial layout.
            Storyboard sb = (Storyboard)FindResource("ForcedAreasClose");
            sb.Begin();

            if (YearViewerLbl.Content.ToString() != "")
            {
                try
                {
                    // Syncs YearCmb to any year already in the label; parse failures and
                    // out-of-range indexes are ignored.
                    int value = int.Parse(YearViewerLbl.Content.ToString());
                    YearCmb.SelectedIndex = value - 1330;

                }
                catch
                {

                }
            }
        }

        private void YearCmb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, and SelectedItem is null then.
            if (YearCmb.SelectedIndex > -1)
            {
                year = short.Parse(YearCmb.SelectedItem.ToString());
                YearViewerLbl.Content = YearCmb.SelectedItem.ToString();
            }
        }

        private void UserControl_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Closes only if it was open, so disabling a collapsed picker does not replay the
            // close animation.
            if (!IsEnabled&&Open)
            {
                Open = false;
                Storyboard sb = (Storyboard)FindResource("AreasClose");
                sb.Begin();
            }
        }
        internal void Close()
        {
            Open = false;
            Storyboard sb = (Storyboard)FindResource("AreasClose");
            sb.Begin();
        }



    }
}
