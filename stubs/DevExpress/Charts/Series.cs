// Stand-in for DevExpress WPF Charts' series (BarSideBySideSeries2D, AreaSeries2D, PieSeries2D),
// their points and SeriesLabel: a series keeps what it is given and builds its points from
// DataSource, reading each item's ArgumentDataMember and ValueDataMember. It draws nothing.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Charts
{
    public abstract class Series : Control
    {
        private readonly SeriesPointCollection points;
        private object dataSource;
        private string argumentDataMember;
        private string valueDataMember;

        protected Series()
        {
            points = new SeriesPointCollection(this);
            Visible = true;
        }

        public string DisplayName { get; set; }

        public bool Visible { get; set; }

        public SeriesLabel Label { get; set; }

        public SeriesPointCollection Points
        {
            get { return points; }
        }

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; UpdatePoints(); }
        }

        public string ArgumentDataMember
        {
            get { return argumentDataMember; }
            set { argumentDataMember = value; UpdatePoints(); }
        }

        public string ValueDataMember
        {
            get { return valueDataMember; }
            set { valueDataMember = value; UpdatePoints(); }
        }

        /// <summary>
        /// One point per item of DataSource, once the source and both members are given.
        /// </summary>
        private void UpdatePoints()
        {
            points.Clear();
            IEnumerable items = dataSource as IEnumerable;
            if (items == null || string.IsNullOrEmpty(argumentDataMember) || string.IsNullOrEmpty(valueDataMember))
                return;
            foreach (object item in items)
            {
                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(item);
                PropertyDescriptor argument = properties[argumentDataMember];
                PropertyDescriptor value = properties[valueDataMember];
                if (argument == null || value == null)
                    continue;
                // Every argument becomes text and every value a double, so a value that Convert
                // cannot turn into a number throws here; DevExpress can also keep numeric and date
                // arguments, as the series' ArgumentScaleType sets.
                points.Add(new SeriesPoint(Convert.ToString(argument.GetValue(item)), Convert.ToDouble(value.GetValue(item))));
            }
        }
    }

    public class SeriesPointCollection : Collection<SeriesPoint>
    {
        private readonly Series owner;

        public SeriesPointCollection(Series owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, SeriesPoint item)
        {
            item.Series = owner;
            base.InsertItem(index, item);
        }
    }

    public class SeriesPoint
    {
        public SeriesPoint(string argument, double value)
        {
            Argument = argument;
            Value = value;
        }

        public Series Series { get; internal set; }

        public string Argument { get; private set; }

        public double Value { get; private set; }

        /// <summary>
        /// The value a point ends at; nothing is animated here, so it is Value.
        /// </summary>
        public double NonAnimatedValue
        {
            get { return Value; }
        }
    }

    public class SeriesLabel : Control
    {
        public static readonly DependencyProperty VisibleProperty =
            DependencyProperty.Register("Visible", typeof(bool), typeof(SeriesLabel), new PropertyMetadata(true));

        public bool Visible
        {
            get { return (bool)GetValue(VisibleProperty); }
            set { SetValue(VisibleProperty, value); }
        }
    }

    public abstract class BarSeries2D : Series
    {
        public static readonly DependencyProperty ModelProperty =
            DependencyProperty.Register("Model", typeof(Bar2DModel), typeof(BarSeries2D));

        public Bar2DModel Model
        {
            get { return (Bar2DModel)GetValue(ModelProperty); }
            set { SetValue(ModelProperty, value); }
        }

        public Bar2DAnimationBase PointAnimation { get; private set; }

        public void SetPointAnimation(Bar2DAnimationBase animation)
        {
            PointAnimation = animation;
        }
    }

    public class BarSideBySideSeries2D : BarSeries2D
    {
        /// <summary>
        /// Set on a series' SeriesLabel.
        /// </summary>
        public static readonly DependencyProperty LabelPositionProperty =
            DependencyProperty.RegisterAttached("LabelPosition", typeof(Bar2DLabelPosition), typeof(BarSideBySideSeries2D),
                new PropertyMetadata(Bar2DLabelPosition.Outside));
    }

    public class AreaSeries2D : Series
    {
    }

    public class PieSeries2D : Series
    {
    }
}
