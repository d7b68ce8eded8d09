/*
 * Code-behind for the ReportManagercs user control; its constructor only calls
 * InitializeComponent.
 */
using System.Net.Sockets;
using System.Windows;
using System.Windows.Controls;
namespace FormUtility.ReportForm
{
    /// <summary>
    /// Interaction logic for ReportManager.xaml
    /// </summary>
    public partial class ReportManagercs : UserControl
    {
        #region Constructor
        public ReportManagercs()
        {
            InitializeComponent();
        }
        #endregion 



    }
}
