/*
 * Builds a labelled drop-down for one report variable: the constructor creates a ComboBox and a
 * caption Label in code, fills the list from Variable.DataColumn, and places both into borders
 * declared in the XAML. GetVariable reads the picked item's value back into the Variable field and
 * returns it, so calling it before any choice gives an empty value.
 */
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace FormUtility
{
    /// <summary>
    /// Interaction logic for ComboBox.xaml
    /// </summary>
    public partial class MyComboBox : UserControl
    {
        public ComboBox Combo;
        public Label Caption;
        public UtilityBase.Report_Variable Variable;
        public MyComboBox(UtilityBase.Report_Variable Variable)
        {
            InitializeComponent();
            this.Variable = Variable;
            Combo = new ComboBox();
            Combo.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            Combo.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            Combo.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            Combo.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
            Combo.FontFamily = new System.Windows.Media.FontFamily("Yagut");
            
            Combo.FontSize = 16;
            Combo.FontWeight = System.Windows.FontWeights.Bold;
            Combo.Background = System.Windows.Media.Brushes.Cornsilk;
            Combo.BorderBrush =System.Windows.Media.Brushes.Olive;

            // With an empty DataColumn no source is bound, so the list stays empty and GetVariable
            // can only yield an empty value. Each item exposes Item1 and Item2: the list shows
            // Item2 while SelectedValue returns Item1, so for an item ("7", "North") the user sees
            // North and the variable gets 7.
            if (Variable.DataColumn.Count > 0)
            {
                Combo.ItemsSource = Variable.DataColumn;
                Combo.SelectedValuePath = "Item1";
                Combo.DisplayMemberPath = "Item2";
            }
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
            // TextBorder and LabelBorder are the XAML-named elements assigned by
            // InitializeComponent, which is why that call comes first in the constructor.
            TextBorder.Child = Combo;
            LabelBorder.Child = Caption;
           
        }
        public  UtilityBase.Report_Variable GetVariable()
        {
            // SelectedValue is null when nothing is picked, so the value is then empty.
            Variable.VariableValue = System.Convert.ToString(Combo.SelectedValue);
            return Variable;
        }
    }
}
