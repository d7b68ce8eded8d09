/*
 * Lets the user pick a Shamsi reporting period in one of three modes (monthly, yearly or a custom
 * month range) and a breakdown style, then turns that choice into report column headers. The
 * constructor fills the year combo boxes, the month checkboxes and the two month calendars. The
 * Checked handlers record the mode in SelectedType and enable or disable the breakdown radio
 * buttons to match. GetHeader switches on SelectedType, reads the controls through GetMonthlyData,
 * GetYearlyData or GetCustomData, and builds the labels from that data.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace FormUtility
{
    /// <summary>
    /// Interaction logic for AssociationShowingType.xaml
    /// </summary>
    public partial class AssociationShowingType : UserControl
    {
        /// <summary>
        /// Supplies the Shamsi year, month and month-name conversions used throughout.
        /// </summary>
        Utility utility = new Utility();
        /// <summary>
        /// Stays -1 until a mode's Checked handler runs; with -1, GetHeader matches no case and
        /// returns an empty list.
        /// </summary>
        public int SelectedType = -1;
        public AssociationShowingType()
        {
            InitializeComponent();
            //--Monthly--
            MonthlyStartYearBox.lbl.Content = "سال شروع :";
            MonthlyEndYearBox.lbl.Content = "سال پایان :";
            // Adds years 1380 through 1429, so a year's item index is year minus 1380.
            for (int i = 1380; i < 1430; i++)
            {
                ComboBoxItem cbi= new ComboBoxItem();
                cbi.Content = i.ToString();
                cbi.Tag = i.ToString();
                MonthlyStartYearBox.cmb.Items.Add(cbi);
            }
            for (int i = 1380; i < 1430; i++)
            {
                ComboBoxItem cbi = new ComboBoxItem();
                cbi.Content = i.ToString();
                cbi.Tag = i.ToString();
                MonthlyEndYearBox.cmb.Items.Add(cbi);
            }
            int YearOfNow = utility.ShamsiGetYear(DateTime.Now);
            // The end year defaults to the current Shamsi year and the start year to the one
            // before; for 1402 the indexes are 22 and 21.
            MonthlyEndYearBox.cmb.SelectedIndex = YearOfNow - 1380;
            MonthlyStartYearBox.cmb.SelectedIndex = YearOfNow - 1381;


            List<string> MonthName = utility.ShamsiGetMonthName();
            int ind = 0;
            foreach (var item in MonthName)
            {
                // Incremented before use, so the first month name gets Tag 1, matching the
                // MonthName[month - 1] lookup in GetHeader.
                ind++;
                TreeViewCheckableItem tvci = new TreeViewCheckableItem();
                tvci.TextLabel.HorizontalContentAlignment = HorizontalAlignment.Left;
                tvci.TextLabel.Content = item;
                tvci.Tag = ind;
                StkMonthes.Children.Add(tvci);
            }
            //--Yearly--
            YearlyStartYearBox.lbl.Content = "سال شروع :";
            YearlyEndYearBox.lbl.Content = "سال پایان :";
            for (int i = 1380; i < 1430; i++)
            {
                ComboBoxItem cbi = new ComboBoxItem();
                cbi.Content = i.ToString();
                cbi.Tag = i.ToString();
                YearlyStartYearBox.cmb.Items.Add(cbi);
            }
            for (int i = 1380; i < 1430; i++)
            {
                ComboBoxItem cbi = new ComboBoxItem();
                cbi.Content = i.ToString();
                cbi.Tag = i.ToString();
                YearlyEndYearBox.cmb.Items.Add(cbi);
            }
            YearlyEndYearBox.cmb.SelectedIndex = YearOfNow - 1380;
            YearlyStartYearBox.cmb.SelectedIndex = YearOfNow - 1381;
            string NowMonth = utility.ShamsiGetMonthYear(DateTime.Now);
            // Replaces the first slash-separated field of the current value with "01" and keeps
            // the second; the start calendar shows the unchanged value, the end calendar the
            // altered one.
            string[] spl1 = NowMonth.Trim().Split('/');
            spl1[0] = "01";
            string EndMonth = spl1[0] + "/" + spl1[1].Trim();
            StartMonthCalender.Update(NowMonth);
            EndMonthCalender.Update(EndMonth);
        }
        public MonthlyData GetMonthlyData()
        {
            MonthlyData data = new MonthlyData();
            // Tags hold the year as a string and are parsed back to short; a year must be selected
            // or the cast result is null.
            data.StartYear = short.Parse(((ComboBoxItem)MonthlyStartYearBox.cmb.SelectedItem).Tag.ToString());
            data.EndYear = short.Parse(((ComboBoxItem)MonthlyEndYearBox.cmb.SelectedItem).Tag.ToString());
            // Collects the Tag numbers of checked month items, in display order.
            foreach (var item in StkMonthes.Children)
            {
                if (item is TreeViewCheckableItem)
                {
                    TreeViewCheckableItem tvci = (TreeViewCheckableItem)item;
                    if (tvci.chSelect.IsChecked.Value)
                    {
                        short Month = short.Parse(tvci.Tag.ToString());
                        data.Monthes.Add(Month);
                    }
                }
            }
            // Maps the breakdown radio buttons to 1 (monthly), 2 (yearly) or 3 (aggregated);
            // ShowType stays 0 if none is checked.
            if (MonthlyTafkik.IsChecked.Value) data.ShowType = 1;
            else if (YearlyTafkik.IsChecked.Value) data.ShowType = 2;
            else if (Tajmiei.IsChecked.Value) data.ShowType = 3;
            return data;
        }
        public YearlyData GetYearlyData()
        {
            YearlyData data = new YearlyData();
            data.StartYear = short.Parse(((ComboBoxItem)YearlyStartYearBox.cmb.SelectedItem).Tag.ToString());
            data.EndYear = short.Parse(((ComboBoxItem)YearlyEndYearBox.cmb.SelectedItem).Tag.ToString());
            if (MonthlyTafkik.IsChecked.Value) data.ShowType = 1;
            else if (YearlyTafkik.IsChecked.Value) data.ShowType = 2;
            else if (Tajmiei.IsChecked.Value) data.ShowType = 3;
            return data;
        }
        public CustomData GetCustomData()
        {
            CustomData data = new CustomData();
            // Prefixes "01/" to the calendar label text before ShamsiGetYear and ShamsiGetMonth
            // read it.
            string StartMonth = "01/" + ((Label)StartMonthCalender.FindName("lblDate")).Content.ToString();
            data.StartYear = (short)utility.ShamsiGetYear(StartMonth);
            data.StartMonth = (short)utility.ShamsiGetMonth(StartMonth);
            string EndMonth = "01/" + ((Label)EndMonthCalender.FindName("lblDate")).Content.ToString();
            data.EndYear = (short)utility.ShamsiGetYear(EndMonth);
            data.EndMonth = (short)utility.ShamsiGetMonth(EndMonth);
            if (MonthlyTafkik.IsChecked.Value) data.ShowType = 1;
            else if (YearlyTafkik.IsChecked.Value) data.ShowType = 2;
            else if (Tajmiei.IsChecked.Value) data.ShowType = 3;
            return data;
        }
        private void MonthlyItem_Checked(object sender, RoutedEventArgs e)
        {
            SelectedType = 1;
            // Checked can fire while InitializeComponent is still running, before the other
            // buttons' fields are assigned, hence the null test.
            if (MonthlyTafkik != null && YearlyTafkik!=null && Tajmiei!=null)
            {
                MonthlyTafkik.IsEnabled = true;
                YearlyTafkik.IsEnabled = true;
                Tajmiei.IsEnabled = true;
            }
        }
        private void YearlyItem_Checked(object sender, RoutedEventArgs e)
        {
            SelectedType = 2;
            Tajmiei.IsEnabled = true;
            YearlyTafkik.IsEnabled = true;
            // Yearly mode has no monthly breakdown, so a checked monthly choice is moved to the
            // yearly one.
            MonthlyTafkik.IsEnabled = false;
            if (MonthlyTafkik.IsChecked.Value) YearlyTafkik.IsChecked = true;
        }

        private void CustomItem_Checked(object sender, RoutedEventArgs e)
        {
            SelectedType = 3;
            Tajmiei.IsEnabled = true;
            MonthlyTafkik.IsEnabled = true;
            // Custom mode has no yearly breakdown, so a checked yearly choice is moved to the
            // monthly one.
            YearlyTafkik.IsEnabled = false;
            if (YearlyTafkik.IsChecked.Value) MonthlyTafkik.IsChecked = true;
        }
        public List<string> GetHeader()
        {
            List<string> Report_Columns = new List<string>();
            List<string> MonthName = utility.ShamsiGetMonthName();
            // Reads the breakdown from the radio buttons directly, not from the ShowType the Get
            // methods compute.
            switch (SelectedType)
            {
                case 1:
                    MonthlyData monthlydata = GetMonthlyData();
                    if (MonthlyTafkik.IsChecked.Value)
                    {
                        // Months form the outer loop and years the inner, so months {1, 2} over
                        // 1401–1402 give month1-01, month1-02, month2-01, month2-02.
                        foreach (short month in monthlydata.Monthes)
                        {
                            for (int y = monthlydata.StartYear; y <= monthlydata.EndYear; y++)
                            {
                                // Remove(0, 2) drops the first two digits of the year, so 1402
                                // becomes "02".
                                Report_Columns.Add(MonthName[month-1] + " - " + y.ToString().Remove(0, 2));
                            }
                        }
                    }
                    else if (YearlyTafkik.IsChecked.Value)
                    {
                        for (int y = monthlydata.StartYear; y <= monthlydata.EndYear; y++)
                        {
                            Report_Columns.Add(y.ToString().Remove(0, 2));
                        }
                    }
                    else
                    {
                        // Aggregated mode yields a single fixed label column.
                        Report_Columns.Add("تجمیع شده");
                    }
                    break;
                case 2:
                    YearlyData yearlydata = GetYearlyData();
                    if (YearlyTafkik.IsChecked.Value)
                    {
                        for (int y = yearlydata.StartYear; y <= yearlydata.EndYear; y++)
                        {
                            Report_Columns.Add(y.ToString().Remove(0, 2));
                        }
                    }
                    else
                    {
                        Report_Columns.Add("تجمیع شده");
                    }
                    break;
                case 3:
                    CustomData customdata = GetCustomData();
                    // The yearly button is disabled in custom mode, so only the monthly or
                    // aggregated branch applies.
                    if (MonthlyTafkik.IsChecked.Value)
                    {
                        int year = customdata.StartYear;
                        int month = customdata.StartMonth;
                        // Walks month by month from start to end inclusive; 1401/11 to 1402/02
                        // gives four columns (11, 12, 1, 2). A start after the end adds nothing.
                        while (year < customdata.EndYear || (year == customdata.EndYear && month <= customdata.EndMonth))
                        {
                            Report_Columns.Add(MonthName[month - 1] + " - " + year.ToString().Remove(0, 2));
                            month++;
                            // Rolls over to month 1 of the next year after month 12.
                            if (month > 12)
                            {
                                month = 1;
                                year = year + 1;
                            }
                        }
                    }
                    else
                    {
                        Report_Columns.Add("تجمیع شده");
                    }
                    break;
            }
            return Report_Columns;
        }
    }
    /// <summary>
    /// Monthly-mode selection: year range, checked month numbers (1-based) and the breakdown code.
    /// </summary>
    public class MonthlyData
    {
        public short StartYear;
        public short EndYear;
        public List<short> Monthes;
        public int ShowType;
        public MonthlyData()
        {
            // Created here so GetMonthlyData can add to it at once.
            Monthes = new List<short>();
        }
    }
    /// <summary>
    /// Yearly-mode selection: year range and breakdown code.
    /// </summary>
    public class YearlyData
    {
        public short StartYear;
        public short EndYear;
        public int ShowType;
    }
    /// <summary>
    /// Custom-range selection: start and end year and month, plus the breakdown code.
    /// </summary>
    public class CustomData
    {
        public short StartMonth;
        public short StartYear;
        public short EndMonth;
        public short EndYear;
        public int ShowType;
    }
}
