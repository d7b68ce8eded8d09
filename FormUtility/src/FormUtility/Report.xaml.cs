/*
 * Report panel whose code-behind marks a new item with Id -1 and an empty ParentId and Name, and
 * makes the name box take fa-IR input and accept focus.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Globalization;
using UtilityBase;



namespace FormUtility
{
    /// <summary>
    /// Interaction logic for Report.xaml
    /// </summary>
    public partial class Report : UserControl
    {
        public int Id;
        public string ParentId;
        public string Name;

        public Report()
        {
            InitializeComponent();
            Id = -1;
            ParentId ="";
            Name = "";
            System.Windows.Input.InputLanguageManager.SetInputLanguage(ReportNameBox, CultureInfo.CreateSpecificCulture("fa-IR"));
            ReportNameBox.Focusable = true;
        }
    }
}
