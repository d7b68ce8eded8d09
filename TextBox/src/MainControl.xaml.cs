/*
 * A WPF user control whose constructor just builds its content from markup.
 */
namespace TextBox
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    
    public partial class MainControl : System.Windows.Controls.UserControl {

        public MainControl()
        {
            // Named elements from the markup stay null until this runs.
            this.InitializeComponent();
        }
    }
}
