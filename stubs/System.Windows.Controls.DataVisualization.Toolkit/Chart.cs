// Stand-in for System.Windows.Controls.DataVisualization.Toolkit.dll (WPF Toolkit charting),
// which no package registry serves. It draws no curve: Chart holds its title, styles and series
// for the program's template, and LineSeries holds its items and places one point per item
// across its width.
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

namespace System.Windows.Controls.DataVisualization
{
    public class Title : ContentControl
    {
    }
}

namespace System.Windows.Controls.DataVisualization.Charting.Primitives
{
    public class EdgePanel : Grid
    {
    }
}

namespace System.Windows.Controls.DataVisualization.Charting
{
    public interface ISeries
    {
    }

    [ContentProperty("Series")]
    public class Chart : Control
    {
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(object), typeof(Chart));
        public static readonly DependencyProperty TitleStyleProperty = DependencyProperty.Register("TitleStyle", typeof(Style), typeof(Chart));
        public static readonly DependencyProperty ChartAreaStyleProperty = DependencyProperty.Register("ChartAreaStyle", typeof(Style), typeof(Chart));
        public static readonly DependencyProperty PlotAreaStyleProperty = DependencyProperty.Register("PlotAreaStyle", typeof(Style), typeof(Chart));

        public object Title { get { return GetValue(TitleProperty); } set { SetValue(TitleProperty, value); } }
        public Style TitleStyle { get { return (Style)GetValue(TitleStyleProperty); } set { SetValue(TitleStyleProperty, value); } }
        public Style ChartAreaStyle { get { return (Style)GetValue(ChartAreaStyleProperty); } set { SetValue(ChartAreaStyleProperty, value); } }
        public Style PlotAreaStyle { get { return (Style)GetValue(PlotAreaStyleProperty); } set { SetValue(PlotAreaStyleProperty, value); } }
        public Collection<ISeries> Series { get; } = new Collection<ISeries>();
    }

    public class LineSeries : Control, ISeries
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(LineSeries));

        public IEnumerable ItemsSource { get { return (IEnumerable)GetValue(ItemsSourceProperty); } set { SetValue(ItemsSourceProperty, value); } }
        public string IndependentValuePath { get; set; }
        public string DependentValuePath { get; set; }

        public PointCollection Points
        {
            get
            {
                var points = new PointCollection();
                if (ItemsSource == null)
                    return points;
                var count = 0;
                foreach (var item in ItemsSource)
                    count++;
                for (var i = 0; i < count; i++)
                    points.Add(new Point(count > 1 ? i * ActualWidth / (count - 1) : 0, 0));
                return points;
            }
        }
    }
}
