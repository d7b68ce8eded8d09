// Stand-in for DevExpress WPF Charts' diagrams XYDiagram2D and SimpleDiagram2D: each keeps the
// series given to it and draws nothing.
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace DevExpress.Xpf.Charts
{
    public abstract class Diagram : Control
    {
        private readonly SeriesCollection series = new SeriesCollection();

        public SeriesCollection Series
        {
            get { return series; }
        }
    }

    public class XYDiagram2D : Diagram
    {
    }

    public class SimpleDiagram2D : Diagram
    {
    }

    public class SeriesCollection : Collection<Series>
    {
    }
}
