using BarSideBySide2DChartControl;
using DevExpress.Xpf.Charts;

namespace Area2dControl {
    /// <summary>
    /// An area chart on an XY diagram; its series are added through ActualChart.Diagram.Series.
    /// </summary>
    public partial class Area2DChart : DemoControl {
        public override ChartControl ActualChart { get { return chart; } }
        public Area2DChart() {
            this.InitializeComponent();
        }
        /// <summary>
        /// Replays the series animations, as ChartArray does each time it opens the chart.
        /// </summary>
        public void Random() {
            chart.Animate();
        }
    }
}
