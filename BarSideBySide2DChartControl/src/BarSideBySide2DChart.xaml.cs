/*
 * Shows one or more sets of string keys and double values as side-by-side 2D bar series in a
 * DevExpress WPF chart, and can swap that chart for a grid table of the same numbers. Every
 * constructor first runs initall, which loads the XAML and fills the bar-model list. It then
 * builds each series through newseri, which binds the series to that list, the label-position
 * selector and the visibility checkbox, and it ends with Random, which picks a point animation per
 * series. Constructors given a minimum and maximum attach a handler that colors bars by those
 * thresholds, and those given labels store them for the tooltip and the table. btntable_Click
 * fills chartgrid with the table and hides the chart, and btnchart_Click clears the grid and puts
 * the chart and its buttons back.
 */
using DevExpress.Xpf.Charts;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace BarSideBySide2DChartControl {
    public partial class BarSideBySide2DChart : DemoControl {
        /// <summary>
        /// Exposes the chart element declared in the XAML to the DemoControl base.
        /// </summary>
        public override ChartControl ActualChart { get { return chart; } }
        /// <summary>
        /// Forwards subscriptions to the control's own MouseRightButtonDown, so handlers fire for
        /// right-clicks anywhere on the control, not only on the chart.
        /// </summary>
        public event MouseButtonEventHandler MouseRButtonDown { add { MouseRightButtonDown += value; } remove { MouseRightButtonDown -= value; } }
        /// <summary>
        /// Header text for the argument column: it appears in the tooltip line for the point's
        /// argument and in the table cell above the argument column.
        /// </summary>
        private string _argumentslabel="آرگومان";
        /// <summary>
        /// Caption put before the rounded point value in the tooltip.
        /// </summary>
        private string _valueslabel = "مقدار";
        /// <summary>
        /// Heading shown across all series columns in the first row of the table, and the display
        /// name of the parameterless constructor's sample series.
        /// </summary>
        private string _serieslabel = "سن";
        /// <summary>
        /// Lower threshold for chart_CustomDrawSeriesPoint: values below it are drawn green.
        /// </summary>
        private double _minvalue = 30;
        /// <summary>
        /// Upper threshold: values from _minvalue up to but not including this are orange, and
        /// values at or above it are red.
        /// </summary>
        private double _maxvalue = 60;
        /// <summary>
        /// Builds a demo with one sample series of 24 points whose values are 2, 3 or 5. With the
        /// default thresholds of 30 and 60, every bar is therefore drawn green.
        /// </summary>
        public BarSideBySide2DChart() {
            // Must run before newseri, because newseri binds to lbModel, lbPositiontest and
            // chbVisible, which exist only after InitializeComponent.
            initall();
            chart.CustomDrawSeriesPoint += chart_CustomDrawSeriesPoint;
            chart.MouseMove += chart_MouseMove;
            Dictionary<string, double> oneseri = new Dictionary<string, double>();
            oneseri.Add("alpha", 2);
            oneseri.Add("beta", 3);
            oneseri.Add("gamma", 5);
            oneseri.Add("alpha2", 2);
            oneseri.Add("beta2", 3);
            oneseri.Add("gamma2", 5);
            oneseri.Add("alpha3", 2);
            oneseri.Add("beta3", 3);
            oneseri.Add("gamma3", 5);
            oneseri.Add("alpha4", 2);
            oneseri.Add("beta4", 3);
            oneseri.Add("gamma4", 5);
            oneseri.Add("alpha5", 2);
            oneseri.Add("beta5", 3);
            oneseri.Add("gamma5", 5);
            oneseri.Add("alpha6", 2);
            oneseri.Add("beta6", 3);
            oneseri.Add("gamma6", 5);
            oneseri.Add("alpha7", 2);
            oneseri.Add("beta7", 3);
            oneseri.Add("gamma7", 5);
            oneseri.Add("alpha8", 2);
            oneseri.Add("beta8", 3);
            oneseri.Add("gamma8", 5);
            // A Dictionary enumerates KeyValuePair items, so the Key and Value data members set in
            // newseri apply to it directly.
            Series seri = newseri(oneseri);
            seri.DisplayName = _serieslabel;
            chart.Diagram.Series.Add(seri);
            // Runs after the series are added, because Random only touches series already present
            // in the diagram.
            Random();
        }
        /// <summary>
        /// Shows one series with no display name and keeps the default labels and title.
        /// </summary>
        public BarSideBySide2DChart(Dictionary<string, double> oneseri) {
            initall();
            chart.Diagram.Series.Add(newseri(oneseri));
            Random();
        }
        /// <summary>
        /// Requires the XAML chart to define at least one title, since Titles[0] is overwritten.
        /// </summary>
        public BarSideBySide2DChart(Dictionary<string, double> oneseri,string Title) {
            initall();
            BarSideBySideSeries2D seri = newseri(oneseri);
            chart.Titles[0].Content = Title;
            chart.Diagram.Series.Add(seri);
            Random();
        }
        /// <summary>
        /// Stores the three label texts after the series is built. They are read only later, by the
        /// tooltip and the table, so this order is safe.
        /// </summary>
        public BarSideBySide2DChart(Dictionary<string, double> oneseri,string Title,string seriname,string serieslabel,string argumentslabel,string valueslabel) {
            initall();
            BarSideBySideSeries2D seri = newseri(oneseri);
            seri.DisplayName = seriname;
            chart.Diagram.Series.Add(seri);
            chart.Titles[0].Content = Title;
            _argumentslabel = argumentslabel;
            _valueslabel = valueslabel;
            _serieslabel = serieslabel;
            // Attaches the tooltip handler so hovering a bar shows the series name, argument and
            // value using the labels just stored.
            chart.MouseMove += chart_MouseMove;
            Random();
        }
        /// <summary>
        /// Attaches threshold coloring with caller-chosen bounds. If minvalue is not below
        /// maxvalue, no value can be orange, only green or red.
        /// </summary>
        public BarSideBySide2DChart(Dictionary<string, double> oneseri,double minvalue,double maxvalue) {
            initall();
            chart.CustomDrawSeriesPoint += chart_CustomDrawSeriesPoint;
            _minvalue = minvalue;
            _maxvalue = maxvalue;
            chart.Diagram.Series.Add(newseri(oneseri));
            Random();
        }
        /// <summary>
        /// Combines the title, names and labels with the coloring thresholds.
        /// </summary>
        public BarSideBySide2DChart(Dictionary<string, double> oneseri, string Title, string seriname, string serieslabel, string argumentslabel, string valueslabel,double minvalue,double maxvalue) {
            initall();
            chart.CustomDrawSeriesPoint += chart_CustomDrawSeriesPoint;
            _minvalue = minvalue;
            _maxvalue = maxvalue;
            BarSideBySideSeries2D seri = newseri(oneseri);
            seri.DisplayName = seriname;
            chart.Diagram.Series.Add(seri);
            chart.Titles[0].Content = Title;
            _argumentslabel = argumentslabel;
            _valueslabel = valueslabel;
            _serieslabel = serieslabel;
            chart.MouseMove += chart_MouseMove;
            Random();
        }
        /// <summary>
        /// The array form accepts duplicate keys, which a Dictionary would reject, and keeps the
        /// caller's order of points.
        /// </summary>
        public BarSideBySide2DChart(KeyValuePair<string,double>[] oneseri) {
            initall();
            chart.Diagram.Series.Add(newseri(oneseri));
            Random();
        }
        public BarSideBySide2DChart(KeyValuePair<string,double>[] oneseri, string Title) {
            initall();
            BarSideBySideSeries2D seri = newseri(oneseri);
            chart.Titles[0].Content = Title;
            chart.Diagram.Series.Add(seri);
            Random();
        }
        /// <summary>
        /// Same as the dictionary overload with labels, but the points come from a KeyValuePair
        /// array.
        /// </summary>
        public BarSideBySide2DChart(KeyValuePair<string, double>[] oneseri, string Title,string seriname,string serieslabel,string argumenstlabel,string valuelabels) {
            initall();
            BarSideBySideSeries2D seri = newseri(oneseri);
            seri.DisplayName = seriname;
            chart.Titles[0].Content = Title;
            chart.Diagram.Series.Add(seri);
            _argumentslabel = argumenstlabel;
            _valueslabel = valuelabels;
            _serieslabel = serieslabel;
            chart.MouseMove += chart_MouseMove;
            Random();
        }
        /// <summary>
        /// Threshold-colored variant for an array of pairs.
        /// </summary>
        public BarSideBySide2DChart(KeyValuePair<string, double>[] oneseri,double minvalue,double maxvalue) {
            initall();
            chart.CustomDrawSeriesPoint += chart_CustomDrawSeriesPoint;
            _minvalue = minvalue;
            _maxvalue = maxvalue;
            chart.Diagram.Series.Add(newseri(oneseri));
            Random();
        }
        /// <summary>
        /// Full array variant with the title, names, labels and color thresholds.
        /// </summary>
        public BarSideBySide2DChart(KeyValuePair<string, double>[] oneseri, string Title, string seriname, string serieslabel, string argumentslabel, string valueslabel,double minvalue,double maxvalue) {
            initall();
            chart.CustomDrawSeriesPoint += chart_CustomDrawSeriesPoint;
            _minvalue = minvalue;
            _maxvalue = maxvalue;
            BarSideBySideSeries2D seri = newseri(oneseri);
            seri.DisplayName = seriname;
            chart.Diagram.Series.Add(seri);
            _argumentslabel = argumentslabel;
            _valueslabel = valueslabel;
            _serieslabel = serieslabel;
            chart.Titles[0].Content = Title;
            chart.MouseMove += chart_MouseMove;
            Random();
        }
        /// <summary>
        /// Adds one bar series per dictionary, shown side by side at matching arguments. None of
        /// them gets a display name.
        /// </summary>
        public BarSideBySide2DChart(Dictionary<string,double>[] series) {
            initall();
            foreach (Dictionary<string, double> serie in series) {
                chart.Diagram.Series.Add(newseri(serie));
            }
            Random();
        }
        /// <summary>
        /// seriesnames is indexed in step with series, so it needs at least as many entries as
        /// there are dictionaries.
        /// </summary>
        public BarSideBySide2DChart(Dictionary<string,double>[] series,string Title,string[] seriesnames) {
            initall();
            for(int i=0;i<series.Length;i++) {
                BarSideBySideSeries2D temp = newseri(series[i]);
                temp.DisplayName = seriesnames[i];
                chart.Diagram.Series.Add(temp);
            }
            chart.Titles[0].Content = Title;
            Random();
        }
        /// <summary>
        /// Multi-series variant that also stores the labels and attaches the tooltip handler.
        /// </summary>
        public BarSideBySide2DChart(Dictionary<string,double>[] series, string Title, string[] seriesnames,string serieslabel,string argumentslabel,string valueslabel) {
            initall();
            for(int i=0;i<series.Length;i++) {
                BarSideBySideSeries2D temp = newseri(series[i]);
                temp.DisplayName = seriesnames[i];
                chart.Diagram.Series.Add(temp);
            }
            _argumentslabel = argumentslabel;
            _valueslabel = valueslabel;
            _serieslabel = serieslabel;
            chart.MouseMove += chart_MouseMove;
            chart.Titles[0].Content = Title;
            Random();
        }
        /// <summary>
        /// Multi-series variant that colors every series' bars by the same pair of thresholds.
        /// </summary>
        public BarSideBySide2DChart(Dictionary<string,double>[] series,double minvalue,double maxvalue) {
            initall();
            chart.CustomDrawSeriesPoint += chart_CustomDrawSeriesPoint;
            _minvalue = minvalue;
            _maxvalue = maxvalue;
            foreach (Dictionary<string, double> serie in series) {
                chart.Diagram.Series.Add(newseri(serie));
            }
            Random();
        }
        /// <summary>
        /// Multi-series variant with the title, names, labels and color thresholds.
        /// </summary>
        public BarSideBySide2DChart(Dictionary<string,double>[] series, string Title, string[] seriesnames, string serieslabel, string argumentslabel, string valueslabel,double minvalue,double maxvalue) {
            initall();
            chart.CustomDrawSeriesPoint += chart_CustomDrawSeriesPoint;
            _minvalue = minvalue;
            _maxvalue = maxvalue;
            for (int i = 0; i < series.Length; i++) {
                BarSideBySideSeries2D temp = newseri(series[i]);
                temp.DisplayName = seriesnames[i];
                chart.Diagram.Series.Add(temp);
            }
            _argumentslabel = argumentslabel;
            _valueslabel = valueslabel;
            _serieslabel = serieslabel;
            chart.MouseMove += chart_MouseMove;
            chart.Titles[0].Content = Title;
            Random();
        }
        /// <summary>
        /// Loads the XAML and fills lbModel with Bar2DKind entries that pair a DevExpress bar model
        /// type with its display caption. The converter in newseri turns the selected entry into
        /// the model used by every series.
        /// </summary>
        private void initall() {
            this.InitializeComponent();
            lbModel.Items.Add(new Bar2DKind(typeof(OutsetBar2DModel), "میله ی ابتدایی"));
            lbModel.Items.Add(new Bar2DKind(typeof(GradientBar2DModel), "میله ی شیبدار"));
            lbModel.Items.Add(new Bar2DKind(typeof(BorderlessGradientBar2DModel), "میله ی شیبدار بدون لبه"));
            lbModel.Items.Add(new Bar2DKind(typeof(SimpleBar2DModel), "میله ی ساده"));
            lbModel.Items.Add(new Bar2DKind(typeof(BorderlessSimpleBar2DModel), "میله ی ساده ی بدون لبه"));
            lbModel.Items.Add(new Bar2DKind(typeof(FlatBar2DModel), "میله ی تخت"));
            lbModel.Items.Add(new Bar2DKind(typeof(FlatGlassBar2DModel), "میله ی تخت شیشه ای"));
            lbModel.Items.Add(new Bar2DKind(typeof(SteelColumnBar2DModel), "میله ی ستونی آهنی"));
            lbModel.Items.Add(new Bar2DKind(typeof(TransparentBar2DModel), "میله ی شفاف"));
            lbModel.Items.Add(new Bar2DKind(typeof(Quasi3DBar2DModel), "میله ی سه بعدی"));
            lbModel.Items.Add(new Bar2DKind(typeof(GlassCylinderBar2DModel), "میله ی استوانه ای شیشه ای"));
        }
        /// <summary>
        /// Replays the point animations that Random assigned when the control appears.
        /// </summary>
        private void DemoControl_ModuleAppear(object sender, RoutedEventArgs e) {
            chart.Animate();
        }
        /// <summary>
        /// Shows a tooltip for the bar under the pointer and hides it whenever the pointer is not
        /// over a series point.
        /// </summary>
        private void chart_MouseMove(object sender, MouseEventArgs e) {
            Point mousePosition = e.GetPosition(chart);
            // CalcHitInfo tells which element lies at the pointer position. Only a non-null
            // SeriesPoint means a bar was hit.
            ChartHitInfo hitInfo = chart.CalcHitInfo(mousePosition);
            if (hitInfo != null && hitInfo.SeriesPoint != null) {
                // Builds three lines of "caption = value": the fixed caption with the series name,
                // the argument label with the argument, and the value label with the value.
                // NonAnimatedValue is the final value rather than one caught mid-animation,
                // rounded to two places, so 3.14159 shows as 3.14.
                ttContent.Text = string.Format("{3} = {0}\n{4} = {1}\n{5} = {2}",
                    hitInfo.SeriesPoint.Series.DisplayName, hitInfo.SeriesPoint.Argument, Math.Round(hitInfo.SeriesPoint.NonAnimatedValue, 2),"نمودار",_argumentslabel,_valueslabel);
                // RelativePoint placement with the chart as target makes the offsets chart
                // coordinates, so the tooltip's corner sits 10 units right of and below the
                // pointer.
                pointTooltip.Placement = System.Windows.Controls.Primitives.PlacementMode.RelativePoint;
                pointTooltip.PlacementTarget = chart;
                pointTooltip.HorizontalOffset = mousePosition.X + 10;
                pointTooltip.VerticalOffset = mousePosition.Y + 10;
                pointTooltip.IsOpen = true;
            }
            else pointTooltip.IsOpen = false;
        }
        /// <summary>
        /// MouseMove stops firing once the pointer leaves the chart, so the tooltip has to be
        /// closed here or it would stay open.
        /// </summary>
        private void chart_MouseLeave(object sender, MouseEventArgs e) {
            pointTooltip.IsOpen = false;
        }
        /// <summary>
        /// Switches to a hand cursor over a bar. Elsewhere the cursor is left as the event supplied
        /// it.
        /// </summary>
        private void chart_QueryChartCursor(object sender, QueryChartCursorEventArgs e) {
            ChartHitInfo hitInfo = chart.CalcHitInfo(e.Position);
            if (hitInfo != null && hitInfo.SeriesPoint != null)
                e.Cursor = System.Windows.Input.Cursors.Hand;
        }
        /// <summary>
        /// Colors each bar from its value: for example, with thresholds 30 and 60, a value of 25 is
        /// green, 45 is orange, and both 60 and 75 are red.
        /// </summary>
        private void chart_CustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e) {
            DrawOptions options = e.DrawOptions;
            double value = e.SeriesPoint.Value;
            if (value < _minvalue)
                options.Color = Colors.Green;
            else if (value < _maxvalue)
                options.Color = Colors.Orange;
            else
                options.Color = Colors.Red;
        }
        /// <summary>
        /// Creates one bar series from any enumerable of KeyValuePair items, whether a Dictionary
        /// or an array. The series reads each item's Key as its argument and its Value as its
        /// height.
        /// </summary>
        private BarSideBySideSeries2D newseri(object datasource) {
            BarSideBySideSeries2D temp = new BarSideBySideSeries2D();
            // Two-way binding to lbModel's selection, run through the converter, so choosing a bar
            // style in the list restyles every series built here at once.
            temp.SetBinding(BarSeries2D.ModelProperty, new Binding("SelectedItem") {
                Mode = BindingMode.TwoWay,
                Converter = new Bar2DKindToBar2DModelConverter(),
                Source=lbModel
            });
            SeriesLabel label = new SeriesLabel();
            // Every series label follows the position chosen in lbPositiontest and shows or hides
            // with chbVisible, so one control governs all series.
            label.SetBinding(BarSideBySideSeries2D.LabelPositionProperty, new Binding("SelectedItem") {
                Source=lbPositiontest
            });
            label.SetBinding(SeriesLabel.VisibleProperty, new Binding("IsChecked") {
                Source=chbVisible
            });
            temp.Label = label;
            temp.ValueDataMember = "Value";
            temp.ArgumentDataMember = "Key";
            // Assigned last, after the member names, so the points are read using Key and Value.
            temp.DataSource = datasource;
            return temp;
        }
        /// <summary>
        /// Shows the SP panel and swaps the buttons so only btnhide is visible. btnhide_Click
        /// reverses this.
        /// </summary>
        private void btnshow_Click(object sender, RoutedEventArgs e) {
            SP.Visibility = Visibility.Visible;
            btnhide.Visibility = Visibility.Visible;
            btnshow.Visibility = Visibility.Collapsed;
        }
        private void btnhide_Click(object sender, RoutedEventArgs e) {
            SP.Visibility = Visibility.Collapsed;
            btnhide.Visibility = Visibility.Collapsed;
            btnshow.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Replaces the chart with a right-to-left table inside chartgrid, with one row per point
        /// of the first series and one column per series. Needs at least one series, and each
        /// series needs at least as many points as the first. Point i of each series is listed
        /// against series 0's argument i.
        /// </summary>
        private void btntable_Click(object sender, RoutedEventArgs e) {
            SP.Visibility = Visibility.Collapsed;
            btnhide.Visibility = Visibility.Collapsed;
            btnshow.Visibility = Visibility.Visible;
            int widthcount = chart.Diagram.Series.Count;
            // Points of the first series set the row count and supply the arguments shown in the
            // argument column.
            int heightcount = chart.Diagram.Series[0].Points.Count;
            Border[] sthlabels = new Border[chart.Diagram.Series.Count];
            Border[] labels = new Border[heightcount];
            Border[,] label = new Border[heightcount, widthcount];
            // Rows 0 and 1 hold the headings. Data fills rows 2 through heightcount+1, which
            // leaves the last of these 30-unit rows empty.
            chartgrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(50) });
            chartgrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(50) });
            for (int i = 0; i < heightcount + 1; i++) chartgrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(30) });
            // Creates widthcount+1 columns of 120: indices 0 to widthcount-1 hold series values,
            // and index widthcount, the rightmost, holds arguments and the title.
            chartgrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(120) });
            for (int i = 0; i < widthcount; i++) chartgrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(120) });
            Label lb0 = new Label() {
                Content = _serieslabel,
                Background = Brushes.GreenYellow,
                FontSize = 24,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                VerticalContentAlignment = VerticalAlignment.Center
            };
            // Spans the series heading across every value column in row 0, while the chart title
            // goes above the argument column.
            Grid.SetColumnSpan(lb0, widthcount);
            chartgrid.Children.Add(lb0);
            Label lb01 = new Label() {
                Content = chart.Titles[0].Content,
                Background = Brushes.Green,
                FontSize = 24,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                VerticalContentAlignment = VerticalAlignment.Center
            };
            Grid.SetColumn(lb01,widthcount);
            chartgrid.Children.Add(lb01);
            Border bdrlbl = new Border() {
                BorderBrush = Brushes.White,
                BorderThickness = new Thickness(2),
                CornerRadius = new CornerRadius(4),
                Child=new Label() {
                    Content=_argumentslabel,
                    FontSize=14,
                    HorizontalContentAlignment = HorizontalAlignment.Center,
                    VerticalContentAlignment = VerticalAlignment.Center
                }
            };
            Grid.SetColumn(bdrlbl, widthcount);
            Grid.SetRow(bdrlbl, 1);
            chartgrid.Children.Add(bdrlbl);
            for (int i = 0; i < widthcount; i++) {
                sthlabels[i] = new Border() {
                    BorderBrush = Brushes.White,
                    BorderThickness = new Thickness(2),
                    CornerRadius = new CornerRadius(2),
                    Child=new Label() {
                        Content = chart.Diagram.Series[i].DisplayName,
                        FontSize = 16,
                        HorizontalContentAlignment = HorizontalAlignment.Center,
                        VerticalContentAlignment = VerticalAlignment.Center
                    }
                };
                // Mirrors the column order so the first series sits next to the argument column:
                // with 2 series, series 0 goes to column 1 and series 1 to column 0.
                Grid.SetColumn(sthlabels[i], (widthcount - i) - 1);
                Grid.SetRow(sthlabels[i], 1);
                chartgrid.Children.Add(sthlabels[i]);
            }
            for(int i=0;i<heightcount;i++) {
                labels[i] = new Border() {
                    BorderBrush = Brushes.White,
                    BorderThickness = new Thickness(2),
                    CornerRadius = new CornerRadius(4),
                    Child=new Label() {
                        Content =chart.Diagram.Series[0].Points[i].Argument,
                        FontSize=12,
                        HorizontalContentAlignment = HorizontalAlignment.Center,
                        VerticalContentAlignment = VerticalAlignment.Center
                    }
                };
                // Row i+2 keeps argument i level with its values, below the two heading rows.
                Grid.SetRow(labels[i], i + 2);
                Grid.SetColumn(labels[i], widthcount);
                chartgrid.Children.Add(labels[i]);
            }
            for(int i=0;i<heightcount;i++) {
                for(int j=0;j<widthcount;j++) {
                    label[i, j] = new Border() {
                        BorderBrush = Brushes.Black,
                        Background=Brushes.White,
                        BorderThickness = new Thickness(1),
                        CornerRadius=new CornerRadius(0),
                        Child = new Label() {
                            Content=chart.Diagram.Series[j].Points[i].Value,
                            FontSize=12,
                            HorizontalContentAlignment=HorizontalAlignment.Center,
                            VerticalContentAlignment=VerticalAlignment.Center
                        }
                    };
                    Grid.SetRow(label[i, j], i + 2);
                    Grid.SetColumn(label[i, j], widthcount-j-1);
                    chartgrid.Children.Add(label[i, j]);
                }
            }
            // Hides the chart rather than removing it, so the table can use the grid while the
            // chart keeps its data and settings.
            chart.Visibility = Visibility.Collapsed;
            Button btn = new Button() {
                Content = "نمودار",
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Bottom,
                Height = 25,
                Width = 64
            };
            btn.Click += btnchart_Click;
            // Rows so far number heightcount+3 (indices 0 to heightcount+2). This added row has
            // index heightcount+3, the row the button is placed in below.
            chartgrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(50) });
            Grid.SetRow(btn, heightcount + 3);
            Grid.SetColumnSpan(btn, widthcount + 1);
            chartgrid.Children.Add(btn);
        }
        /// <summary>
        /// Returns from the table to the chart by clearing the table's rows, columns and cells,
        /// then re-adding the five original elements. Each needs re-adding because Clear removed
        /// them too.
        /// </summary>
        private void btnchart_Click(object sender, RoutedEventArgs e) {
            chartgrid.RowDefinitions.Clear();
            chartgrid.ColumnDefinitions.Clear();
            chartgrid.Children.Clear();
            chartgrid.Children.Add(chart);
            chartgrid.Children.Add(btnhide);
            chartgrid.Children.Add(btnshow);
            chartgrid.Children.Add(pointTooltip);
            chartgrid.Children.Add(btntable);
            chart.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Gives each series one of nine DevExpress point animations. Next(9) returns 0 to 8, and 8
        /// falls to the default case, so fade-in is the ninth choice. Chart.Animate in
        /// DemoControl_ModuleAppear replays whatever was chosen here.
        /// </summary>
        public void Random() {
            foreach (BarSideBySideSeries2D series in chart.Diagram.Series) {
                Random rd = new Random();
                switch (rd.Next(9)) {
                    case 0:
                        series.SetPointAnimation(new Bar2DGrowUpAnimation());
                        break;
                    case 1:
                        series.SetPointAnimation(new Bar2DDropInAnimation());
                        break;
                    case 2:
                        series.SetPointAnimation(new Bar2DBounceAnimation());
                        break;
                    case 3:
                        series.SetPointAnimation(new Bar2DSlideFromLeftAnimation());
                        break;
                    case 4:
                        series.SetPointAnimation(new Bar2DSlideFromRightAnimation());
                        break;
                    case 5:
                        series.SetPointAnimation(new Bar2DSlideFromBottomAnimation());
                        break;
                    case 6:
                        series.SetPointAnimation(new Bar2DSlideFromTopAnimation());
                        break;
                    case 7:
                        series.SetPointAnimation(new Bar2DWidenAnimation());
                        break;
                    default:
                        series.SetPointAnimation(new Bar2DFadeInAnimation());
                        break;
                }
            }
        }
    }
}
