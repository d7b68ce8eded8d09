using BarSideBySide2DChartControl;
using DevExpress.Xpf.Charts;

namespace Pie2DChartControl {
    /// <summary>
    /// A pie chart on a simple diagram; its series are added through ActualChart.Diagram.Series.
    /// </summary>
    public partial class Pie2DChart : DemoControl {
        public override ChartControl ActualChart { get { return chart; } }
        public Pie2DChart() {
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
