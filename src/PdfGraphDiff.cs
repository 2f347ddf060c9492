/*
 * Builds an 800x600 chart with two column series that compares a value per application between two
 * dates, and renders it to PNG bytes. The constructor prepares the chart, a "Default" chart area,
 * the legend and both series. Each AddPointToSerie call then adds one pair of values with its own
 * axis label. PrintMySeries attaches the area and series to the chart and saves the image. Points
 * must be added before printing; printing with no points logs and returns null.
 */
using System;
using System.IO;
using MiniPomo;
using MiniPomo.Source.UtilsAndLog;
// ReSharper disable InconsistentNaming
// ReSharper disable ConvertToConstant.Local
#pragma warning disable 169

// ReSharper disable UseObjectOrCollectionInitializer
public class PdfGraphDiff
{
    public DateTime From;
    public DateTime To;
    public System.Web.UI.DataVisualization.Charting.Chart Chart;
    public System.Web.UI.DataVisualization.Charting.Series Ser1;
    public System.Web.UI.DataVisualization.Charting.Series Ser2;

    public string Title = "Differential graph";
    public string TitleWithDate = "Comparaison of Apps usage: From {0} To {1}";
    public string TitleAxisX = "Applications";
    public string TitleAxisY = "Usage progression over time";
    public string DefaultFontName = "Segoe UI";
    public string Serie1Name = "Time0";
    public string Serie2Name = "Time-1";
    public System.Web.UI.DataVisualization.Charting.SeriesChartType SeriesType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Column;

    public System.Drawing.Color BgColor = System.Drawing.Color.GhostWhite;
    public System.Drawing.Color BarColor1 = System.Drawing.Color.LightSteelBlue;
    public System.Drawing.Color BarColor2 = System.Drawing.Color.LightSkyBlue;
    public System.Drawing.Color BarColor3 = System.Drawing.Color.LightSeaGreen;
    public System.Drawing.Color BarColor4 = System.Drawing.Color.LightSlateGray;

    public float BigFont = 12;
    public float NormFont = 10;
    public float BitSmaller = 8;
    public float SmallFont = 5;

    private int _countpoint = 0;

    readonly System.Web.UI.DataVisualization.Charting.ChartArea _chartArea;

    public PdfGraphDiff(DateTime from, DateTime to)
    {
        From = from;
        To = to;
        Chart = new System.Web.UI.DataVisualization.Charting.Chart
                    {
                        Width = 800,
                        Height = 600,
                        RenderType = System.Web.UI.DataVisualization.Charting.RenderType.ImageTag,
                        AntiAliasing = System.Web.UI.DataVisualization.Charting.AntiAliasingStyles.All,
                        TextAntiAliasingQuality = System.Web.UI.DataVisualization.Charting.TextAntiAliasingQuality.High,
                    };

        // Both series are named after the long date strings of from and to, so the legend shows
        // the two dates instead of the default names.
        Serie1Name = From.ToLongDateString();
        Serie2Name = To.ToLongDateString();

        // TitleWithDate's {0} and {1} are filled with the long forms of From and To.
        Title = string.Format(TitleWithDate, From.ToLongDateString(), To.ToLongDateString());
        _chartArea = new System.Web.UI.DataVisualization.Charting.ChartArea() { Name = "Default", AxisX = { Title = TitleAxisX } };
        // With auto-fit off, the X labels keep the fixed font and the 30 degree slant instead of
        // being resized by the chart.
        _chartArea.AxisX.IsLabelAutoFit = false;
        _chartArea.AxisX.LabelStyle.Angle = 30;
        _chartArea.AxisX.TitleFont = new System.Drawing.Font(DefaultFontName, NormFont);
        _chartArea.AxisY.TitleFont = new System.Drawing.Font(DefaultFontName, NormFont);
        _chartArea.AxisX.LabelStyle.Font = new System.Drawing.Font(DefaultFontName, NormFont);
        // Scale breaks let the Y axis cut out a large empty range, so one very tall column does
        // not flatten all the others.
        _chartArea.AxisY.ScaleBreakStyle.Enabled = true;
        _chartArea.AxisY.ScaleBreakStyle.BreakLineStyle = System.Web.UI.DataVisualization.Charting.BreakLineStyle.Straight;
        _chartArea.AxisY.ScaleBreakStyle.Spacing = 2;
        _chartArea.AxisY.ScaleBreakStyle.LineWidth = 2;
        _chartArea.AxisY.ScaleBreakStyle.LineColor = System.Drawing.Color.Pink;
        _chartArea.AxisY.ScaleBreakStyle.CollapsibleSpaceThreshold = 25;
        _chartArea.AxisY.ScaleBreakStyle.StartFromZero = System.Web.UI.DataVisualization.Charting.StartFromZero.Auto;
        _chartArea.AxisY.IsLabelAutoFit = false;
        _chartArea.AxisY.IntervalOffset = 2;
        // "P1" shows Y values as a percent with one decimal, so a value of 0.253 is labeled 25.3%;
        // values given to AddPointToSerie are therefore read as fractions.
        _chartArea.AxisY.LabelStyle.Format = "P1";
        _chartArea.AxisY.LabelStyle.IsStaggered = false;

        _chartArea.AxisX.MajorGrid.LineColor = BarColor4;
        _chartArea.AxisY.MajorGrid.LineColor = BarColor4;

        _chartArea.BackColor = BgColor;
        var legend = new System.Web.UI.DataVisualization.Charting.Legend();
        legend.Alignment = System.Drawing.StringAlignment.Center;
        legend.LegendStyle = System.Web.UI.DataVisualization.Charting.LegendStyle.Row;
        legend.Docking = System.Web.UI.DataVisualization.Charting.Docking.Top;
        legend.IsTextAutoFit = false;
        legend.BackColor = System.Drawing.Color.Transparent;
        legend.Font = new System.Drawing.Font(DefaultFontName, NormFont);
        legend.Name = "Default";
        // The legend, the chart area and both series use the name "Default"; setting ChartArea to
        // "Default" on each series binds it to _chartArea by that name.
        Chart.Legends.Add(legend);
        // Ser1 holds the From values and Ser2 the To values, in different colors so the two
        // columns in each pair can be told apart.
        Ser1 = new System.Web.UI.DataVisualization.Charting.Series(Serie1Name);
        Ser1.ChartType = SeriesType;
        Ser1.IsVisibleInLegend = true;
        Ser1.Color = BarColor2;
        Ser1.ChartArea = "Default";
        Ser2 = new System.Web.UI.DataVisualization.Charting.Series(Serie2Name);
        Ser2.ChartType = SeriesType;
        Ser2.IsVisibleInLegend = true;
        Ser2.Color = BarColor1;
        Ser2.ChartArea = "Default";
    }

    public void AddPointToSerie(string name1, double data1, string name2, double data2)
    {
        // Each call moves to the next integer X position, starting at 1, and both series get a
        // point there, so their columns stand side by side.
        _countpoint++;
        // The label spans half a unit on each side of the point, so the third call covers 2.5 to
        // 3.5 and name1 appears centered under that pair of columns.
        var label = new System.Web.UI.DataVisualization.Charting.CustomLabel
                    {
                        Text = name1,
                        FromPosition = _countpoint - 0.5,
                        ToPosition = _countpoint + 0.5,
                        ForeColor = System.Drawing.Color.Gray,
                    };
        _chartArea.AxisX.CustomLabels.Add(label);
        Ser1.Points.AddXY(_countpoint, data1);
        Ser2.Points.AddXY(_countpoint, data2);
    }


    public byte[] PrintMySeries()
    {
        // With no points there is nothing to draw, so the caller gets null instead of an image and
        // must handle it.
        if (_countpoint == 0)
        {
            Evilog.L("Trying to print a chart with empty point!");
            return null;
        }
        // The area and the series are added here rather than in the constructor, so every point
        // added before this call is drawn.
        Chart.ChartAreas.Add(_chartArea);
        Chart.Series.Add(Ser1);
        Chart.Series.Add(Ser2);
        using (var stream = new MemoryStream())
        {
            Chart.SaveImage(stream, System.Web.UI.DataVisualization.Charting.ChartImageFormat.Png);
            // ToArray returns only the written PNG bytes.
            return stream.ToArray();
        }
    }
}
