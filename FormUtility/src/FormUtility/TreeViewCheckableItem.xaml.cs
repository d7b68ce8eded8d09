/*
 * Builds a two-column tree row entirely in code: a centred checkbox in column 0 and a
 * right-to-left, right-aligned label in column 1 of LayoutRoot. Both controls are public fields,
 * so callers set the label text and read or handle the check state directly.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace FormUtility
{
    public partial class TreeViewCheckableItem : System.Windows.Controls.UserControl
    {
        public System.Windows.Controls.CheckBox chSelect;
        public Label TextLabel;
        public TreeViewCheckableItem()
        {
            chSelect = new System.Windows.Controls.CheckBox();
            TextLabel = new Label();
            InitializeComponent();
            chSelect.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            // A transparent foreground hides any content text the checkbox might be given, leaving
            // only the box itself.
            chSelect.Foreground = Brushes.Transparent;
            chSelect.Cursor = System.Windows.Input.Cursors.Hand;
            chSelect.ToolTip = "نمایش این مورد در نمودار";
            chSelect.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            LayoutRoot.Children.Add(chSelect);
            // Grid.Column is an attached property, so it takes effect even though it is set after
            // the child is added.
            Grid.SetColumn(chSelect, 0);


            TextLabel.FlowDirection = System.Windows.FlowDirection.RightToLeft;
            TextLabel.Foreground = Brushes.Black;
            TextLabel.FontFamily = new System.Windows.Media.FontFamily("B Titr");
            TextLabel.FontSize = 13.333;
            TextLabel.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            TextLabel.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            // Right-aligns the text inside a label that stretches across the whole column.
            TextLabel.HorizontalContentAlignment = HorizontalAlignment.Right;
            LayoutRoot.Children.Add(TextLabel);
            Grid.SetColumn(TextLabel, 1);


        }


    }
}
