/*
 * Exposes a gauge's range and readings as plain properties and keeps the gauge's look in step with
 * a settings panel. minvalue, maxvalue, pointer and index read and write the first scale's start
 * and end values, its first needle and its first marker. Whenever a settings radio button is
 * clicked, or SelectedType is set in code, Settings_Clicked copies the panel's current cgm model
 * onto the gauge.
 */
using System.Windows;
using System.Windows.Controls;

namespace GuageControl
{
    public partial class GaugeControl : UserControl
    {
        public double minvalue
        {
            get
            {
                return gauge.Scales[0].StartValue;
            }
            set
            {
                gauge.Scales[0].StartValue = value;
            }
        }

        /// <summary>
        /// Setting IsChecked from code raises no Click, so the setter calls Settings_Clicked itself
        /// to make the gauge take the newly chosen model at once.
        /// </summary>
        public int SelectedType
        {
            get { return settings.SelectedType; }
            set
            {
                settings.SelectedType = value;
                Settings_Clicked(new object(), new RoutedEventArgs());
            }
        }

        public double maxvalue
        {
            get
            {
                return gauge.Scales[0].EndValue;
            }
            set
            {
                gauge.Scales[0].EndValue = value;
            }
        }

        public double pointer
        {
            get
            {
                return gauge.Scales[0].Needles[0].Value;
            }
            set
            {
                gauge.Scales[0].Needles[0].Value = value;
            }
        }

        public double index
        {
            get
            {
                return gauge.Scales[0].Markers[0].Value;
            }
            set
            {
                gauge.Scales[0].Markers[0].Value = value;
            }
        }


        public GaugeControl()
        {
            InitializeComponent();
            // The panel attached its own Click handler to each button in its constructor, before
            // this one, so cgm is already replaced when Settings_Clicked reads it.
            settings.Clicked += Settings_Clicked;
            maxvalue = 100;
            minvalue = -100;
            index = 0;
            pointer = 90;
        }

        public void Settings_Clicked(object s, RoutedEventArgs e)
        {
            // The gauge gets the same model instance that the panel holds in cgm.
            gauge.Model = settings.cgm;
        }
    }
}
