/*
 * Report browser control whose code-behind only loads its XAML layout through InitializeComponent,
 * with no other setup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using UtilityBase;



namespace FormUtility
{
    /// <summary>
    /// Interaction logic for ReportBrowser.xaml
    /// </summary>
    public partial class ReportBrowser : UserControl
    {

        public ReportBrowser()
        {
            InitializeComponent();
        }
    }
}
