/*
 * Builds a labelled date-range picker for one report variable, with a start and an end
 * MyPersianCalender and a caption Label placed in borders declared in the XAML.
 * Variable.VariableValue holds both ends as one string laid out as start,end: the constructor
 * splits it on the comma to preload each calendar, and GetVariable rebuilds the same layout from
 * the two selected days after ShamsiToMiladi. The round trip therefore relies on the converted
 * dates' text containing no comma of its own.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;
using PersianCalendar;

namespace FormUtility
{
    /// <summary>
    /// Interaction logic for RangeDateBox.xaml
    /// </summary>
    public partial class MyRangeDateBox : UserControl
    {
        public MyPersianCalender FromCalendarContainer;
        public MyPersianCalender ToCalendarContainer;
        public Label Caption;
        public UtilityBase.Report_Variable Variable;
        /// <summary>
        /// Supplies ShamsiToMiladi for both ends in GetVariable.
        /// </summary>
        Utility myUtility = new Utility();
        public MyRangeDateBox(UtilityBase.Report_Variable Variable)
        {
            InitializeComponent();
            this.Variable = Variable;
            FromCalendarContainer = new MyPersianCalender();
            FromCalendarContainer.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            FromCalendarContainer.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            FromCalendarContainer.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            FromCalendarContainer.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
            FromCalendarContainer.FontFamily = new System.Windows.Media.FontFamily("Yagut");
            FromCalendarContainer.FontSize = 16;
            FromCalendarContainer.FontWeight = System.Windows.FontWeights.Bold;
            FromCalendarContainer.Background = System.Windows.Media.Brushes.Cornsilk;
            FromCalendarContainer.BorderBrush = System.Windows.Media.Brushes.Olive;
            // Piece 0 of the split is the start date, so for "a,b" this calendar gets a. Text that
            // DateTime.Parse cannot read throws FormatException.
            if ((Variable.VariableValue != null) && (Variable.VariableValue != ""))
                FromCalendarContainer.SetTime(DateTime.Parse(Variable.VariableValue.Split(',')[0]));

            ToCalendarContainer = new MyPersianCalender();
            ToCalendarContainer.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            ToCalendarContainer.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            ToCalendarContainer.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            ToCalendarContainer.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
            ToCalendarContainer.FontFamily = new System.Windows.Media.FontFamily("Yagut");
            ToCalendarContainer.FontSize = 16;
            ToCalendarContainer.FontWeight = System.Windows.FontWeights.Bold;
            ToCalendarContainer.Background = System.Windows.Media.Brushes.Cornsilk;
            ToCalendarContainer.BorderBrush = System.Windows.Media.Brushes.Olive;
            // Piece 1 is the end date. A non-empty value with no comma has only piece 0, so
            // indexing [1] throws IndexOutOfRangeException after the start calendar has already
            // been set.
            if ((Variable.VariableValue != null) && (Variable.VariableValue != ""))
                ToCalendarContainer.SetTime(DateTime.Parse(Variable.VariableValue.Split(',')[1]));

            Caption = new Label();
            Caption.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            Caption.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            Caption.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            Caption.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            Caption.FontFamily = new System.Windows.Media.FontFamily("Yagut");
            
            Caption.FontSize = 16;
            Caption.FontWeight = System.Windows.FontWeights.ExtraBold;
            Caption.Background = System.Windows.Media.Brushes.Cornsilk;
            Caption.Content = Variable.Alias;


            // Caledar1Border, Caledar2Border and LabelBorder are XAML elements that exist only
            // after InitializeComponent has run.
            Caledar1Border.Child =FromCalendarContainer;
            Caledar2Border.Child =ToCalendarContainer;
            LabelBorder.Child = Caption;
           
        }
        public  UtilityBase.Report_Variable GetVariable()
        {
            // Start first, then a comma, then end, matching the order in which the constructor
            // reads the pieces back with Split(',').
            Variable.VariableValue = myUtility.ShamsiToMiladi(FromCalendarContainer.SelectedDay).ToString() + "," + myUtility.ShamsiToMiladi(ToCalendarContainer.SelectedDay).ToString();
            return Variable;
        }
    }
}
