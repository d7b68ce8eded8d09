// Stand-in for DevExpress WPF Charts' ChartControl, Title and Legend: keeps its diagram, titles and
// legend and raises CustomDrawSeriesPoint and QueryChartCursor. It draws no chart (a chart
// renderer is not rebuilt), so no point lies under any position and there is nothing to animate.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace DevExpress.Xpf.Charts
{
    public class ChartControl : Control
    {
        private readonly TitleCollection titles = new TitleCollection();

        public Diagram Diagram { get; set; }

        public Legend Legend { get; set; }

        public TitleCollection Titles
        {
            get { return titles; }
        }

        /// <summary>
        /// Raised for each point of each series whenever the control renders.
        /// </summary>
        public event CustomDrawSeriesPointEventHandler CustomDrawSeriesPoint;

        /// <summary>
        /// Raised when WPF asks for the cursor over the control; the cursor the handler leaves is used.
        /// </summary>
        public event QueryChartCursorEventHandler QueryChartCursor;

        /// <summary>
        /// Nothing is drawn, so no series point is hit: the answer's SeriesPoint is null.
        /// </summary>
        public ChartHitInfo CalcHitInfo(Point point)
        {
            return new ChartHitInfo(null);
        }

        /// <summary>
        /// Nothing is drawn, so there is no animation to replay.
        /// </summary>
        public void Animate()
        {
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            if (CustomDrawSeriesPoint == null || Diagram == null)
                return;
            foreach (Series series in Diagram.Series)
                foreach (SeriesPoint point in series.Points)
                    CustomDrawSeriesPoint(this, new CustomDrawSeriesPointEventArgs(point, new DrawOptions()));
        }

        protected override void OnQueryCursor(QueryCursorEventArgs e)
        {
            base.OnQueryCursor(e);
            if (QueryChartCursor == null)
                return;
            QueryChartCursorEventArgs args = new QueryChartCursorEventArgs(e.GetPosition(this), e.Cursor);
            QueryChartCursor(this, args);
            e.Cursor = args.Cursor;
            e.Handled = true;
        }
    }

    public class TitleCollection : Collection<Title>
    {
    }

    public class Title : ContentControl
    {
    }

    public class Legend : Control
    {
    }

    public class ChartHitInfo
    {
        public ChartHitInfo(SeriesPoint seriesPoint)
        {
            SeriesPoint = seriesPoint;
        }

        public SeriesPoint SeriesPoint { get; private set; }
    }

    public class DrawOptions
    {
        public Color Color { get; set; }
    }

    public delegate void CustomDrawSeriesPointEventHandler(object sender, CustomDrawSeriesPointEventArgs e);

    public class CustomDrawSeriesPointEventArgs : System.EventArgs
    {
        public CustomDrawSeriesPointEventArgs(SeriesPoint seriesPoint, DrawOptions drawOptions)
        {
            SeriesPoint = seriesPoint;
            DrawOptions = drawOptions;
        }

        public SeriesPoint SeriesPoint { get; private set; }

        public DrawOptions DrawOptions { get; private set; }
    }

    public delegate void QueryChartCursorEventHandler(object sender, QueryChartCursorEventArgs e);

    public class QueryChartCursorEventArgs : System.EventArgs
    {
        public QueryChartCursorEventArgs(Point position, Cursor cursor)
        {
            Position = position;
            Cursor = cursor;
        }

        public Point Position { get; private set; }

        public Cursor Cursor { get; set; }
    }
}
