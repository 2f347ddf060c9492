/*
 * Builds an 800x600 doughnut chart from one series of named values between two dates, and renders
 * it as PNG bytes. The constructor sets up the chart, a "Default" area, the legend and Ser1.
 * AddPointToSerie adds one slice per call. PrintMySeries attaches the area and series and saves
 * the image, and returns null when no slice was added.
 */
using System;
using System.IO;
using System.Web.UI.DataVisualization.Charting;
using MiniPomo;
using MiniPomo.Source.UtilsAndLog;

// ReSharper disable InconsistentNaming
// ReSharper disable ConvertToConstant.Local
#pragma warning disable 169

public class PdfGraphPie
{
    public DateTime From;
    public DateTime To;
    public Chart Chart;
    public Series Ser1;
    public Series Ser2;
    private readonly ChartArea _chartArea;

    /// <summary>
    /// The title text and TopCount are independent; neither limits how many points are added.
    /// </summary>
    public string Title = "TOP 8 ";
    public int TopCount = 10;

    public string TitleWithDate = "From {0} To {1}";

    public string TitleAxisX = "Applications";
    public string DefaultFontName = "Segoe UI";
    public string Serie1Name = "Time0";
    public string Serie2Name = "Time-1";
    public SeriesChartType SeriesType = SeriesChartType.Doughnut;

    public System.Drawing.Color BgColor = System.Drawing.Color.GhostWhite;
    public System.Drawing.Color BarColor1 = System.Drawing.Color.LightSteelBlue;
    public System.Drawing.Color BarColor2 = System.Drawing.Color.LightSkyBlue;
    public System.Drawing.Color BarColor3 = System.Drawing.Color.LightSeaGreen;
    public System.Drawing.Color BarColor4 = System.Drawing.Color.LightSlateGray;

    public float BigFont = 12;
    public float NormFont = 10;
    public float BitSmaller = 8;
    public float SmallFont = 5;

    private int _countpoint;

    public PdfGraphPie(DateTime from, DateTime to)
    {
        From = from;
        To = to;
        Chart = new Chart
                    {
                        Width = 800,
                        Height = 600,
                        RenderType = RenderType.ImageTag,
                        AntiAliasing = AntiAliasingStyles.All,
                        TextAntiAliasingQuality = TextAntiAliasingQuality.High,
                    };

        // Ser1 takes the From date's long string as its name.
        Serie1Name = From.ToLongDateString();
        Serie2Name = To.ToLongDateString();

        // Ser1 is drawn in this area because its ChartArea property holds the same name,
        // "Default".
        _chartArea = new ChartArea() { Name = "Default" };
        _chartArea.AxisX.IsLabelAutoFit = false;
        _chartArea.AxisX.TitleFont = new System.Drawing.Font(DefaultFontName, NormFont);
        _chartArea.AxisY.TitleFont = new System.Drawing.Font(DefaultFontName, NormFont);
        _chartArea.AxisX.LabelStyle.Font = new System.Drawing.Font(DefaultFontName, NormFont);

        _chartArea.AxisY.LabelStyle.Format = "P1";
        _chartArea.BackColor = BgColor;
        var legend = new Legend();
        legend.Alignment = System.Drawing.StringAlignment.Center;
        legend.LegendStyle = LegendStyle.Row;
        legend.Docking = Docking.Top;
        legend.IsTextAutoFit = false;
        legend.BackColor = System.Drawing.Color.Transparent;
        legend.Font = new System.Drawing.Font(DefaultFontName, NormFont);
        legend.Name = "Default";
        Chart.Legends.Add(legend);
        Ser1 = new Series(Serie1Name);
        Ser1.ChartType = SeriesType;
        Ser1.IsVisibleInLegend = true;
        Ser1.Color = BarColor2;
        Ser1.ChartArea = "Default";

        // These custom attribute strings put slice labels outside the ring, set the doughnut
        // radius to 80 and draw soft-edged slices; the border and label colors keep the slices and
        // their text apart.
        Ser1["PieLabelStyle"] = "Outside";
        Ser1["DoughnutRadius"] = "80";
        Ser1["PieDrawingStyle"] = "SoftEdge";
        Ser1.BorderColor = System.Drawing.Color.DarkGray;
        Ser1.LabelForeColor = System.Drawing.Color.DimGray;
    }

    /// <summary>
    /// Each call adds one slice whose X value is name1, so the slice label carries that name; the
    /// counter only records whether any slice exists.
    /// </summary>
    public void AddPointToSerie(string name1, double data1)
    {
        _countpoint++;
        Ser1.Points.AddXY(name1, data1);
    }


    public byte[] PrintMySeries()
    {
        // Without slices the method logs and returns null, so callers must be ready for a null
        // image.
        if (_countpoint == 0)
        {
            Evilog.L("Trying to print a chart with empty point!");
            return null;
        }
        // The area and series are added only at print time, so every slice added since
        // construction is included.
        Chart.ChartAreas.Add(_chartArea);
        Chart.Series.Add(Ser1);
        using (var stream = new MemoryStream())
        {
            Chart.SaveImage(stream, ChartImageFormat.Png);
            // ToArray returns only the written PNG bytes.
            return stream.ToArray();
        }
    }
}
