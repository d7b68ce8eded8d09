/*
 * Shows one report screen at a time inside MainPanel and lets the user switch between five screens
 * by clicking the five labels. Each click handler first checks the permissions held by the shared
 * LorrivioWcfManager. If access is allowed, it gives the clicked label the highlight gradient,
 * resets the other four to the normal gradient, and swaps in a newly built report control that
 * gets the same manager and service client. If access is refused, it shows the access-denied
 * message box instead. The budget and report-builder labels also need a non-empty company list for
 * the budget right.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using UtilityBase;
using FormUtility;
using CustomeControler;


namespace FormUtility
{
    public partial class ReportSetting : UserControl
    {
        /// <summary>
        /// Passed in by the constructor and handed unchanged to every report control; the handlers
        /// read MyAccessEnums and MyCompanies from it on each click, so a permission change shows
        /// up on the next click.
        /// </summary>
        LorrivioWcfManager wcf;
        /// <summary>
        /// Service client passed to each report control together with wcf; this class never calls
        /// it.
        /// </summary>
        LorrivioServiceClient myService;

        /// <summary>
        /// Static fields, so all ReportSetting instances share them and each constructor overwrites
        /// them; the last control constructed sets the size that any reader sees.
        /// </summary>
        public static int tempWidth, tempHeight;

        /// <summary>
        /// A single helper builds every label gradient; each call returns a new brush for the label
        /// it is assigned to.
        /// </summary>
        ClassBackground classBackground = new ClassBackground();

        Dictionary<int, Dictionary<KeyValuePair<int, string>, KeyValuePair<int, string>[]>> DicTableMapper = null;
        ReportManager reportManager;

        /// <summary>
        /// The handlers use the labels and MainPanel as soon as a click arrives, so the control is
        /// meant to be used only after this constructor has finished.
        /// </summary>
        public ReportSetting(LorrivioWcfManager wcf, LorrivioServiceClient client, int TempWidth, int TempHeight)
        {
            // Creates the named elements from the XAML (lblAnjoman, TafkikyLabel, lblGroup,
            // lblBudget, lblEnterpriseReport, MainPanel) that every handler uses.
            InitializeComponent();
            this.wcf = wcf;
            this.myService = client;

            tempWidth = TempWidth;/// ReSize
            tempHeight = TempHeight;
        }

        /// <summary>
        /// Opens AssociationReportForm when the user holds the SignReport right.
        /// </summary>
        private void lblAnjoman_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The else belongs to the inner if, so a null permission list makes the click do
            // nothing at all: no highlight and no message. The message appears only when the list
            // exists and lacks the right.
            if (wcf.MyAccessEnums != null)
                if (wcf.MyAccessEnums.Contains(AccessEnum.SignReport))
                {
                    // Highlight for the selected label: both colour stops use RGB (183,206,57),
                    // one with alpha 0 and one with alpha 255, so the gradient fades from
                    // transparent to that colour. The other labels get the same fade in
                    // (62,57,206).
                    this.lblAnjoman.Background = classBackground.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03), 0.666, 0.666, new Color() { R = 183, G = 206, B = 57, A = 0 }, 1, new Color() { R = 183, G = 206, B = 57, A = 255 });
                    // All four other labels are reset on every click, so only one label stays
                    // highlighted no matter which one was selected before.
                    this.TafkikyLabel.Background = classBackground.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03), 0.666, 0.666, new Color() { R = 62, G = 57, B = 206, A = 0 }, 1, new Color() { R = 62, G = 57, B = 206, A = 255 });
                    this.lblGroup.Background = classBackground.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03), 0.666, 0.666, new Color() { R = 62, G = 57, B = 206, A = 0 }, 1, new Color() { R = 62, G = 57, B = 206, A = 255 });
                    this.lblBudget.Background = classBackground.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03), 0.666, 0.666, new Color() { R = 62, G = 57, B = 206, A = 0 }, 1, new Color() { R = 62, G = 57, B = 206, A = 255 });
                    this.lblEnterpriseReport.Background = classBackground.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03), 0.666, 0.666, new Color() { R = 62, G = 57, B = 206, A = 0 }, 1, new Color() { R = 62, G = 57, B = 206, A = 255 });

                    // Clearing before adding keeps exactly one report in the panel. The previous
                    // control is dropped and a new one is built on every click, so nothing carries
                    // over from an earlier visit, even when the same label is clicked again.
                    this.MainPanel.Children.Clear();
                    AssociationReportForm form = new AssociationReportForm(wcf, myService);
                    MainPanel.Children.Add(form);

                }
                else
                {
                    // The same access-denied text is used by every handler; a new box is created
                    // and shown for each refused click.
                    CustomeControler.MessageBox msg = new CustomeControler.MessageBox("عدم دسترسی این قسمت");
                    msg.Show();
                }

        }

        /// <summary>
        /// Same flow as the SignReport handler, but the right needed is ResolutionReport and
        /// TafkikyReport is opened.
        /// </summary>
        private void lblTafkiky_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (wcf.MyAccessEnums != null)
                if (wcf.MyAccessEnums.Contains(AccessEnum.ResolutionReport))
                {
                    // Only the Tafkiky label takes the highlight colour here; the other four are
                    // reset below.
                    this.TafkikyLabel.Background = classBackground.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03), 0.666, 0.666, new Color() { R = 183, G = 206, B = 57, A = 0 }, 1, new Color() { R = 183, G = 206, B = 57, A = 255 });
                    this.lblAnjoman.Background = classBackground.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03), 0.666, 0.666, new Color() { R = 62, G = 57, B = 206, A = 0 }, 1, new Color() { R = 62, G = 57, B = 206, A = 255 });
                    this.lblGroup.Background = classBackground.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03), 0.666, 0.666, new Color() { R = 62, G = 57, B = 206, A = 0 }, 1, new Color() { R = 62, G = 57, B = 206, A = 255 });
                    this.lblBudget.Background = classBackground.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03), 0.666, 0.666, new Color() { R = 62, G = 57, B = 206, A = 0 }, 1, new Color() { R = 62, G = 57, B = 206, A = 255 });
                    this.lblEnterpriseReport.Background = classBackground.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03), 0.666, 0.666, new Color() { R = 62, G = 57, B = 206, A = 0 }, 1, new Color() { R = 62, G = 57, B = 206, A = 255 });

                    // Replaces whatever report was shown before with a new TafkikyReport.
                    this.MainPanel.Children.Clear();
                    TafkikyReport form = new TafkikyReport(wcf, myService);
                    MainPanel.Children.Add(form);
                }
                else
                {
                    CustomeControler.MessageBox msg = new CustomeControler.MessageBox("عدم دسترسی این قسمت");
                    msg.Show();
                }

        }

        /// <summary>
        /// Same flow, but the right needed is GroupReport and GroupReport is opened.
        /// </summary>
        private void lblGroup_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (wcf.MyAccessEnums != null)
                if (wcf.MyAccessEnums.Contains(AccessEnum.GroupReport))
                {
                    this.lblGroup.Background = classBackground.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03), 0.666, 0.666, new Color() { R = 183, G = 206, B = 57, A = 0 }, 1, new Color() { R = 183, G = 206, B = 57, A = 255 });
                    this.TafkikyLabel.Background = classBackground.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03), 0.666, 0.666, new Color() { R = 62, G = 57, B = 206, A = 0 }, 1, new Color() { R = 62, G = 57, B = 206, A = 255 });
                    this.lblAnjoman.Background = classBackground.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03), 0.666, 0.666, new Color() { R = 62, G = 57, B = 206, A = 0 }, 1, new Color() { R = 62, G = 57, B = 206, A = 255 });
                    this.lblBudget.Background = classBackground.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03), 0.666, 0.666, new Color() { R = 62, G = 57, B = 206, A = 0 }, 1, new Color() { R = 62, G = 57, B = 206, A = 255 });
                    this.lblEnterpriseReport.Background = classBackground.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03), 0.666, 0.666, new Color() { R = 62, G = 57, B = 206, A = 0 }, 1, new Color() { R = 62, G = 57, B = 206, A = 255 });

                    // The new GroupReport replaces the panel content; a denied click below leaves
                    // the old content and highlights as they were.
                    this.MainPanel.Children.Clear();
                    GroupReport form = new GroupReport(wcf, myService);
                    MainPanel.Children.Add(form);

                }
                else
                {
                    CustomeControler.MessageBox msg = new CustomeControler.MessageBox("عدم دسترسی این قسمت");
                    msg.Show();
                }

        }
        /// <summary>
        /// Besides the BudgetReport right, the user needs at least one company listed under that
        /// right before BudgetReportSetting opens.
        /// </summary>
        private void lblBudget_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Because of the &&, MyCompanies is read only after Contains is true. Example: the
            // right is present but its company list has Count 0, so the condition is false and the
            // access-denied box is shown, just as it would be without the right.
            if (wcf.MyAccessEnums != null)
                if (wcf.MyAccessEnums.Contains(AccessEnum.BudgetReport) && wcf.MyCompanies[AccessEnum.BudgetReport].Count > 0)
                {
                    this.lblBudget.Background = classBackground.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03), 0.666, 0.666, new Color() { R = 183, G = 206, B = 57, A = 0 }, 1, new Color() { R = 183, G = 206, B = 57, A = 255 });
                    this.TafkikyLabel.Background = classBackground.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03), 0.666, 0.666, new Color() { R = 62, G = 57, B = 206, A = 0 }, 1, new Color() { R = 62, G = 57, B = 206, A = 255 });
                    this.lblGroup.Background = classBackground.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03), 0.666, 0.666, new Color() { R = 62, G = 57, B = 206, A = 0 }, 1, new Color() { R = 62, G = 57, B = 206, A = 255 });
                    this.lblAnjoman.Background = classBackground.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03), 0.666, 0.666, new Color() { R = 62, G = 57, B = 206, A = 0 }, 1, new Color() { R = 62, G = 57, B = 206, A = 255 });
                    this.lblEnterpriseReport.Background = classBackground.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03), 0.666, 0.666, new Color() { R = 62, G = 57, B = 206, A = 0 }, 1, new Color() { R = 62, G = 57, B = 206, A = 255 });

                    this.MainPanel.Children.Clear();
                    // BudgetReportSetting gets the same manager, so it can read the same company
                    // list checked above.
                    BudgetReportSetting form = new BudgetReportSetting(wcf, myService);
                    MainPanel.Children.Add(form);
                }
                else
                {
                    CustomeControler.MessageBox msg = new CustomeControler.MessageBox("عدم دسترسی این قسمت");
                    msg.Show();
                }
        }

        /// <summary>
        /// This check asks for the budget right and at least one permitted company, the same test
        /// that the up handler following on the same click applies.
        /// </summary>
        private void lblEnterpriseReport_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Same null rule as the other handlers: a null permission list makes the down handler
            // do nothing.
            if (wcf.MyAccessEnums != null)
                if (wcf.MyAccessEnums.Contains(AccessEnum.BudgetReport) && wcf.MyCompanies[AccessEnum.BudgetReport].Count > 0)
                {
                    this.lblEnterpriseReport.Background = classBackground.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03), 0.666, 0.666, new Color() { R = 183, G = 206, B = 57, A = 0 }, 1, new Color() { R = 183, G = 206, B = 57, A = 255 });
                    this.TafkikyLabel.Background = classBackground.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03), 0.666, 0.666, new Color() { R = 62, G = 57, B = 206, A = 0 }, 1, new Color() { R = 62, G = 57, B = 206, A = 255 });
                    this.lblGroup.Background = classBackground.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03), 0.666, 0.666, new Color() { R = 62, G = 57, B = 206, A = 0 }, 1, new Color() { R = 62, G = 57, B = 206, A = 255 });
                    this.lblAnjoman.Background = classBackground.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03), 0.666, 0.666, new Color() { R = 62, G = 57, B = 206, A = 0 }, 1, new Color() { R = 62, G = 57, B = 206, A = 255 });
                    this.lblBudget.Background = classBackground.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03), 0.666, 0.666, new Color() { R = 62, G = 57, B = 206, A = 0 }, 1, new Color() { R = 62, G = 57, B = 206, A = 255 });

                    this.MainPanel.Children.Clear();
                    // ReportBuilderControl is built here under the budget permission test, not
                    // under a permission of its own.
                    ReportBuilderControl form = new ReportBuilderControl(wcf, myService);
                    MainPanel.Children.Add(form);

                }
                else
                {
                    CustomeControler.MessageBox msg = new CustomeControler.MessageBox("عدم دسترسی این قسمت");
                    msg.Show();
                }

        }

        /// <summary>
        /// A single click raises the down handler first and then this one, so both run for one
        /// click on the report-builder label. This one applies the same test as the down handler,
        /// so with the right but no companies neither handler opens the builder and the
        /// access-denied message is shown. With companies present, the
        /// builder is built a second time and replaces the first.
        /// </summary>
        private void lblEnterpriseReport_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Same condition as the down handler, so for any given permission state both handlers
            // reach the same branch.
            if (wcf.MyAccessEnums != null)
                if (wcf.MyAccessEnums.Contains(AccessEnum.BudgetReport) && wcf.MyCompanies[AccessEnum.BudgetReport].Count > 0)
                {
                    // The brushes are built again even if the down handler has just set the same
                    // ones; the result on screen does not change.
                    this.lblEnterpriseReport.Background = classBackground.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03), 0.666, 0.666, new Color() { R = 183, G = 206, B = 57, A = 0 }, 1, new Color() { R = 183, G = 206, B = 57, A = 255 });
                    this.TafkikyLabel.Background = classBackground.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03), 0.666, 0.666, new Color() { R = 62, G = 57, B = 206, A = 0 }, 1, new Color() { R = 62, G = 57, B = 206, A = 255 });
                    this.lblGroup.Background = classBackground.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03), 0.666, 0.666, new Color() { R = 62, G = 57, B = 206, A = 0 }, 1, new Color() { R = 62, G = 57, B = 206, A = 255 });
                    this.lblAnjoman.Background = classBackground.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03), 0.666, 0.666, new Color() { R = 62, G = 57, B = 206, A = 0 }, 1, new Color() { R = 62, G = 57, B = 206, A = 255 });
                    this.lblBudget.Background = classBackground.getBackground(new Point(0.5, 1.03), new Point(0.5, 1.03), 0.666, 0.666, new Color() { R = 62, G = 57, B = 206, A = 0 }, 1, new Color() { R = 62, G = 57, B = 206, A = 255 });

                    this.MainPanel.Children.Clear();
                    ReportBuilderControl form = new ReportBuilderControl(wcf, myService);
                    MainPanel.Children.Add(form);
                }
                else
                {
                    // In the denied case this box is separate from the one the down handler shows.
                    CustomeControler.MessageBox msg = new CustomeControler.MessageBox("عدم دسترسی این قسمت");
                    msg.Show();
                }

        }


    }
}
