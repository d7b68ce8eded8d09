/*
 * Builds a labelled free-text input for one report variable: the constructor creates a TextBox and
 * a caption Label showing Variable.Alias, styles them like the other report input boxes, and
 * places them in borders declared in the XAML. GetVariable copies whatever text is in the box into
 * Variable.VariableValue with no trimming or checks, so an untouched box gives an empty string.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace FormUtility
{
    /// <summary>
    /// Interaction logic for MyInputBox.xaml
    /// </summary>
    public partial class MyInputBox : UserControl
    {
        public TextBox TextContainer;
        public Label Caption;
        public UtilityBase.Report_Variable Variable;
        public MyInputBox(UtilityBase.Report_Variable Variable)
        {
            InitializeComponent();
            // The Variable is kept so GetVariable can fill and return it later; its existing
            // VariableValue is not shown in the box.
            this.Variable = Variable;
            TextContainer = new TextBox();
            TextContainer.HorizontalAlignment =System.Windows.HorizontalAlignment.Stretch;
            TextContainer.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            TextContainer.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            TextContainer.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
            TextContainer.FontFamily = new System.Windows.Media.FontFamily("Yagut");
            
            TextContainer.FontSize = 16;
            TextContainer.FontWeight = System.Windows.FontWeights.Bold;
            TextContainer.Background = System.Windows.Media.Brushes.Cornsilk;
            TextContainer.BorderBrush =System.Windows.Media.Brushes.Olive;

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
          
            // TextBorder and LabelBorder come from the XAML and are assigned by
            // InitializeComponent, so this must follow that call.
            TextBorder.Child = TextContainer;
            LabelBorder.Child = Caption;
           
        }
        public  UtilityBase.Report_Variable GetVariable()
        {
            Variable.VariableValue = TextContainer.Text;
            return Variable;
        }
    }
}
