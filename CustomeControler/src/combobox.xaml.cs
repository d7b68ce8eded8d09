/*
 * Builds a user control that pairs a label with a combo box, both created in code and placed into
 * the two borders declared in the markup, and starts a looping animation once the control is
 * loaded. The constructor also switches the current thread to the fa-IR culture, so formatting and
 * resource lookup on that thread follow it for everything else too, not just this control.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace CustomeControler {

    public partial class MainControl : System.Windows.Controls.UserControl {

       /// <summary>
       /// Public, so hosting code can change the label text or the combo box items directly after
       /// construction.
       /// </summary>
       public Label lbl;
        public ComboBox cmb;
        public MainControl()
        {
            InitializeComponent();
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("fa-IR");
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;
            System.Threading.Thread.CurrentThread.CurrentUICulture = ci;

            lbl = new Label();
            lbl.Content = "Label";
            lbl.Margin = new Thickness(1,1,0,1);
            lbl.Foreground = Brushes.Black;
            lbl.HorizontalAlignment = HorizontalAlignment.Stretch;
            lbl.VerticalAlignment = VerticalAlignment.Stretch;
            lbl.HorizontalContentAlignment = HorizontalAlignment.Right;
            lbl.VerticalContentAlignment = VerticalAlignment.Center;
            // This second Foreground assignment replaces the Black set above, so the label text
            // ends up white.
            lbl.Foreground = Brushes.White;
            lbl.FontFamily=new FontFamily("B koodak");
            lbl.FontSize = 14;
            
            cmb = new ComboBox();
            cmb.BorderBrush = null;
            cmb.BorderThickness = new Thickness(1);
            cmb.Background = null;
            cmb.Margin = new Thickness(5,2,5,4);
            cmb.FontFamily=new FontFamily("B koodak");
            cmb.FontSize = 14;
            // Right-to-left flow lays the combo box out from the right, matching the label's
            // right-aligned content.
            cmb.FlowDirection = FlowDirection.RightToLeft;
            cmb.HorizontalAlignment = HorizontalAlignment.Stretch;
            cmb.VerticalAlignment = VerticalAlignment.Stretch;
            cmb.HorizontalContentAlignment = HorizontalAlignment.Center;
            cmb.VerticalContentAlignment = VerticalAlignment.Center;

            // Border1 and Border2 come from the markup, so InitializeComponent must run before
            // these lines or they are null.
            Border1.Child = lbl;
            Border2.Child = cmb;
        }

        private void Rectangle_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // FindResource throws if no resource keyed Loading is reachable, and the cast assumes
            // that resource is a Storyboard; forcing RepeatBehavior here makes it loop whatever
            // the markup says.
            Storyboard sb = (Storyboard)FindResource("Loading");
            sb.RepeatBehavior = RepeatBehavior.Forever;
            sb.Begin();
        }
    }
}
