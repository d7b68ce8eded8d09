using System.Windows;
using System.Windows.Controls;

namespace FormUtility
{
    /// <summary>
    /// Interaction logic for TimeBox.xaml
    /// </summary>
    public partial class TimeBox : UserControl
    {
        /// <summary>
        /// All behaviour comes from the masked time editor declared in the markup.
        /// </summary>
        public TimeBox()
        {
            InitializeComponent();
        }
    }
}
