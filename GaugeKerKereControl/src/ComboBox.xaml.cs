/*
 * Builds a labelled drop-down: the label and combo box are created in code, styled for
 * right-to-left text in the B koodak font, and placed into the two borders declared in the XAML.
 * Construction also switches the current thread's culture and UI culture to fa-IR. Selection
 * changes on the inner combo box are re-exposed through the mIndexChanged event, and a looping
 * "Loading" storyboard starts once the control is loaded.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Globalization;
using System.Threading;

namespace GaugeKerKereControl
{
    /// <summary>
    /// Interaction logic for ComboBox.xaml
    /// </summary>
    public partial class MainControl : UserControl
    {
        /// <summary>
        /// Created in the constructor after InitializeComponent and hosted in Border1; callers can
        /// change its text through this field.
        /// </summary>
        public Label lbl;
        /// <summary>
        /// Hosted in Border2; its SelectionChanged event is what mIndexChanged forwards to, so it
        /// must exist before any handler is attached.
        /// </summary>
        public ComboBox cmb;

        /// <summary>
        /// Handlers are attached directly to cmb.SelectionChanged rather than stored here, so the
        /// sender they receive is the inner ComboBox.
        /// </summary>
        public event SelectionChangedEventHandler mIndexChanged
        {
            add
            {
                this.cmb.SelectionChanged+= value;
            }
            remove
            {
                this.cmb.SelectionChanged-= value;
            }
        }
        
        public MainControl()
        {
            // Must run first: Border1 and Border2 are defined in the XAML and are null until
            // InitializeComponent creates them.
            InitializeComponent();
            // The culture is set on the calling thread, normally the UI thread, so later
            // formatting and parsing on that thread use fa-IR rules.
            CultureInfo ci = new CultureInfo("fa-IR");
            Thread.CurrentThread.CurrentCulture = ci;
            Thread.CurrentThread.CurrentUICulture = ci;
            lbl = new Label
                          {
                              
                              Content = "Label",
                              Margin = new Thickness(1,1,0,1), Foreground = Brushes.White,
                              HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,
                              VerticalAlignment=System.Windows.VerticalAlignment.Stretch,
                            HorizontalContentAlignment=System.Windows.HorizontalAlignment.Right,
           	                VerticalContentAlignment=System.Windows.VerticalAlignment.Center,
                     	       FontFamily=new FontFamily("B koodak"),
   	                           FontSize=14	
                         };
            // Null border brush and background let the surrounding Border's look show through;
            // RightToLeft flow matches the right-aligned label.
            cmb = new ComboBox()
                              {
                                 BorderBrush = null,
                          BorderThickness = new Thickness(1),
                          Background = null,
                          Margin = new Thickness(5,2,5,4),
                          FontFamily= new System.Windows.Media.FontFamily("B koodak"),
                          FontSize= 14,
                          FlowDirection=System.Windows.FlowDirection.RightToLeft,
                          HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,
                          VerticalAlignment=System.Windows.VerticalAlignment.Stretch,
            	           HorizontalContentAlignment=System.Windows.HorizontalAlignment.Center,
            	        VerticalContentAlignment=System.Windows.VerticalAlignment.Center
                              };
            Border1.Child = lbl;
            Border2.Child = cmb;
        }
      
           

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // "Loading" must exist as a resource in the control's XAML or in an ancestor's
            // resources, or FindResource throws.
            Storyboard sb = (Storyboard)FindResource("Loading");
            // Forever makes the animation repeat for the whole time the control is loaded.
            sb.RepeatBehavior = RepeatBehavior.Forever; 
            sb.Begin();
        }
       

    }
}
