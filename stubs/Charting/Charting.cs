// Stand-in for the chart renderers, which are not rebuilt here: WinForms' System.Windows.Forms.DataVisualization.Charting
// (Chart, Series, ChartArea, SeriesChartType as VChargeSettingByMonth calls them) and the WPF Toolkit's
// System.Windows.Controls.DataVisualization (Chart with Pie/Column/Line series over ItemsSource). They hold the data
// they are given and draw nothing.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows.Markup;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType
    {
        Column,
        Pie
    }

    public class Chart : Control
    {
        private readonly SeriesCollection _Series = new SeriesCollection();
        private readonly ChartAreaCollection _ChartAreas = new ChartAreaCollection();

        public SeriesCollection Series
        {
            get { return _Series; }
        }

        public ChartAreaCollection ChartAreas
        {
            get { return _ChartAreas; }
        }
    }

    public class ChartArea
    {
        public string Name { get; set; }
    }

    public class ChartAreaCollection : Collection<ChartArea>
    {
    }

    public class Series
    {
        private readonly DataPointCollection _Points = new DataPointCollection();

        public string Name { get; set; }

        public SeriesChartType ChartType { get; set; }

        /// <summary>
        /// The label pattern of the points, e.g. "#VAL%".
        /// </summary>
        public string Label { get; set; }

        public DataPointCollection Points
        {
            get { return _Points; }
        }
    }

    /// <summary>
    /// A series added without a name is named "Series" + its number, as the chart does.
    /// </summary>
    public class SeriesCollection : Collection<Series>
    {
        public Series this[string name]
        {
            get
            {
                foreach (Series objSeries in this)
                {
                    if (objSeries.Name == name)
                    {
                        return objSeries;
                    }
                }
                throw new ArgumentException("No series " + name);
            }
        }

        protected override void InsertItem(int index, Series item)
        {
            if (string.IsNullOrEmpty(item.Name))
            {
                item.Name = "Series" + (Count + 1);
            }
            base.InsertItem(index, item);
        }
    }

    public class DataPoint
    {
        public object XValue { get; set; }

        public double[] YValues { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        /// <summary>
        /// One point per x value, its y values taken from the same position of each y list.
        /// </summary>
        public void DataBindXY(IEnumerable xValue, params IEnumerable[] yValues)
        {
            Clear();
            List<IEnumerator> listY = new List<IEnumerator>();
            foreach (IEnumerable y in yValues)
            {
                listY.Add(y.GetEnumerator());
            }
            foreach (object x in xValue)
            {
                double[] values = new double[listY.Count];
                for (int i = 0; i < listY.Count; i++)
                {
                    values[i] = listY[i].MoveNext() ? Convert.ToDouble(listY[i].Current) : 0;
                }
                Add(new DataPoint { XValue = x, YValues = values });
            }
        }
    }
}

namespace System.Windows.Controls.DataVisualization
{
    /// <summary>
    /// The title element of a chart.
    /// </summary>
    public class Title : ContentControl
    {
    }
}

namespace System.Windows.Controls.DataVisualization.Charting
{
    /// <summary>
    /// A chart holding its series as logical children, so that their bindings see the chart's DataContext.
    /// </summary>
    [ContentProperty("Series")]
    public class Chart : Control
    {
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(object), typeof(Chart));

        private readonly ObservableCollection<Series> _Series = new ObservableCollection<Series>();

        public Chart()
        {
            _Series.CollectionChanged += Series_CollectionChanged;
        }

        public object Title
        {
            get { return GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public Collection<Series> Series
        {
            get { return _Series; }
        }

        protected override IEnumerator LogicalChildren
        {
            get { return _Series.GetEnumerator(); }
        }

        private void Series_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (object item in e.OldItems)
                {
                    RemoveLogicalChild(item);
                }
            }
            if (e.NewItems != null)
            {
                foreach (object item in e.NewItems)
                {
                    AddLogicalChild(item);
                }
            }
        }
    }

    public abstract class Series : Control
    {
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(object), typeof(Series));

        public object Title
        {
            get { return GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }
    }

    /// <summary>
    /// A series of points read from ItemsSource: the independent value (e.g. "Key") and the dependent one (e.g. "Value").
    /// </summary>
    public abstract class DataPointSeries : Series
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(DataPointSeries));

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public string IndependentValuePath { get; set; }

        public string DependentValuePath { get; set; }
    }

    public class PieSeries : DataPointSeries
    {
    }

    public class ColumnSeries : DataPointSeries
    {
    }

    public class LineSeries : DataPointSeries
    {
    }
}
