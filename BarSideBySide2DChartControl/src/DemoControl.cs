using DevExpress.Xpf.Charts;
using System.Windows;
using System.Windows.Controls;

namespace BarSideBySide2DChartControl {
    /// <summary>
    /// Base of the chart controls: the chart a derived control shows, and ModuleAppear, raised each
    /// time the control is loaded into a window.
    /// </summary>
    public class DemoControl : UserControl {
        public virtual ChartControl ActualChart { get { return null; } }
        public event RoutedEventHandler ModuleAppear;
        public DemoControl() {
            Loaded += (s, e) => {
                if (ModuleAppear != null)
                    ModuleAppear(this, e);
            };
        }
    }
}
