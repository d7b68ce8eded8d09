// Stand-in for DevExpress WPF Gauges' CircularGaugeControl, ArcScale, its layers, needles and
// markers, and the circular gauge models: each keeps what it is given and draws nothing (a gauge
// renderer is not rebuilt).
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace DevExpress.Xpf.Gauges
{
    /// <summary>
    /// Setting Model, EnableAnimation or a needle's or marker's Value changes nothing visible here,
    /// unlike the DevExpress control, which draws the gauge in the chosen model and moves its
    /// needles and markers.
    /// </summary>
    public class CircularGaugeControl : Control
    {
        private readonly Collection<ArcScale> scales = new Collection<ArcScale>();

        public bool EnableAnimation { get; set; }

        public CircularGaugeModel Model { get; set; }

        public Collection<ArcScale> Scales
        {
            get { return scales; }
        }
    }

    public class ArcScale : Control
    {
        private readonly Collection<ArcScaleLayer> layers = new Collection<ArcScaleLayer>();
        private readonly Collection<ArcScaleNeedle> needles = new Collection<ArcScaleNeedle>();
        private readonly Collection<ArcScaleMarker> markers = new Collection<ArcScaleMarker>();

        public double StartValue { get; set; }

        public double EndValue { get; set; }

        public double StartAngle { get; set; }

        public Collection<ArcScaleLayer> Layers
        {
            get { return layers; }
        }

        public Collection<ArcScaleNeedle> Needles
        {
            get { return needles; }
        }

        public Collection<ArcScaleMarker> Markers
        {
            get { return markers; }
        }
    }

    public class ArcScaleLayer : Control
    {
    }

    public class ArcScaleNeedle : Control
    {
        public double Value { get; set; }
    }

    public class ArcScaleMarker : Control
    {
        public double Value { get; set; }
    }

    public abstract class CircularGaugeModel
    {
    }

    public class CircularDefaultModel : CircularGaugeModel { }
    public class CircularCleanWhiteModel : CircularGaugeModel { }
    public class CircularCosmicModel : CircularGaugeModel { }
    public class CircularSmartModel : CircularGaugeModel { }
    public class CircularRedClockModel : CircularGaugeModel { }
    public class CircularProgressiveModel : CircularGaugeModel { }
    public class CircularEcoModel : CircularGaugeModel { }
    public class CircularFutureModel : CircularGaugeModel { }
    public class CircularClassicModel : CircularGaugeModel { }
    public class CircularIStyleModel : CircularGaugeModel { }
    public class CircularYellowSubmarineModel : CircularGaugeModel { }
    public class CircularMagicLightModel : CircularGaugeModel { }
}
