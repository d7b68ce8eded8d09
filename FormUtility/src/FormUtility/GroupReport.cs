/*
 * Holds a WPF tab strip of four labels, each of which picks one group report settings control. A
 * click first checks the shared wcfManager's MyAccessEnums for that label's access value. If it is
 * present, the label gets the highlight brush and the other three get the normal brush. The
 * Container panel is then emptied and refilled with a new settings control built from the same
 * manager and client. If it is absent, a message box is shown and the current label and content
 * stay as they were. The constructor preselects the lblToolid entry when the user has its access
 * value.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using UtilityBase;

namespace FormUtility
{
    /// <summary>
    /// Interaction logic for GroupReport.xaml
    /// </summary>
    public partial class GroupReport : UserControl
    {
        #region Variable(s)

        /// <summary>
        /// Builds every label brush; each call passes the same RGB twice, once with alpha 0 and
        /// once with alpha 255.
        /// </summary>
        ClassBackground background;
        
        int selectedItem = 1;//نشاندهنده آیتمی که کلیک شده است
        /// <summary>
        /// The manager and client are not used here beyond the access check; they are handed
        /// unchanged to every settings control this view creates, so all tabs share the same
        /// instances.
        /// </summary>
        LorrivioWcfManager wcfManager;
        LorrivioServiceClient client;
        #endregion

        #region Handler(s)

        /// <summary>
        /// Without the lblToolid access value, no label is highlighted and Container keeps whatever
        /// its XAML declares.
        /// </summary>
        public GroupReport(LorrivioWcfManager WcfManager, LorrivioServiceClient Client)
        {
            InitializeComponent();
            background = new ClassBackground();
            wcfManager = WcfManager;
            client = Client;
            if (WcfManager.MyAccessEnums.Contains(UtilityBase.AccessEnum.گزارشگروهی_تولید))
            {
                // Brush built from (183, 206, 57) marks the selected label; the click handlers use
                // the same values.
                lblToolid.Background = background.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03),
                   0.666, 0.666, new Color { R = 183, G = 206, B = 57, A = 00 }, 1, new Color { R = 183, G = 206, B = 57, A = 255 });
                // Clearing before Add keeps exactly one settings control in Container.
                Container.Children.Clear();
                ProductGroupReportSetting w = new ProductGroupReportSetting(WcfManager, Client);
                Container.Children.Add(w);
            }
        }
      
        /// <summary>
        /// Each of the four click handlers follows the same steps and differs only in the access
        /// value checked, the label highlighted and the settings type created. A change to one
        /// brush or to the order of steps should be made in all four.
        /// </summary>
        private void lblToolid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (wcfManager.MyAccessEnums.Contains(UtilityBase.AccessEnum.گزارشگروهی_تولید))
            {
                // The selected label uses (183, 206, 57). The other three are reset to (62, 57,
                // 206) so that only one label looks selected.
                lblToolid.Background = background.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03),
                                  0.666, 0.666, new Color { R = 183, G = 206, B = 57, A = 00 }, 1, new Color { R = 183, G = 206, B = 57, A = 255 });
                lblTahvil.Background = background.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03),
               0.666, 0.666, new Color { R = 62, G = 57, B = 206, A = 00 }, 1, new Color { R = 62, G = 57, B = 206, A = 255 });
                lblMoghayeseh.Background = background.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03),
               0.666, 0.666, new Color { R = 62, G = 57, B = 206, A = 00 }, 1, new Color { R = 62, G = 57, B = 206, A = 255 });
                lblTolidTahvil.Background = background.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03),
               0.666, 0.666, new Color { R = 62, G = 57, B = 206, A = 00 }, 1, new Color { R = 62, G = 57, B = 206, A = 255 });
                // A new settings control is built on every permitted click, even for the tab
                // already shown, so any values typed into the old control are dropped.
                Container.Children.Clear();
                ProductGroupReportSetting w = new ProductGroupReportSetting(wcfManager, client);
                Container.Children.Add(w);
            }
            else
            {
                // On denial nothing is repainted or replaced, so the view still shows the last
                // permitted tab.
                CustomeControler.MessageBox M= new CustomeControler.MessageBox("شما مجوز دسترسی به این بخش را ندارید");
                M.Show();
                
            }
        }

        /// <summary>
        /// lblTahvil tab, guarded by its own access value, which opens DeliveryGroupReportSetting.
        /// </summary>
        private void lblTahvil_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (wcfManager.MyAccessEnums.Contains(UtilityBase.AccessEnum.گزارشگروهی_تحویل))
            {
                lblTahvil.Background = background.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03),
                                  0.666, 0.666, new Color { R = 183, G = 206, B = 57, A = 00 }, 1, new Color { R = 183, G = 206, B = 57, A = 255 });
                lblToolid.Background = background.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03),
               0.666, 0.666, new Color { R = 62, G = 57, B = 206, A = 00 }, 1, new Color { R = 62, G = 57, B = 206, A = 255 });
                lblMoghayeseh.Background = background.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03),
               0.666, 0.666, new Color { R = 62, G = 57, B = 206, A = 00 }, 1, new Color { R = 62, G = 57, B = 206, A = 255 });
                lblTolidTahvil.Background = background.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03),
               0.666, 0.666, new Color { R = 62, G = 57, B = 206, A = 00 }, 1, new Color { R = 62, G = 57, B = 206, A = 255 });
                Container.Children.Clear();
                DeliveryGroupReportSetting w = new DeliveryGroupReportSetting(wcfManager, client);
                Container.Children.Add(w);
            }
            else
            {
                CustomeControler.MessageBox M = new CustomeControler.MessageBox("شما مجوز دسترسی به این بخش را ندارید");
                M.Show();
            }
        }

        /// <summary>
        /// lblMoghayeseh tab, which opens CompareGroupReportSetting after its own access check.
        /// </summary>
        private void lblMoghayeseh_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (wcfManager.MyAccessEnums.Contains(UtilityBase.AccessEnum.گزارشگروهی_مقایسه))
            {
                lblMoghayeseh.Background = background.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03),
                                  0.666, 0.666, new Color { R = 183, G = 206, B = 57, A = 00 }, 1, new Color { R = 183, G = 206, B = 57, A = 255 });

                lblTahvil.Background = background.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03),
              0.666, 0.666, new Color { R = 62, G = 57, B = 206, A = 00 }, 1, new Color { R = 62, G = 57, B = 206, A = 255 });
                lblToolid.Background = background.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03),
               0.666, 0.666, new Color { R = 62, G = 57, B = 206, A = 00 }, 1, new Color { R = 62, G = 57, B = 206, A = 255 });
                lblTolidTahvil.Background = background.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03),
               0.666, 0.666, new Color { R = 62, G = 57, B = 206, A = 00 }, 1, new Color { R = 62, G = 57, B = 206, A = 255 });
                Container.Children.Clear();
                CompareGroupReportSetting w = new CompareGroupReportSetting(wcfManager, client);
                Container.Children.Add(w);
            }
            else
            {
                CustomeControler.MessageBox M = new CustomeControler.MessageBox("شما مجوز دسترسی به این بخش را ندارید");
                M.Show();
            }
        }

        /// <summary>
        /// lblTolidTahvil tab, which opens ToolidTahvilReportSetting after its own access check.
        /// </summary>
        private void lblTolidTahvil_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (wcfManager.MyAccessEnums.Contains(UtilityBase.AccessEnum.گزارشگروهی_تولید_تحویل))
            {
                lblTolidTahvil.Background = background.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03),
                                  0.666, 0.666, new Color { R = 183, G = 206, B = 57, A = 00 }, 1, new Color { R = 183, G = 206, B = 57, A = 255 });
                lblTahvil.Background = background.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03),
              0.666, 0.666, new Color { R = 62, G = 57, B = 206, A = 00 }, 1, new Color { R = 62, G = 57, B = 206, A = 255 });
                lblToolid.Background = background.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03),
               0.666, 0.666, new Color { R = 62, G = 57, B = 206, A = 00 }, 1, new Color { R = 62, G = 57, B = 206, A = 255 });
                lblMoghayeseh.Background = background.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03),
               0.666, 0.666, new Color { R = 62, G = 57, B = 206, A = 00 }, 1, new Color { R = 62, G = 57, B = 206, A = 255 });
                // Container is cleared and refilled the same way as in the other three handlers.
                Container.Children.Clear();
                ToolidTahvilReportSetting w = new ToolidTahvilReportSetting(wcfManager, client);
                Container.Children.Add(w);
            }
            else
            {
                CustomeControler.MessageBox M = new CustomeControler.MessageBox("شما مجوز دسترسی به این بخش را ندارید");
                M.Show();
            }
        }

        #endregion

    }
}
