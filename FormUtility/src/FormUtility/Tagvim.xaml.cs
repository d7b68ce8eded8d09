/*
 * Shows a month grid of the Persian calendar and lets the user pick a day. Every conversion goes
 * through one PersianCalendar. The Days grid holds a header row of weekday names in row 0 and up
 * to six week rows, and BodyStruct rebuilds it whenever the viewed year or month changes. Today's
 * date is kept in DayNumberLbl, YearLbl and related labels, the picked date in the Selected*
 * labels and the SelectedDay string, and the viewed month in YearViewerLbl and
 * MonthViewerComboBox. Cells are coloured by comparing label text: pink marks today and green
 * marks the picked day.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Globalization;

namespace FormUtility
{
    //CalendarControl Persian
    /// <summary>
    /// Interaction logic for Tagvim.xaml
    /// </summary>
    public partial class Tagvim : UserControl
    {
        int[,] DayArrayMat;
       /// <summary>
       /// Does every date conversion. Its months are 1-based, so indexes into Month and
       /// MonthViewerComboBox use month - 1.
       /// </summary>
       System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar() ;
        string[] Month;
        string[] DayName;
       /// <summary>
       /// Today's date as "day / month / year", set by TodayInit.
       /// </summary>
       public string CurrentDay;
       /// <summary>
       /// Picked date in the same "day / month / year" form. BodyStruct splits it on '/' and parses
       /// the middle part, so it must keep three parts with a numeric month.
       /// </summary>
       public string SelectedDay;
        public Tagvim(DateTime time)
        {
            InitializeComponent();
            DayArrayMat = new int[5,7];
            Month = new string[] { "فروردین", "اردیبهشت", "خرداد", "تیر", "مرداد", "شهریور", "مهر", "ابان", "آذر", "دی", "بهمن", "اسفند" };
             DayName = new string[] { "شنبه", "یکشنبه", "دوشنبه", "سه شنبه", "چهارشنبه", "پنجشنبه", "جمعه" };
             // Set before TodayInit because TodayInit calls BodyStruct, which splits SelectedDay.
             SelectedDay = pc.GetDayOfMonth(time) + " / " + pc.GetMonth(time) + " / " + pc.GetYear(time);
            // Fills the today labels that later highlighting compares against, and builds a first
            // grid for today's month.
            TodayInit();
            // Adds the row and column definitions to Days; cells placed earlier keep their
            // Grid.SetRow and Grid.SetColumn values.
            df();
            DayNameInit();
           
           DayOfWeek myDay = pc.GetDayOfWeek(time);
            SelectedDayNameLbl.Content = WeekDay(myDay);
            
            SelectedDayNumberLbl.Content = pc.GetDayOfMonth(time);

            int month = pc.GetMonth(time);
            SelectedYearLbl.Content = pc.GetYear(time);
            SelectedMonthLbl.Content = Month[month -1];

            MonthViewerComboBox.SelectedIndex = month - 1;
            YearViewerLbl.Content = pc.GetYear(time);
            // Rebuilds the grid for the month of time, clearing the children added by the earlier
            // calls.
            BodyStruct(pc.GetYear(time), month);
            string currentDay = SelectedDayNumberLbl.Content.ToString();
            // Compares only the day number, so the picked day is green, while pink marks today
            // when the viewed year and month are today's. Header cells hold day names and end up
            // transparent.
            foreach (var x in this.Days.Children)
            {
                if (x is Border)
                {
                    if (((Border)x).Child is Label)
                    {
                        Label l = (Label)((Border)x).Child;
                        if (l.Content.ToString() == currentDay)
                            l.Background = Brushes.LightGreen;
                        else
                            if (l.Content.ToString() == DayNumberLbl.Content.ToString() && YearViewerLbl.Content.ToString() == YearLbl.Content.ToString() && MonthViewerComboBox.SelectedIndex == pc.GetMonth(DateTime.Now) - 1)
                                l.Background = Brushes.LightPink;
                        else
                            l.Background = Brushes.Transparent;
                    }
                }
            }

        }
        /// <summary>
        /// Clears Days and rebuilds it: first the weekday header, then a bordered empty cell in
        /// every position of rows 1 to 6, then one clickable cell for each day of the month. Day
        /// cells are added after the blanks in the same positions, so they draw over them. The
        /// first day's column comes from WeekDayIndex, and each later day moves one column right,
        /// wrapping to the next row after column 6. For example, a 31-day month starting on Friday
        /// puts day 1 at row 1, column 6, days 2–8 on row 2 and days 30–31 on row 6.
        /// </summary>
        private void BodyStruct(int year,int month)
        {
            Days.Children.Clear();
            DayNameInit();
            for (int i =1; i <7 ; i++)
                for (int ii = 0; ii < 7; ii++)
                {
                    Border bo = new Border();
                    bo.BorderThickness = new Thickness(1);
                    bo.BorderBrush = Brushes.Black;
                    Label l = new Label();
                    l.Content = "";
                    
                    bo.Child = l;
                    this.Days.Children.Add(bo);
                    Grid.SetRow(bo, i);
                    Grid.SetColumn(bo, ii);
                }
            // Day 1 of the viewed month, used for its weekday and era.
            DateTime dt = pc.ToDateTime(year, month, 1, 0, 0, 0, 0);
            int days =pc.GetDaysInMonth(year, month, (int)pc.GetEra(dt));
            DayOfWeek day =  pc.GetDayOfWeek(dt);

            int row, col;
            row = 1;
            col = WeekDayIndex(day);
            for (int i = 0; i < days; i++)
            {
                Border bo = new Border();
                bo.BorderThickness = new Thickness(1);
                bo.BorderBrush = Brushes.Black;
                Label l = new Label();
                l.MouseLeftButtonUp += new MouseButtonEventHandler(l_MouseLeftButtonUp);
                l.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
                l.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                l.Content = i + 1;

                bo.Child = l;
                this.Days.Children.Add(bo);
                Grid.SetRow(bo, row);
                Grid.SetColumn(bo, col);
                col++;
                if (col > 6)
                {
                    col = 0;
                    row++;
                }

            }
            // Splitting "d / m / y" on '/' leaves spaces around each part. Day and year are
            // trimmed, and int.Parse accepts the spaces around the month by default.
            string[] td = SelectedDay.Split('/');
            foreach (var x in this.Days.Children)
            {
                if (x is Border)
                {
                    if (((Border)x).Child is Label)
                    {
                        Label l = (Label)((Border)x).Child;
                        // Today wins over the picked day: the pink test runs first, and green
                        // applies only when the cell is not today.
                        if (l.Content.ToString() == DayNumberLbl.Content.ToString() && YearViewerLbl.Content.ToString() == YearLbl.Content.ToString() && MonthViewerComboBox.SelectedIndex == pc.GetMonth(DateTime.Now) - 1)
                            l.Background = Brushes.LightPink;
                        else
                            if (l.Content.ToString() == td[0].Trim() && YearViewerLbl.Content.ToString() == td[2].Trim() && MonthViewerComboBox.SelectedIndex == int.Parse(td[1]) - 1)
                                l.Background = Brushes.LightGreen;
                            else
                                l.Background = Brushes.Transparent;

                    }
                }
            }
        }
        /// <summary>
        /// Handles a click on a day cell. It resets every cell except today to transparent, marks
        /// the clicked cell green and makes the clicked day of the viewed year and month the picked
        /// date.
        /// </summary>
        void l_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            string CurrentDay = ((Label)sender).Content.ToString();
            foreach (var x in this.Days.Children)
            {
                if (x is Border)
                {
                    if (((Border)x).Child is Label)
                    {
                        Label l = (Label)((Border)x).Child;
                        if (l.Content.ToString() == DayNumberLbl.Content.ToString() && YearViewerLbl.Content.ToString() == YearLbl.Content.ToString() && MonthViewerComboBox.SelectedIndex == pc.GetMonth(DateTime.Now) - 1)
                            l.Background = Brushes.LightPink;
                        else
                        l.Background = Brushes.Transparent;
                    }
                }
            }
            
            ((Label)sender).Background = Brushes.LightGreen;


            // The cell's content is its day number, so parsing it gives the day. Year and month
            // come from the viewer controls.
            int day =int.Parse(CurrentDay);
            DateTime dt = pc.ToDateTime(int.Parse(YearViewerLbl.Content.ToString()), MonthViewerComboBox.SelectedIndex + 1,day, 0, 0, 0, 0); ;
            DayOfWeek d = pc.GetDayOfWeek(dt);
          
            SelectedDayNameLbl.Content = WeekDay(d);
            SelectedDayNumberLbl.Content = pc.GetDayOfMonth(dt);

            int month = pc.GetMonth(dt);
            SelectedYearLbl.Content = pc.GetYear(dt);
            SelectedMonthLbl.Content = Month[month - 1];
             SelectedDay = pc.GetDayOfMonth(dt) + " / " + pc.GetMonth(dt) + " / " + pc.GetYear(dt);

        }
        /// <summary>
        /// Shows today's date in the today labels, points the viewer at today's month and builds
        /// its grid. DayNumberLbl and YearLbl are set before BodyStruct because its pink test reads
        /// them.
        /// </summary>
        private void TodayInit()
        {
       
            DayOfWeek myDay = pc.GetDayOfWeek(DateTime.Now);
            DayNameLbl.Content = WeekDay(myDay);
            DayNumberLbl.Content = pc.GetDayOfMonth(DateTime.Now);

            int month =pc.GetMonth(DateTime.Now);
             YearLbl.Content = pc.GetYear(DateTime.Now);
             MonthLbl.Content = Month[month - 1];

            MonthViewerComboBox.SelectedIndex = month - 1;
            YearViewerLbl.Content = pc.GetYear(DateTime.Now);
            CurrentDay = pc.GetDayOfMonth(DateTime.Now) + " / " + pc.GetMonth(DateTime.Now) + " / " + pc.GetYear(DateTime.Now);
            BodyStruct(pc.GetYear(DateTime.Now),month);
            string currentDay = DayNumberLbl.Content.ToString();
            // Marks today's number pink in the viewed month, replacing the colour BodyStruct gave
            // it.
            foreach (var x in this.Days.Children)
            {
                if (x is Border)
                {
                    if (((Border)x).Child is Label)
                    {
                        Label l = (Label)((Border)x).Child;
                        if (l.Content.ToString() == currentDay)
                            l.Background = Brushes.LightPink;
                        else
                            l.Background = Brushes.Transparent;
                    }
                }
            }

        }
        /// <summary>
        /// Returns the day name for d, with Saturday at index 0 and Friday at 6. All seven
        /// DayOfWeek values are handled, so the empty string comes back only for a value outside
        /// the enum.
        /// </summary>
        private string WeekDay(DayOfWeek d)
        {
            string fs = "";
            switch (d)
            {
                case DayOfWeek.Friday:
                    fs = DayName[6];
                    break;
                case DayOfWeek.Saturday:
                    fs = DayName[0];
                    break;
                case DayOfWeek.Sunday:
                    fs = DayName[1];
                    break;
                case DayOfWeek.Monday:
                    fs = DayName[2];
                    break;
                case DayOfWeek.Tuesday:
                    fs = DayName[3];
                    break;
                case DayOfWeek.Wednesday:
                    fs = DayName[4];
                    break;
                case DayOfWeek.Thursday:
                    fs = DayName[5];
                    break;

            }
            return fs;
        }
        /// <summary>
        /// Returns the grid column for d in the same Saturday-first order as DayName. For example,
        /// Tuesday gives 3.
        /// </summary>
        private int WeekDayIndex(DayOfWeek d)
        {
            int fs = 0;
            switch (d)
            {
                case DayOfWeek.Friday:
                    fs = 6;
                    break;
                case DayOfWeek.Saturday:
                    fs = 0;
                    break;
                case DayOfWeek.Sunday:
                    fs = 1;
                    break;
                case DayOfWeek.Monday:
                    fs = 2;
                    break;
                case DayOfWeek.Tuesday:
                    fs = 3;
                    break;
                case DayOfWeek.Wednesday:
                    fs = 4;
                    break;
                case DayOfWeek.Thursday:
                    fs = 5;
                    break;

            }
            return fs;
        }
        /// <summary>
        /// Adds seven rows and seven columns to Days: one header row plus six week rows. With the
        /// Auto unit each size follows its content.
        /// </summary>
        private void df()
        {

            for (int i = 0; i < 7; i++)
            {
                RowDefinition row = new RowDefinition();
                row.Height = new GridLength(50, GridUnitType.Auto);
                Days.RowDefinitions.Add(row);
            }
            for (int i = 0; i < 7; i++)
            {
                ColumnDefinition col = new ColumnDefinition();
                col.Width = new GridLength(50, GridUnitType.Auto);
                Days.ColumnDefinitions.Add(col);
            }
           
        }
        /// <summary>
        /// Places the seven day names as header cells in row 0. Column i matches the index that
        /// WeekDayIndex returns.
        /// </summary>
        private void DayNameInit()
        {
            for (int i = 0; i < 7; i++)
            {
                Border bo = new Border();
                bo.BorderThickness = new Thickness(1);
                bo.BorderBrush = Brushes.Black;
                Label l = new Label();
                

                l.FontSize = 14;
                l.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
                l.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                l.Content = DayName[i];
                bo.Child = l;
                bo.Child = l;
                this.Days.Children.Add(bo);
                Grid.SetRow(bo, 0);
                Grid.SetColumn(bo, i);


            }

        }
        /// <summary>
        /// Moves the viewed year forward only while it is below 1450, then redraws the viewed month
        /// of that year. The picked date is unchanged.
        /// </summary>
        private void NextYearBtn_Click(object sender, RoutedEventArgs e)
        {
            int year = int.Parse( YearViewerLbl.Content.ToString());
            if (year<1450)
                year++;
            YearViewerLbl.Content = year;
            BodyStruct(year, MonthViewerComboBox.SelectedIndex + 1);
        }

        /// <summary>
        /// Moves the viewed year back only while it is above 1357, then redraws the viewed month.
        /// </summary>
        private void PrevYearBtn_Click(object sender, RoutedEventArgs e)
        {
            int year = int.Parse(YearViewerLbl.Content.ToString());
            if (year >1357)
                year--;
            YearViewerLbl.Content = year;
            BodyStruct(year, MonthViewerComboBox.SelectedIndex + 1);
        }

        /// <summary>
        /// Advances the viewed month up to index 11 without changing the year. At the last month it
        /// only redraws.
        /// </summary>
        private void NextMonthBtn_Click(object sender, RoutedEventArgs e)
        {
            int month = MonthViewerComboBox.SelectedIndex;
           
            if (month< 11)
                MonthViewerComboBox.SelectedIndex = month+1;
            BodyStruct(int.Parse(YearViewerLbl.Content.ToString()), MonthViewerComboBox.SelectedIndex + 1);
        }

        /// <summary>
        /// Steps the viewed month back as far as index 0 without changing the year, then redraws.
        /// </summary>
        private void PrevMonthBtn_Click(object sender, RoutedEventArgs e)
        {

            int month = MonthViewerComboBox.SelectedIndex;
           
            if (month >0)
                MonthViewerComboBox.SelectedIndex = month-1;
            BodyStruct(int.Parse(YearViewerLbl.Content.ToString()), MonthViewerComboBox.SelectedIndex + 1);
        }

        /// <summary>
        /// Makes today the picked date and shows today's month.
        /// </summary>
        private void TodayBtn_Click(object sender, RoutedEventArgs e)
        {
            DayOfWeek myDay = pc.GetDayOfWeek(DateTime .Now);
            SelectedDayNameLbl.Content = WeekDay(myDay);
            SelectedDayNumberLbl.Content = pc.GetDayOfMonth(DateTime.Now);

            int month = pc.GetMonth(DateTime.Now);
            SelectedYearLbl.Content = pc.GetYear(DateTime.Now);
            SelectedMonthLbl.Content = Month[month - 1];

            MonthViewerComboBox.SelectedIndex = month - 1;
            YearViewerLbl.Content =  pc.GetYear(DateTime.Now);
             SelectedDay = pc.GetDayOfMonth(DateTime.Now) + " / " + pc.GetMonth(DateTime.Now) + " / " + pc.GetYear(DateTime.Now);
            BodyStruct(pc.GetYear(DateTime.Now), month);
            // Today's number is then set green, replacing the pink that BodyStruct gave it.
            string currentDay = DayNumberLbl.Content.ToString();
            foreach (var x in this.Days.Children)
            {
                if (x is Border)
                {
                    if (((Border)x).Child is Label)
                    {
                        Label l = (Label)((Border)x).Child;
                        if (l.Content.ToString() == currentDay)
                            l.Background = Brushes.LightGreen;
                        else
                            l.Background = Brushes.Transparent;
                    }
                }
            }
        }

        /// <summary>
        /// Shows a warning only when SelectedDay is the empty string; otherwise it does nothing
        /// here.
        /// </summary>
        private void AcceptBtn_Click(object sender, RoutedEventArgs e)
        {
            if (SelectedDay == "")
                MessageBox.Show("لطفا تاریخ را مشخص کنید");
        }
  
    }
}
