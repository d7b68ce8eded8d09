/*
 * Shows a rows-by-columns grid of small chart thumbnails built from caller-supplied chart
 * controls, and lets a click open the full source control on top. The constructor copies each
 * source control's series data, or its gauge values, into a new DevExpress chart or gauge placed
 * in an inner grid, with a docked panel over each cell. The size-change handler then sizes the
 * grid's rows and columns, and clicked maps the pointer position back to a cell using those sizes.
 * An optional expand button toggles a one-row array into a two-row wrap, and the changed flag
 * tells the click and resize handlers which layout is current.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Area2dControl;
using BarSideBySide2DChartControl;
using GuageControl;
using Pie2DChartControl;
using ChartsArray.Properties;
using DevExpress.Xpf.Charts;

namespace ChartsArray
{
    /// <summary>
    /// Interaction logic for ChartArray.xaml
    /// </summary>
    public partial class ChartArray : UserControl
    {
        /// <summary>
        /// Forwards subscriptions straight to the inner grid, so handlers see right-button presses
        /// on any thumbnail or cell panel.
        /// </summary>
        public event MouseButtonEventHandler MouseRightClick
         {
             add
             {
                 this.mg.MouseRightButtonDown += value;
             }
             remove
             {
                 this.mg.MouseRightButtonDown -= value;
             }
         }
        /// <summary>
        /// Same forwarding for left presses; clicked is also attached to this event, so an outside
        /// handler runs alongside the overlay logic.
        /// </summary>
        public event MouseButtonEventHandler MouseLeftClick
         {
             add
             {
                 this.mg.MouseLeftButtonDown += value;
             }
             remove
             {
                 this.mg.MouseLeftButtonDown -= value;
             }
         }
        /// <summary>
        /// Attaches to the expand button only if it exists, which happens only when the constructor
        /// was told to show it; otherwise the subscription has no effect.
        /// </summary>
        public event RoutedEventHandler ExtendClicked
        {
            add
            {
                if (this.btnexpend != null)
                    this.btnexpend.Click += value;
            }
            remove
            {
 
            }
        }
        /// <summary>
        /// Thumbnail element per cell, indexed [row, column]; both layouts reposition these same
        /// instances rather than creating new ones.
        /// </summary>
        private UIElement[,] _charts;
        private ChartType[,] _types;
        private Button[,] btnBack;
        private Button[,] btnHome;
        private Button[,] btnExtend;
        private Button[,] btnPrinting;
        private DockPanel[,] dp;
        /// <summary>
        /// The caller's original chart controls, indexed like _charts; clicked shows these as the
        /// full-size overlay.
        /// </summary>
        private Object[,] dms;
        /// <summary>
        /// Shape is taken from the charts array, and every other per-cell array is indexed to match
        /// it.
        /// </summary>
        private readonly int columns;
        private readonly int rows;
        /// <summary>
        /// Pixel size of one grid cell, set by the resize and expand handlers; clicked divides the
        /// pointer position by these, so they must match the current layout.
        /// </summary>
        private double columnsize;
        /// <summary>
        /// Set when the input arrays disagree in shape; the component is then never initialised and
        /// every handler does nothing.
        /// </summary>
        private readonly bool error;
        private readonly Grid mg;
        private double rowsize;
        /// <summary>
        /// True while a one-row array is shown in the wrapped two-row layout.
        /// </summary>
        public bool changed = false;
        private int level;
        private Button btnexpend;

        private bool[][,] Entendables = new bool[10][,];
        private Object[][,] arrays = new Object[10][,];
        /// <summary>
        /// Number of maingrid children a right click never removes: 1 normally, 2 when the expand
        /// button is added after the inner grid.
        /// </summary>
        private int count = 1;

        /// <summary>
        /// charts must hold, at each cell, a control of the kind that types names for the same
        /// cell, since each one is cast accordingly; ChartArray and isextendable are only checked
        /// here for matching shape.
        /// </summary>
        public ChartArray(object[,] charts, ChartType[,] types,Object[,] ChartArray , bool[,] isextendable ,bool showenpendbutton)
        {
            this.mg = new Grid();
            if(showenpendbutton)
                this.count=2;

            this.rows = charts.GetLength(0);
            this.columns = charts.GetLength(1);

            // Any shape mismatch stops construction before InitializeComponent, leaving the
            // control without content.
            if ((this.rows != ChartArray.GetLength(0)) || (this.rows != isextendable.GetLength(0)) || (this.columns != ChartArray.GetLength(1)) || (this.columns != isextendable.GetLength(1)))
            {
                // Shows a fixed message box and raises the error flag instead of throwing.
                MessageBox.Show("خطا در نمایش اطلاعات");
                this.error = true;
            }
            else
            {
                this.InitializeComponent();
                this.dp = new DockPanel[this.rows, this.columns];
                btnBack = new Button[this.rows, this.columns];
                btnHome = new Button[this.rows, this.columns];
                btnExtend = new Button[this.rows, this.columns];
                btnPrinting = new Button[this.rows, this.columns];
                this._types = types;
                dms = charts;
                this._charts = new UIElement[this.rows, this.columns];
                for (int i = 0; i < this.rows; i++)
                {
                    for (int j = 0; j < this.columns; j++)
                    {
                        // Placeholder kept for any type value the switch does not cover.
                        this._charts[i, j] = new ChartControl();
                        switch (this._types[i, j])
                        {
                            case ChartType.Area2DChart:
                                XYDiagram2D selected = new XYDiagram2D();
                                // Copies only the data source of each series; every new series
                                // reads fields named Value and Key from it, so the source items
                                // must expose those members.
                                foreach (DevExpress.Xpf.Charts.Series item in ((Area2dControl.Area2DChart)dms[i, j]).ActualChart.Diagram.Series)
                                {
                                    AreaSeries2D ser;
                                    selected.Series.Add(ser = new AreaSeries2D()
                                    {
                                        DataSource = item.DataSource,
                                        ValueDataMember = "Value",
                                        ArgumentDataMember = "Key"
                                    });
                                }
                                this._charts[i, j] = new ChartControl()
                                {
                                    Diagram = selected
                                };

                                break;
                            case ChartType.BarSideBySide2DChart:
                                XYDiagram2D selected1 = new XYDiagram2D(){ Visibility = System.Windows.Visibility.Visible };
                                foreach (DevExpress.Xpf.Charts.Series item in ((BarSideBySide2DChartControl.BarSideBySide2DChart)dms[i, j]).ActualChart.Diagram.Series)
                                {
                                    BarSideBySideSeries2D ser ;
                                    selected1.Series.Add(ser = new BarSideBySideSeries2D()
                                    {
                                        DataSource = item.DataSource,
                                        ValueDataMember = "Value",
                                        ArgumentDataMember = "Key",Visible=true
                                    });
                                }
                                this._charts[i, j] = new ChartControl()
                                {
                                    Diagram = selected1
                                };

                                break;
                            case ChartType.Pie2DChart:
                                SimpleDiagram2D selected2 = new SimpleDiagram2D();
                                foreach (DevExpress.Xpf.Charts.Series item in ((Pie2DChartControl.Pie2DChart)dms[i, j]).ActualChart.Diagram.Series)
                                {
                                    PieSeries2D ser;
                                    selected2.Series.Add(ser = new PieSeries2D()
                                    {
                                        DataSource = item.DataSource,
                                        ValueDataMember = "Value",
                                        ArgumentDataMember = "Key"
                                    });
                                }
                                this._charts[i, j] = new ChartControl()
                                {
                                    Diagram = selected2
                                };

                                break;
                            case ChartType.Gauge:
                                // Gauges are not charts, so this cell gets a circular gauge
                                // control instead of a ChartControl.
                                var gauge=  new DevExpress.Xpf.Gauges.CircularGaugeControl()
                                {
                                    EnableAnimation=true,
                                    FontFamily=new FontFamily("B Koodak"),
                                UseLayoutRounding=false,
	                                SnapsToDevicePixels=false,
	                                FlowDirection=System.Windows.FlowDirection.LeftToRight,
	                                Background=new SolidColorBrush(Colors.White)

                                };
                                GuageControl.GaugeControl source = (dms[i,j] as GuageControl.GaugeControl);
                                // The scale range comes from minvalue to maxvalue, the needle from
                                // pointer and the marker from index, all read once at
                                // construction; later changes to the source do not reach this
                                // thumbnail.
                                gauge.Scales.Add(new DevExpress.Xpf.Gauges.ArcScale()
                                {
                                    HorizontalAlignment=System.Windows.HorizontalAlignment.Stretch,
	                                StartValue=source.minvalue,FontFamily=new FontFamily("B Koodak"),StartAngle=-240,EndValue=source.maxvalue
                                });
                                
                                    gauge.Scales[0].Layers.Add(new DevExpress.Xpf.Gauges.ArcScaleLayer());                                
                                    gauge.Scales[0].Needles.Add(new DevExpress.Xpf.Gauges.ArcScaleNeedle() { Value=source.pointer});
                                    gauge.Scales[0].Markers.Add(new DevExpress.Xpf.Gauges.ArcScaleMarker() { Value=source.index});
                                this._charts[i, j] =   gauge;
                            break;   
                        }
                        // Only the attached row and column values are set here; the grid gets its
                        // row and column definitions later from the size-change handler, and until
                        // then every child sits in the single implicit cell.
                        Grid.SetRow(this._charts[i, j] as UIElement, i);
                        Grid.SetColumn(this._charts[i, j] as UIElement, j);
                        this.mg.Children.Add(this._charts[i, j] as UIElement);
                        // An empty panel pinned to the top-left of the same cell, added after the
                        // chart so it draws above it.
                        this.dp[i, j] = new DockPanel()
                        {
                            Visibility=System.Windows.Visibility.Visible,
                            HorizontalAlignment = System.Windows.HorizontalAlignment.Left,
                            VerticalAlignment = System.Windows.VerticalAlignment.Top
                        };
                        Grid.SetRow(this.dp[i, j], i);
                        Grid.SetColumn(this.dp[i, j], j);
                        this.mg.Children.Add(this.dp[i, j]);
                    }
                }
                // Left presses anywhere on the inner grid open the clicked cell's source control.
                this.mg.MouseLeftButtonDown += new MouseButtonEventHandler(this.clicked);
                // The inner grid is added to maingrid before the expand button, so any control
                // that clicked adds later comes after both.
                this.maingrid.Children.Add(this.mg);

                if (showenpendbutton)
                {
                    this.btnexpend = new Button()
                    {
                        Height = 25,
                        Width = 25,
                        HorizontalAlignment = System.Windows.HorizontalAlignment.Right,
                        VerticalAlignment = System.Windows.VerticalAlignment.Top
                    };
                    this.maingrid.Children.Add(this.btnexpend);
                    // The internal toggle is attached first; ExtendClicked subscribers added later
                    // also run on each click.
                    this.btnexpend.Click += new RoutedEventHandler(this.btnexpend_Click);
                }
            }
        }

        /// <summary>
        /// Toggles between the normal grid and a wrapped layout for a single row of up to six
        /// cells; arrays with two or more rows, or seven or more columns, ignore the click. Both
        /// directions clear and refill the inner grid with the same chart and panel instances at
        /// new positions.
        /// </summary>
        private void btnexpend_Click(object sender, RoutedEventArgs e)
        {
            if (!this.changed)
            {
                if(rows>1)
                    return;
                if (this.columns < 7)
                {
                    this.mg.Children.Clear();
                    this.mg.RowDefinitions.Clear();
                    this.mg.ColumnDefinitions.Clear();
                    // Two rows, each half the current height.
                    this.rowsize = this.ActualHeight / 2;

                    this.mg.RowDefinitions.Add(new RowDefinition()
                    {
                        Height = new GridLength(this.rowsize)
                    });
                    this.mg.RowDefinitions.Add(new RowDefinition()
                    {
                        Height = new GridLength(this.rowsize)
                    });
                    // Four or fewer cells wrap at two per row, five or six at three per row; for
                    // example, 640 pixels wide with 5 columns gives columns of about 213.3 pixels.
                    this.columnsize = this.ActualWidth / (this.columns < 5 ? 2 : 3);
                    this.mg.ColumnDefinitions.Add(new ColumnDefinition()
                    {
                        Width = new GridLength(this.columnsize)
                    });
                    this.mg.ColumnDefinitions.Add(new ColumnDefinition()
                    {
                        Width = new GridLength(this.columnsize)
                    });
                    if (this.columns > 4)
                    {
                        this.mg.ColumnDefinitions.Add(new ColumnDefinition()
                        {
                            Width = new GridLength(this.columnsize)
                        });
                    }
                    for (int i = 0; i < this.columns; i++)
                    {
                        // Row-major wrap: with 5 columns, cell 4 lands at column 4 % 3 = 1 and row
                        // 4 / 3 = 1.
                        int j = i % (this.columns < 5 ? 2 : 3);
                        int k = i / (this.columns < 5 ? 2 : 3);
                        Grid.SetRow(this._charts[0, i] as UIElement, k);
                        Grid.SetColumn(this._charts[0, i] as UIElement, j);
                        this.mg.Children.Add(this._charts[0, i] as UIElement);
                        Grid.SetRow(this.dp[0, i] as UIElement, k);
                        Grid.SetColumn(this.dp[0, i] as UIElement, j);
                        this.mg.Children.Add(this.dp[0, i] as UIElement);
                    }
                    this.changed = true;
                }
            }
            else
            {
                // Restores equal cells over the current size, in the original row and column
                // order.
                this.rowsize = this.ActualHeight / this.rows;
                this.columnsize = this.ActualWidth / this.columns;
                this.mg.Children.Clear();
                this.mg.RowDefinitions.Clear();
                this.mg.ColumnDefinitions.Clear();
                for (int i = 0; i < this.rows; i++)
                {
                    this.mg.RowDefinitions.Add(new RowDefinition()
                    {
                        Height = new GridLength(this.rowsize)
                    });
                }
                for (int i = 0; i < this.columns; i++)
                {
                    this.mg.ColumnDefinitions.Add(new ColumnDefinition()
                    {
                        Width = new GridLength(this.columnsize)
                    });
                }
                for (int j = 0; j < this.rows; j++)
                {
                    for (int k = 0; k < this.columns; k++)
                    {
                        Grid.SetRow(this._charts[j, k], j);
                        Grid.SetColumn(this._charts[j, k], k);
                        this.mg.Children.Add(this._charts[j, k]);
                        Grid.SetRow(this.dp[j, k], j);
                        Grid.SetColumn(this.dp[j, k], k);
                        this.mg.Children.Add(this.dp[j, k]);
                    }
                }
                this.changed = false;
            }
        }

        /// <summary>
        /// Maps the pointer to a cell and lays that cell's original control over everything in
        /// maingrid; a right click on it then removes it through inierclicked.
        /// </summary>
        private void clicked(object sender, MouseButtonEventArgs e)
        {
            if (!this.error)
            {
                // Truncating division picks the cell; for example, with rowsize 150 a press at Y =
                // 320 gives row 2.
                int row = (int)(Mouse.GetPosition(this.mg).Y / this.rowsize);
                int column = (int)(Mouse.GetPosition(this.mg).X / this.columnsize);
                if (this.changed)
                {
                    int cell = column;
                    // In the wrapped layout the visual row and column are folded back to an index
                    // in the single data row; with 5 columns, a press in wrapped row 1, column 0
                    // gives 1 * 3 + 0 = 3.
                    column = row * (this.columns < 5 ? 2 : 3) + cell;
                    row = 0;
                }
                // Guards against presses past the last cell, such as the empty sixth slot of a
                // five-cell wrap, which folds to index 5.
                if (row < 0 || row >= this.rows || column < 0 || column >= this.columns)
                    return;
                switch (this._types[row, column])
                {
                    case ChartType.Area2DChart:
                        // Reuses the caller's control from dms and calls its Random method before
                        // adding it as the topmost child.
                        Area2DChart control = this.dms == null ? new Area2DChart() : ((Area2DChart)this.dms[row, column]);
                        control.MouseRightButtonDown += new MouseButtonEventHandler(this.inierclicked);
                        control.Random();
                        this.maingrid.Children.Add(control);
                        break;
                    case ChartType.BarSideBySide2DChart:
                        BarSideBySide2DChart control3 = this.dms == null ? new BarSideBySide2DChart() : ((BarSideBySide2DChart)this.dms[row, column]);
                        control3.MouseRightButtonDown += new MouseButtonEventHandler(this.inierclicked);
                        control3.Random();
                        this.maingrid.Children.Add(control3);
                        break;
                    case ChartType.Pie2DChart:
                        Pie2DChart control2 = this.dms == null ? new Pie2DChart() : ((Pie2DChart)this.dms[row, column]);
                        control2.Random();
                        control2.MouseRightButtonDown += new MouseButtonEventHandler(this.inierclicked);
                        this.maingrid.Children.Add(control2);
                        break;
                    case ChartType.Gauge:
                        GaugeControl control4 = this.dms == null ? new GaugeControl() : ((GaugeControl)this.dms[row, column]);
                        control4.MouseRightButtonDown += new MouseButtonEventHandler(this.inierclicked);
                        this.maingrid.Children.Add(control4);
                        break;
                }
            }
        }

        /// <summary>
        /// Removes the most recently added maingrid child on a right press, but only while no left
        /// button is held and only while the children outnumber count, so the inner grid and the
        /// expand button stay.
        /// </summary>
        private void inierclicked(object sender, MouseButtonEventArgs e)
        {
            if (((Mouse.LeftButton != MouseButtonState.Pressed) && !this.error) && (this.maingrid.Children.Count > this.count))
            {
                this.maingrid.Children.RemoveAt(this.maingrid.Children.Count - 1);
            }
        }

        /// <summary>
        /// Rebuilds the row and column definitions for the new size; the wrapped layout keeps the
        /// same two-row, two-or-three-column shape that btnexpend_Click sets up.
        /// </summary>
        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (!this.error)
            {
                // Equal cells: for example, 600 by 400 with 2 rows and 3 columns gives rows of 400
                // / 2 = 200 and columns of 600 / 3 = 200 pixels.
                this.rowsize = e.NewSize.Height / this.rows;
                this.columnsize = e.NewSize.Width / this.columns;
                this.mg.RowDefinitions.Clear();
                this.mg.ColumnDefinitions.Clear();
                if (!this.changed)
                {
                    for (int i = 0; i < this.rows; i++)
                    {
                        this.mg.RowDefinitions.Add(new RowDefinition()
                        {
                            Height = new GridLength(this.rowsize)
                        });
                    }
                    for (int j = 0; j < this.columns; j++)
                    {
                        this.mg.ColumnDefinitions.Add(new ColumnDefinition()
                        {
                            Width = new GridLength(this.columnsize)
                        });
                    }
                }
                else
                {
                    // The wrapped branch recomputes from ActualHeight and ActualWidth, not from
                    // the new size carried in the event arguments.
                    this.rowsize = this.ActualHeight / 2;
                    this.mg.RowDefinitions.Add(new RowDefinition()
                    {
                        Height = new GridLength(this.rowsize)
                    });
                    this.mg.RowDefinitions.Add(new RowDefinition()
                    {
                        Height = new GridLength(this.rowsize)
                    });
                    this.columnsize = this.ActualWidth / (this.columns < 5 ? 2 : 3);
                    this.mg.ColumnDefinitions.Add(new ColumnDefinition()
                    {
                        Width = new GridLength(this.columnsize)
                    });
                    this.mg.ColumnDefinitions.Add(new ColumnDefinition()
                    {
                        Width = new GridLength(this.columnsize)
                    });
                    if (this.columns > 4)
                    {
                        this.mg.ColumnDefinitions.Add(new ColumnDefinition()
                        {
                            Width = new GridLength(this.columnsize)
                        });
                    }
                }
            }
        }

    }
}
