/*
 * Builds a labelled date picker for one report variable, using a MyPersianCalender and a caption
 * Label placed into borders from the XAML. The constructor preloads the calendar from
 * Variable.VariableValue when it holds text, and GetVariable writes the chosen day back into that
 * field after passing it through ShamsiToMiladi. The string GetVariable writes is the same one
 * that a later MyDateBox built on this Variable hands to DateTime.Parse.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;
using PersianCalendar;
using UtilityBase;
namespace FormUtility
{
    /// <summary>
    /// Interaction logic for DateBox.xaml
    /// </summary>
    public partial class MyDateBox : UserControl
    {
        public MyPersianCalender CalendarContainer;
        public Label Caption;
        /// <summary>
        /// Supplies ShamsiToMiladi for GetVariable; each box creates its own instance.
        /// </summary>
        Utility myUtility = new Utility() ;
        public UtilityBase.Report_Variable Variable;
        public MyDateBox(UtilityBase.Report_Variable Variable)
        {
            InitializeComponent();
            this.Variable = Variable;
            CalendarContainer = new MyPersianCalender();
            CalendarContainer.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            CalendarContainer.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            CalendarContainer.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            CalendarContainer.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
            CalendarContainer.FontFamily = new System.Windows.Media.FontFamily("Yagut"); 
           

            CalendarContainer.FontSize = 16;
            CalendarContainer.FontWeight = System.Windows.FontWeights.Bold;
            CalendarContainer.Background = System.Windows.Media.Brushes.Cornsilk;
            CalendarContainer.BorderBrush = System.Windows.Media.Brushes.Olive;
            // A null or empty value leaves the calendar at its default day. DateTime.Parse reads
            // the text with the current culture, and text it cannot read throws FormatException
            // out of the constructor.
            if ((Variable.VariableValue != null) && (Variable.VariableValue != ""))
                CalendarContainer.SetTime(DateTime.Parse(Variable.VariableValue));

            
            
            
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
            // CalendarBorder and LabelBorder exist only after InitializeComponent has run.
            CalendarBorder.Child = CalendarContainer;
            LabelBorder.Child = Caption;
           
        }
        public  UtilityBase.Report_Variable GetVariable()
        {
            // SelectedDay goes through ShamsiToMiladi and is stored as text through ToString,
            // replacing any earlier value.
            Variable.VariableValue = myUtility.ShamsiToMiladi(CalendarContainer.SelectedDay).ToString();
            return Variable;
        }
    }
}
