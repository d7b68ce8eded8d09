/*
 * Hosts a row of clickable labels that switch which report panel fills Container, and checks every
 * switch against the access list held by the LorrivioWcfManager passed in. Each label handler
 * checks one AccessEnum value. It then repaints all five labels, giving the clicked one the
 * 183,206,57 gradient and the rest the 62,57,206 gradient. Finally it swaps or reuses the child in
 * Container and records the choice in mode. The constructor acts like a click on lblToolid when
 * that access is present, so mode and Container start out consistent. The shared rule is that mode
 * names what Container holds: 1, 2 and 5 mean a TafkikyReportSetting at index 0, 4 means a
 * TafkikyRemainReportSetting, 6 means an empty Container, and 0 means whatever the XAML put there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using UtilityBase;
using PersianCalendar;
using CustomeControler;
using System.Windows.Media.Animation;
using Stimulsoft.Report;

namespace FormUtility
{
    /// <summary>
    /// Interaction logic for TafkikyReport.xaml
    /// </summary>
    public partial class TafkikyReport : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Builds every label gradient in this control; this one instance is reused for all the
        /// getBackground calls.
        /// </summary>
        ClassBackground myclassBackground = new ClassBackground();
        Utility myutility = new Utility();
        /// <summary>
        /// Supplies MyAccessEnums, which is read again on every click rather than cached, and is
        /// passed on to each report panel created here.
        /// </summary>
        LorrivioWcfManager Manager;
        /// <summary>
        /// Service client handed unchanged to each TafkikyReportSetting or
        /// TafkikyRemainReportSetting this control creates.
        /// </summary>
        LorrivioServiceClient myClient;

        public List<ExcellImporter.MyCell> Levels;
        string depssection;
        Dictionary<int, string> mytag;
        public int RowCount = 0;
        public int ColumnCount = 0;
        public int StartDataRows = 0;
        public int StartDataColumns = 0;
        public TextBox[,] DataBox;
        public string[,] Tag;
        public Dictionary<string, int> Tages;
        Dictionary<string, Report_Form_Production> signs;
        Report_Data_Production datasign;
        ReportManager formmanager;
        List<ReportTime> times;
        Dictionary<string, Dictionary<string, List<string>>> ProductTimeingMap;
        Dictionary<string, List<string>> ProductCount;

        /// <summary>
        /// Stores the manager and client. Only when Report_Product_MajmooTolid_Show is granted does
        /// it paint the labels with lblToolid selected and load a TafkikyReportSetting built with
        /// menu item 1. Without that access nothing is painted, Container keeps its XAML content
        /// and mode stays 0, so the first click on any label builds its panel from scratch.
        /// </summary>
        public TafkikyReport(LorrivioWcfManager wcf, LorrivioServiceClient client)
        {
            // InitializeComponent must run first because it creates the labels and Container that
            // the rest of the constructor touches.
            InitializeComponent();
            // Mode 0 means no panel has been chosen by this control yet; it changes below only if
            // the access check passes.
            mode = 0;
            Manager = wcf;
            myClient = client;
            if (Manager.MyAccessEnums.Contains(AccessEnum.Report_Product_MajmooTolid_Show))
            {
                // Each getBackground call receives two colours with the same RGB, one with alpha 0
                // and one with alpha 255, plus two points and two .666 values; the 62,57,206 pair
                // marks a label as not selected.
                lblTahvil.Background = myclassBackground.getBackground(new Point(.5, 1.03), new Point(.5, 1.03), .666, .666, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 0,
                }, 1, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 255,
                });

                lblMojoodi.Background = myclassBackground.getBackground(new Point(.5, 1.03), new Point(.5, 1.03), .666, .666, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 0,
                }, 1, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 255,
                });

                lblMasaref.Background = myclassBackground.getBackground(new Point(.5, 1.03), new Point(.5, 1.03), .666, .666, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 0,
                }, 1, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 255,
                });

                lblTavaghofat.Background = myclassBackground.getBackground(new Point(.5, 1.03), new Point(.5, 1.03), .666, .666, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 0,
                }, 1, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 255,
                });

                // The 183,206,57 pair marks the selected label; lblToolid gets it here because the
                // panel loaded below is the one for menu item 1.
                lblToolid.Background = myclassBackground.getBackground(new Point(.5, 1.03), new Point(.5, 1.03), .666, .666, new Color
                {
                    R = 183,
                    G = 206,
                    B = 57,
                    A = 0,
                }, 1, new Color
                {
                    R = 183,
                    G = 206,
                    B = 57,
                    A = 255,
                });
                // Clearing before Add keeps Container at a single child, which the handlers rely
                // on when they read Children[0].
                Container.Children.Clear();
                TafkikyReportSetting rept = new TafkikyReportSetting(Manager, myClient, 1);
                Container.Children.Add(rept);
                // Set after the panel is added, so mode 1 always comes with a TafkikyReportSetting
                // at index 0.
                mode = 1;
            }
        }

        /// <summary>
        /// Tracks which panel Container holds: 0 initially, 1 for lblToolid, 2 for lblTahvil, 4 for
        /// lblMojoodi, 5 for lblMasaref and 6 for lblTavaghofat; 3 is never assigned here. Handlers
        /// compare against it to decide whether the existing panel can be reused instead of
        /// rebuilt.
        /// </summary>
        int mode = 0;
        /// <summary>
        /// Shows the menu item 1 panel when Report_Product_MajmooTolid_Show is granted, otherwise
        /// shows a message box and changes nothing else.
        /// </summary>
        private void lblToolId_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            // Access is checked before any repaint, so a refused click leaves the labels,
            // Container and mode exactly as they were.
            if (Manager.MyAccessEnums.Contains(AccessEnum.Report_Product_MajmooTolid_Show))
            {
                lblTahvil.Background = myclassBackground.getBackground(new Point(.5, 1.03), new Point(.5, 1.03), .666, .666, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 0,
                }, 1, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 255,
                });

                lblMojoodi.Background = myclassBackground.getBackground(new Point(.5, 1.03), new Point(.5, 1.03), .666, .666, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 0,
                }, 1, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 255,
                });

                lblMasaref.Background = myclassBackground.getBackground(new Point(.5, 1.03), new Point(.5, 1.03), .666, .666, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 0,
                }, 1, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 255,
                });

                lblTavaghofat.Background = myclassBackground.getBackground(new Point(.5, 1.03), new Point(.5, 1.03), .666, .666, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 0,
                }, 1, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 255,
                });
                // lblToolid is the only label given the selected gradient in this handler; the
                // four above are reset so an earlier selection does not stay highlighted.
                lblToolid.Background = myclassBackground.getBackground(new Point(.5, 1.03), new Point(.5, 1.03), .666, .666, new Color
                {
                    R = 183,
                    G = 206,
                    B = 57,
                    A = 0,
                }, 1, new Color
                {
                    R = 183,
                    G = 206,
                    B = 57,
                    A = 255,
                });


                // Rebuilding only when mode is not 1 keeps the current panel instance when
                // lblToolid is clicked twice. Example: from mode 2 a click here makes a new
                // TafkikyReportSetting with 1, while from mode 1 the existing one stays.
                if (mode != 1)
                {
                    Container.Children.Clear();
                    TafkikyReportSetting rept = new TafkikyReportSetting(Manager, myClient, 1);
                    Container.Children.Add(rept);
                }

                // The cast holds because after the branch above Container's only child is a
                // TafkikyReportSetting, whether reused or just made. SelectedMenuItem is set in
                // both cases, even on a panel that was constructed with 1 already.
                TafkikyReportSetting a = (TafkikyReportSetting)Container.Children[0];

                a.SelectedMenuItem = 1;
                mode = 1;
            }
            else
            {
                // Shown instead of switching panels; mode and Container are not touched.
                CustomeControler.MessageBox a = new CustomeControler.MessageBox("شما به این گزارش دسترسی ندارید");
                a.Show();
            }
        }


        /// <summary>
        /// Same flow as the lblToolid handler, but checks Report_Product_MajmooTahvilToolid_Show
        /// and uses menu item 2 and mode 2.
        /// </summary>
        private void lblTahvil_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            if (Manager.MyAccessEnums.Contains(AccessEnum.Report_Product_MajmooTahvilToolid_Show))
            {
                lblToolid.Background = myclassBackground.getBackground(new Point(.5, 1.03), new Point(.5, 1.03), .666, .666, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 0,
                }, 1, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 255,
                });

                lblMojoodi.Background = myclassBackground.getBackground(new Point(.5, 1.03), new Point(.5, 1.03), .666, .666, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 0,
                }, 1, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 255,
                });

                lblMasaref.Background = myclassBackground.getBackground(new Point(.5, 1.03), new Point(.5, 1.03), .666, .666, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 0,
                }, 1, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 255,
                });

                lblTavaghofat.Background = myclassBackground.getBackground(new Point(.5, 1.03), new Point(.5, 1.03), .666, .666, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 0,
                }, 1, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 255,
                });
                // lblTahvil takes the selected gradient after the other four are reset.
                lblTahvil.Background = myclassBackground.getBackground(new Point(.5, 1.03), new Point(.5, 1.03), .666, .666, new Color
                {
                    R = 183,
                    G = 206,
                    B = 57,
                    A = 0,
                }, 1, new Color
                {
                    R = 183,
                    G = 206,
                    B = 57,
                    A = 255,
                });


                // A panel reached from any other mode is rebuilt with 2; a repeat click on
                // lblTahvil reuses the panel and only resets SelectedMenuItem.
                if (mode != 2)
                {
                    Container.Children.Clear();
                    TafkikyReportSetting rept = new TafkikyReportSetting(Manager, myClient, 2);
                    Container.Children.Add(rept);
                }

                // Relies on the branch above to have left a TafkikyReportSetting as Children[0].
                TafkikyReportSetting a = (TafkikyReportSetting)Container.Children[0];

                a.SelectedMenuItem = 2;
                mode = 2;
            }
            else
            {
                CustomeControler.MessageBox a = new CustomeControler.MessageBox("شما به این گزارش دسترسی ندارید");
                a.Show();
            }
        }




        /// <summary>
        /// Checks Report_Product_MajmooTahvilToolidNMasrafToolid_Show and loads a
        /// TafkikyRemainReportSetting, whose constructor takes no menu item number.
        /// </summary>
        private void lblMojoodi_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            if (Manager.MyAccessEnums.Contains(AccessEnum.Report_Product_MajmooTahvilToolidNMasrafToolid_Show))
            {
                lblTahvil.Background = myclassBackground.getBackground(new Point(.5, 1.03), new Point(.5, 1.03), .666, .666, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 0,
                }, 1, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 255,
                });
                lblToolid.Background = myclassBackground.getBackground(new Point(.5, 1.03), new Point(.5, 1.03), .666, .666, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 0,
                }, 1, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 255,
                });

                lblMasaref.Background = myclassBackground.getBackground(new Point(.5, 1.03), new Point(.5, 1.03), .666, .666, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 0,
                }, 1, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 255,
                });

                lblTavaghofat.Background = myclassBackground.getBackground(new Point(.5, 1.03), new Point(.5, 1.03), .666, .666, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 0,
                }, 1, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 255,
                });
                lblMojoodi.Background = myclassBackground.getBackground(new Point(.5, 1.03), new Point(.5, 1.03), .666, .666, new Color
                {
                    R = 183,
                    G = 206,
                    B = 57,
                    A = 0,
                }, 1, new Color
                {
                    R = 183,
                    G = 206,
                    B = 57,
                    A = 255,
                });

                // Unlike the other handlers there is no mode check here. Every click, even a
                // repeat one while mode is 4, discards the current panel and builds a new
                // TafkikyRemainReportSetting.
                Container.Children.Clear();
                TafkikyRemainReportSetting rept = new TafkikyRemainReportSetting(Manager, myClient);
                Container.Children.Add(rept);

                // Mode 4 tells the other handlers that Children[0] is not a TafkikyReportSetting,
                // so they rebuild before they cast.
                mode = 4;
            }
            else
            {
                CustomeControler.MessageBox a = new CustomeControler.MessageBox("شما به این گزارش دسترسی ندارید");
                a.Show();
            }
        }


        /// <summary>
        /// Checks Report_Product_MajmooMasrefToolid_Show and shows the panel for menu item 5.
        /// </summary>
        private void lblMasaref_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            if (Manager.MyAccessEnums.Contains(AccessEnum.Report_Product_MajmooMasrefToolid_Show))
            {
                lblTahvil.Background = myclassBackground.getBackground(new Point(.5, 1.03), new Point(.5, 1.03), .666, .666, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 0,
                }, 1, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 255,
                });
                lblToolid.Background = myclassBackground.getBackground(new Point(.5, 1.03), new Point(.5, 1.03), .666, .666, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 0,
                }, 1, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 255,
                });
                lblMojoodi.Background = myclassBackground.getBackground(new Point(.5, 1.03), new Point(.5, 1.03), .666, .666, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 0,
                }, 1, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 255,
                });

                lblTavaghofat.Background = myclassBackground.getBackground(new Point(.5, 1.03), new Point(.5, 1.03), .666, .666, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 0,
                }, 1, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 255,
                });
                lblMasaref.Background = myclassBackground.getBackground(new Point(.5, 1.03), new Point(.5, 1.03), .666, .666, new Color
                {
                    R = 183,
                    G = 206,
                    B = 57,
                    A = 0,
                }, 1, new Color
                {
                    R = 183,
                    G = 206,
                    B = 57,
                    A = 255,
                });


                // Here SelectedMenuItem is set only in the reuse branch; a freshly built panel
                // gets 5 through its constructor argument instead.
                if (mode != 5)
                {
                    Container.Children.Clear();
                    TafkikyReportSetting rept = new TafkikyReportSetting(Manager, myClient, 5);
                    Container.Children.Add(rept);
                }
                else
                {
                    // The cast depends on mode 5 being set only after a TafkikyReportSetting was
                    // added to Container.
                    TafkikyReportSetting a = (TafkikyReportSetting)Container.Children[0];
                    a.SelectedMenuItem = 5;
                }

                mode = 5;
            }
            else
            {
                CustomeControler.MessageBox a = new CustomeControler.MessageBox("شما به این گزارش دسترسی ندارید");
                a.Show();
            }
        }


        /// <summary>
        /// Checks Report_Product_MajmooTavaghofUToolid_Show and highlights lblTavaghofat, but loads
        /// no panel in its place.
        /// </summary>
        private void lblTavaghofat_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            if (Manager.MyAccessEnums.Contains(AccessEnum.Report_Product_MajmooTavaghofUToolid_Show))
            {
                lblTahvil.Background = myclassBackground.getBackground(new Point(.5, 1.03), new Point(.5, 1.03), .666, .666, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 0,
                }, 1, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 255,
                });
                lblToolid.Background = myclassBackground.getBackground(new Point(.5, 1.03), new Point(.5, 1.03), .666, .666, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 0,
                }, 1, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 255,
                });
                lblMojoodi.Background = myclassBackground.getBackground(new Point(.5, 1.03), new Point(.5, 1.03), .666, .666, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 0,
                }, 1, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 255,
                });
                lblMasaref.Background = myclassBackground.getBackground(new Point(.5, 1.03), new Point(.5, 1.03), .666, .666, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 0,
                }, 1, new Color
                {
                    R = 62,
                    G = 57,
                    B = 206,
                    A = 255,
                });

                lblTavaghofat.Background = myclassBackground.getBackground(new Point(.5, 1.03), new Point(.5, 1.03), .666, .666, new Color
                {
                    R = 183,
                    G = 206,
                    B = 57,
                    A = 0,
                }, 1, new Color
                {
                    R = 183,
                    G = 206,
                    B = 57,
                    A = 255,
                });

                // Container is left with no children. Mode 6 ensures that the next lblToolid,
                // lblTahvil or lblMasaref click rebuilds its panel before reading Children[0].
                Container.Children.Clear();

                mode = 6;
            }
            else
            {
                // Same refusal path as the other handlers: labels, Container and mode keep their
                // current state.
                CustomeControler.MessageBox a = new CustomeControler.MessageBox("شما به این گزارش دسترسی ندارید");
                a.Show();
            }
        }
    }
}
