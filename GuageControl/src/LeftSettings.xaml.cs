/*
 * Shows a slide-out panel of twelve radio buttons, each choosing one circular gauge model into the
 * public cgm field. A click runs lbModel1_MouseDown, which matches the button's text against the
 * names and creates the matching model. Handlers added through Clicked are attached to the same
 * buttons afterwards, so they see the new cgm. Mouse entry on the stack panel plays
 * OpenStoryboard, hides the menu button and starts a 0.2-second timer. Each tick collapses the
 * panel only once mouseleave is true, then stops the timer; the grid's mouse events, the entry
 * handler and the tick all share that flag.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using DevExpress.Xpf.Gauges;

namespace GuageControl
{
    public partial class LeftSettings : UserControl
    {
        /// <summary>
        /// Adds the handler to all twelve buttons, after the constructor's lbModel1_MouseDown, so
        /// it runs once the model is replaced; removing a handler has no effect.
        /// </summary>
        public event RoutedEventHandler Clicked
        {
            add
            {
                for (int i = 0; i < 12; i++)
                    rbns[i].Click += value;
            }
            remove { }
        }

        /// <summary>
        /// Returns the index of the first checked button, or 0 if none is checked.
        /// </summary>
        public int SelectedType
        {
            get
            {
                for (int i = 0; i < 12; i++)
                    if ((bool)rbns[i].IsChecked)
                        return i;
                return 0;
            }
            set
            {
                // IsChecked set in code raises no Click, so the model handler is called directly
                // to keep cgm in step; value outside 0–11 throws IndexOutOfRangeException.
                rbns[value].IsChecked = true;
                lbModel1_MouseDown(rbns[value], new RoutedEventArgs());
            }
        }

        private readonly DispatcherTimer timer = new DispatcherTimer();
        private RadioButton[] rbns = new RadioButton[12];
        /// <summary>
        /// Starts as the default model, matching the first button checked in the constructor.
        /// </summary>
        public CircularGaugeModel cgm = new CircularDefaultModel();
        private bool mouseleave = true;
        /// <summary>
        /// Array order gives each button's index; the case labels in lbModel1_MouseDown must use
        /// these exact strings.
        /// </summary>
        private string[] names = new[] { "ساده", "سفید", "کیهانی", 
                                       "هوشمند", "ساعت", "پیشرفتی", 
                                       "اکو", "آینده", "قدیمی", 
                                       "ویژه", "زرد", "جادویی" };

        public LeftSettings()
        {
            InitializeComponent();
            for (int i = 0; i < 12; i++)
            {
                rbns[i] = new RadioButton
                {
                    Content = names[i],
                    FontFamily = new FontFamily("B Koodak")
                };
                rbns[i].Click += lbModel1_MouseDown;
                stack.Children.Add(rbns[i]);
            }
            // Shows the first choice as selected without raising Click, consistent with cgm's
            // initial model.
            rbns[0].IsChecked = true;
            timer.Interval = System.TimeSpan.FromSeconds(0.2);
            timer.Tick += new System.EventHandler(timer_Tick);
            // mouse events
            grid.MouseMove += (s, e) => mouseleave = false;
            grid.MouseLeave += (s, e) => mouseleave = true;
        }

        private void timer_Tick(object sender, System.EventArgs e)
        {
            // While the pointer stays inside, ticks keep firing every 0.2 s and do nothing; if it
            // leaves 0.5 s after entry, the tick at 0.6 s collapses the panel.
            if (mouseleave)
            {
                var CollapseStoryboard =
                    this.Resources["CollapseStoryboard"] as Storyboard;
                if (CollapseStoryboard != null)
                    CollapseStoryboard.Begin();
                btnmenu.Visibility = Visibility.Visible;
                timer.Stop();
            }
        }

        private void lbModel1_MouseDown(object sender, RoutedEventArgs e)
        {
            var lbItem = sender as RadioButton;
            // The model is chosen by the button's text, so a button whose content matches no case
            // leaves cgm unchanged.
            switch (lbItem.Content.ToString())
            {
                case "ساده": cgm = new CircularDefaultModel(); break;
                case "سفید": cgm = new CircularCleanWhiteModel(); break;
                case "کیهانی": cgm = new CircularCosmicModel(); break;
                case "هوشمند": cgm = new CircularSmartModel(); break;
                case "ساعت": cgm = new CircularRedClockModel(); break;
                case "پیشرفتی": cgm = new CircularProgressiveModel(); break;
                case "اکو": cgm = new CircularEcoModel(); break;
                case "آینده": cgm = new CircularFutureModel(); break;
                case "قدیمی": cgm = new CircularClassicModel(); break;
                case "ویژه": cgm = new CircularIStyleModel(); break;
                case "زرد": cgm = new CircularYellowSubmarineModel(); break;
                case "جادویی": cgm = new CircularMagicLightModel(); break;
            }
        }

        private void stackPanel1_MouseEnter(object sender, MouseEventArgs e)
        {
            // Cleared on entry so a tick cannot collapse the panel before the grid reports a mouse
            // move.
            mouseleave = false;
            var OpenStoryboard = this.Resources["OpenStoryboard"] as Storyboard;
            if (OpenStoryboard != null)
                OpenStoryboard.Begin();
            btnmenu.Visibility = Visibility.Hidden;
            timer.Start();
        }
    }
}
