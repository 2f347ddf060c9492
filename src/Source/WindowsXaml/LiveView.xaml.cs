/*
 * Plots activity statistics in a chart window, either live as samples arrive or from stored
 * history around a chosen time. Live samples enter through AddDataPoints. AddPoint averages each
 * metric's raw buffer into one chart point, appends it to a static live series while
 * RealTimeDisplay is on, and queues it for batched database writes. GotoDate instead reloads the
 * back series from the database around a time and merges them in place, so the bound charts
 * update. Both paths end in DrawLiveMarker, which raises the static MarkerChanged event; each
 * window instance answers it by drawing dashed lines and app names on its charts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using MiniPomo.Source.ConfigAndPreference;
using MiniPomo.Source.Database;
using MiniPomo.Source.LogicStuff.ActivityMonitoring;
using Line = System.Windows.Shapes.Line;

namespace MiniPomo.Source.WindowsXaml
{

public partial class LiveView
{
    /// <summary>
    /// Starts hidden and in live mode, so the charts are bound to the live series until the link
    /// option switches them to the back series.
    /// </summary>
    public LiveView()
    {
        InitializeComponent();
        Visibility = Visibility.Hidden;
        // Closing only hides it, as its X button does, so it can be shown again.
        Closing += (o, e) => { e.Cancel = true; Visibility = Visibility.Hidden; };
        DisplayLiveData();
        MouseLeftButtonDown += (o, e) => DragMove();
        // Each constructed window subscribes to the static event, whose sender is always null.
        // Drawing is skipped while the window is hidden, so markers raised then are never drawn.
        // The lock is reentrant on one thread, so it does not deadlock when the event is raised
        // from GotoDate, which already holds Locker.
        MarkerChanged += (sender, args) =>
        {
            lock (Locker)
            {
                if (Visibility == Visibility.Visible)
                {
                    // BeginInvoke queues the drawing onto the window's dispatcher thread, which
                    // WPF needs before the canvases can be changed, whichever thread raised the
                    // event.
                    Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
                    {
                        Highlight(Chart1, args.Pos, args.Name,true,args.Time);
                        Highlight(Chart2, args.Pos, args.Name, false, args.Time);
                        Highlight(Chart3, args.Pos, args.Name, false, args.Time);
                    }));
                }
            }
        };
    }

    /// <summary>
    /// Turning RealTimeDisplay off stops AddPoint from growing or trimming the live series, but
    /// averaged points are still sent to the database. Only four of the seven back series are bound
    /// here; the button handlers bind the others.
    /// </summary>
    public void DisplayBackupData()
    {
        lock (Locker)
        {
            RealTimeDisplay = false;
            TimeSerAppSwitch.DataContext = BackDataSeriesAppSwitch;
            TimeSerKbdMouse.DataContext = BackDataSeriesKbdMouseRatio;
            TimeSerLowGraphEv.DataContext = BackDataSeriesMouse;
            TimeSerCorr.DataContext = BackDataSeriesCorrAKm;
        }
    }

    /// <summary>
    /// Taken around changes to RealTimeDisplay, the series swaps and the live-series updates in
    /// AddPoint.
    /// </summary>
    private static readonly object Locker = new();
    /// <summary>
    /// Upper size of each live series; AddPoint and AddCorrelation drop the oldest point once it is
    /// exceeded.
    /// </summary>
    public static int MaxPoints = ProgParameters.MaxPoints;
    public static bool RealTimeDisplay = false;

    /// <summary>
    /// The Back* series hold history loaded by GotoDate and are refilled in place by MergeData, so
    /// charts bound to them update without rebinding.
    /// </summary>
    private static readonly AddRangeObservableCollection<KeyValuePair<DateTime, double>> BackDataSeriesKeyboardRestRatio = new ();
    private static readonly AddRangeObservableCollection<KeyValuePair<DateTime, double>> BackDataSeriesAppSwitch = new ();
    private static readonly AddRangeObservableCollection<KeyValuePair<DateTime, double>> BackDataSeriesMouse = new ();
    private static readonly AddRangeObservableCollection<KeyValuePair<DateTime, double>> BackDataSeriesKbdMouseRatio = new ();
    private static readonly AddRangeObservableCollection<KeyValuePair<DateTime, double>> BackDataSeriesCorrAKm = new ();
    private static readonly AddRangeObservableCollection<KeyValuePair<DateTime, double>> BackDataSeriesCorrAK = new ();
    private static readonly AddRangeObservableCollection<KeyValuePair<DateTime, double>> BackDataSeriesCorrAM = new ();

    /// <summary>
    /// Items are canvas, label, line, point start time and point index, one tuple per drawn marker.
    /// </summary>
    private static readonly List<Tuple<Canvas,TextBlock, Line,DateTime,int>> _oldhighlight = new ();
    /// <summary>
    /// Grows by one for each drawn label and is used modulo 6 to stagger label heights.
    /// </summary>
    private static int _counterpos = 0;



        public const int LowGraphKeyboard = 1;
    public const int LowGraphMouse = 2;
    public static SortedList<DateTime, StatPoint> LoadedPoints{ get; set; }
        /// <summary>
        /// Half-width in minutes of the history window loaded by GotoDate, and also the cache size
        /// that triggers a batch write in AddPointToDb.
        /// </summary>
        public const int WindowMinute = 30;
        private static event EventHandler<MarkerArgs> MarkerChanged;
    private static void OnMarkerChanged(MarkerArgs arg)
    {
        MarkerChanged?.Invoke(null, arg);
    }

    /// <summary>
    /// Draws a dashed vertical line at the pixel X of the given point in the chart's first series,
    /// and a label beside it. It relies on template parts named "PlotAera" and "c1". An index
    /// outside the series' point list draws nothing.
    /// </summary>
    private void Highlight(Chart cht, int pointindex, string program, bool showname, DateTime time)
    {
        var firstSerie = cht.Series[0] as LineSeries;
        var grid = cht.GetChildrenByType<Grid>().SingleOrDefault(g => g.Name == "PlotAera");
        var canvas = cht.GetChildrenByType<Canvas>().SingleOrDefault(c => c.Name == "c1");
        if (pointindex < 0 || pointindex >= firstSerie.Points.Count) return;
        var pointImpacted = firstSerie.Points[pointindex];
        var line = new Line();
        line.Stroke = new SolidColorBrush(Colors.White);
        line.StrokeThickness = 1;
        DoubleCollection dashes = new DoubleCollection();
        dashes.Add(2);
        dashes.Add(4);
        line.StrokeDashArray = dashes;
        line.X1 = pointImpacted.X;
        line.X2 = pointImpacted.X;
        // The line runs from just above the plot area down to the grid's full height.
        line.Y1 = -10;
        line.Y2 = grid.ActualHeight;
        var label = new TextBlock();
        label.Text = program;
        label.Foreground = new SolidColorBrush(Colors.White);
        label.SetValue(Canvas.LeftProperty, line.X1 + 5);

        // Y1 is -10, so this gives -20, which is clamped to 0. Stacking then sets the final
        // offset. For example, on the 7th call _counterpos is 7, 7 % 6 = 1, and the label sits at
        // 20 px. Six labels in a row cycle through 0 to 100 px, so nearby app names do not
        // overlap.
        double labelTop = line.Y1 - 10;
        if (labelTop < 0) labelTop = 0;

        _counterpos++;
        var modulo = _counterpos % 6;
        labelTop += modulo * 20;

        label.SetValue(Canvas.TopProperty, labelTop);
        canvas.Children.Add(label);
        canvas.Children.Add(line);
        // Each drawn element is remembered so ResetOldMarker and DisplayLiveData can remove it
        // later. ResetOldMarker empties this list.
        _oldhighlight.Add(new Tuple<Canvas, TextBlock, Line, DateTime, int>(canvas,label, line,time,pointindex));
    }

    /// <summary>
    /// Clears old markers, then for each app started inside the relative minute window, finds the
    /// first app-switch point stamped after the app's start. It raises one marker at that point's
    /// index, in whichever series the current mode displays. Apps started after the last point are
    /// skipped.
    /// </summary>
    public static void DrawLiveMarker(DateTime dateTime, int startminute, int endminute)
    {
        ResetOldMarker();
        var apps = FindApps(dateTime, startminute, endminute);
        foreach (var app in apps)
        {
            var dataList = RealTimeDisplay ? DataSeriesAppSwitch.Where(x => app.StartDate < x.Key).Take(1) : BackDataSeriesAppSwitch.Where(x => app.StartDate < x.Key).Take(1);
            if (!dataList.Any()) continue;
            var index = RealTimeDisplay ? DataSeriesAppSwitch.IndexOf(dataList.First()) : BackDataSeriesAppSwitch.IndexOf(dataList.First());
            if (index == -1) continue;
            OnMarkerChanged(new MarkerArgs(index, app.ExecName, app.StartDate));
        }
    }

    /// <summary>
    /// Does nothing in live mode. Otherwise it keeps the stored points strictly within WindowMinute
    /// of the time: for 10:15 that is 9:45 to 10:45, both ends excluded. It queries from the day
    /// before to the day after, so windows that cross midnight are covered, e.g. 00:10 needs points
    /// from 23:40.
    /// </summary>
    public static void GotoDate(DateTime time)
    {
        lock (Locker)
        {
            if (RealTimeDisplay) return;
            IEnumerable<StatPoint> points;
            using (var db = new DbLogging(UserStuff.EntityConnectionStringBuilder()))
            {
                points =
                    db.GetStatPoints(time.Date.AddDays(-1), time.Date.AddDays(1))
                        .Where(x => x.Time > time.AddMinutes(-WindowMinute) && x.Time < time.AddMinutes(WindowMinute));
            }

            var appSwitch = new List<KeyValuePair<DateTime, double>>();
            var keyboardRest = new List<KeyValuePair<DateTime, double>>();
            var mouseRest = new List<KeyValuePair<DateTime, double>>();
            var keyboardMouse = new List<KeyValuePair<DateTime, double>>();
            var corrKbdMouse = new List<KeyValuePair<DateTime, double>>();
            var corrKbd = new List<KeyValuePair<DateTime, double>>();
            var corrMouse = new List<KeyValuePair<DateTime, double>>();


            foreach (var statPoint in points)
            {
                // Type codes match those written by AddPoint and AddDataPoints: 1 app switch, 2
                // keyboard rest, 3 mouse rest, 4 keyboard/mouse, 5, 7 and 6 the three
                // correlations. Any other type is ignored.
                switch (statPoint.Type)
                {
                    case 1:
                        appSwitch.Add(new KeyValuePair<DateTime, double>(statPoint.Time, statPoint.Value));
                        break;
                    case 2:
                        keyboardRest.Add(new KeyValuePair<DateTime, double>(statPoint.Time, statPoint.Value));
                        break;
                    case 3:
                        mouseRest.Add(new KeyValuePair<DateTime, double>(statPoint.Time, statPoint.Value));
                        break;
                    case 4:
                        keyboardMouse.Add(new KeyValuePair<DateTime, double>(statPoint.Time, statPoint.Value));
                        break;
                    case 5:
                        corrKbdMouse.Add(new KeyValuePair<DateTime, double>(statPoint.Time, statPoint.Value));
                        break;
                    case 7:
                        corrKbd.Add(new KeyValuePair<DateTime, double>(statPoint.Time, statPoint.Value));
                        break;
                    case 6:
                        corrMouse.Add(new KeyValuePair<DateTime, double>(statPoint.Time, statPoint.Value));
                        break;
                }
            }
            MergeData(BackDataSeriesAppSwitch, appSwitch, 1);
            MergeData(BackDataSeriesKeyboardRestRatio, keyboardRest, 2);
            MergeData(BackDataSeriesMouse, mouseRest, 3);
            MergeData(BackDataSeriesKbdMouseRatio, keyboardMouse, 4);
            MergeData(BackDataSeriesCorrAKm, corrKbdMouse, 5);
            MergeData(BackDataSeriesCorrAK, corrKbd, 7);
            MergeData(BackDataSeriesCorrAM, corrMouse, 6);
            DrawLiveMarker(time, -WindowMinute, WindowMinute);
        }
    }

    /// <summary>
    /// Takes every remembered label and line off its canvas and forgets them, so the next marker
    /// pass starts from an empty set.
    /// </summary>
    private static void ResetOldMarker()
    {
        foreach (var marker in _oldhighlight)
        {
            marker.Item1.Children.Remove(marker.Item2);
            marker.Item1.Children.Remove(marker.Item3);
        }
        _oldhighlight.Clear();
    }

    /// <summary>
    /// Min-max scales a value into the series' range. For example, 5 in [0, 10] gives 0.5. Fewer
    /// than two values or a flat series give 0.
    /// </summary>
    private static double Scaler(double point, List<double> serie)
    {
        if (serie.Count < 2) return 0;
        var ampl = serie.Max() - serie.Min();
        if (ampl > 0)
            return (point - serie.Min()) / ampl;
        return 0;
    }

    /// <summary>
    /// Guards CachedPoint only; it is separate from Locker, so database batching does not wait on
    /// chart updates.
    /// </summary>
    public static object LockList = new ();
    public static List<Tuple<DateTime, int, double>> CachedPoint = new();
    public static void AddPointToDb(DateTime time, int type, double point)
    {
        lock (LockList)
        {
            CachedPoint.Add(new (time,type,point));

            // Points are written in batches once more than WindowMinute (30) are cached. The
            // batch is copied and the cache cleared under the lock before the background thread
            // starts, so new points keep going into an empty cache while the copy is written.
            if (CachedPoint.Count > WindowMinute) 
            {
                List<Tuple<DateTime, int, double>> batch = CachedPoint.DeepClone();
                CachedPoint.Clear();
                var thread = new Thread(() =>
                {
                        using (var db = new DbLogging(UserStuff.EntityConnectionStringBuilder()))
                        {
                            db.AddRangeOfPoint(batch);
                        }
                        batch.Clear();
               
                });

                thread.Start();
            }
        }
    }
    /// <summary>
    /// Buffers raw samples and emits their average once the buffer holds 11. For example, eleven
    /// samples summing to 22 give one point of 2, and the buffer empties. The average always goes
    /// to the database cache but only to the bound series in live mode. Returns true only when a
    /// point was appended to the bound series.
    /// </summary>
    public static bool AddPoint(DateTime time, double point,List<double> RawSerie, AddRangeObservableCollection<KeyValuePair<DateTime, double>> BindSerie, int cat)
    {
        var hasAdded= false;
        RawSerie.Add(point);
        const int number = 10;
        if (RawSerie.Count > number)
        {
            var avg = RawSerie.Sum()/RawSerie.Count();
                 lock (Locker)
                    {
                        if (RealTimeDisplay)
                        {
                            BindSerie.Add(new KeyValuePair<DateTime, double>(time, avg));
                            hasAdded = true;
                        }
                    }
                 AddPointToDb(time,cat,avg);
           
            RawSerie.Clear();
        }

        // Only one oldest point is removed per call, so the series stays at most one over
        // MaxPoints when it grows one point at a time.
        if (BindSerie.Count > MaxPoints)
        {
             
             lock (Locker)
             {
                if (RealTimeDisplay) 
                    BindSerie.RemoveAt(0);
             }
        }
        return hasAdded;
    }

    /// <summary>
    /// This reconciles the bound collection with freshly loaded data by key and value. Stale
    /// entries are removed, and the ones that match exactly and the new ones are put back in time
    /// order.
    /// </summary>
    public static void MergeData(AddRangeObservableCollection<KeyValuePair<DateTime, double>> old, IEnumerable<KeyValuePair<DateTime, double>> newdata, int statType)
    {

        // ToDictionary throws ArgumentException on a repeated timestamp, so neither input may hold
        // two points with the same time. KeyValuePair equality compares both key and value. For
        // old {10:00→1, 10:01→2} and new {10:01→2, 10:02→3}, the result is 10:01→2 and 10:02→3. If
        // the new data had 10:01→5 instead, the old 10:01 would be dropped and replaced by the new
        // value.
        var olddict = MakeDictionary(old);
        var newdict = MakeDictionary(newdata);
        var intersect = newdict.Intersect(old).ToArray();
        var toremove = olddict.Except(intersect);
        var toAdd = newdict.Except(intersect);
        old.RemoveRange(toremove);
        // The kept points go back with the new ones in time order, as the new window can start
        // before the loaded one.
        old.Clear();
        old.AddRange(toAdd.Concat(intersect).OrderBy(d => d.Key));
    }

    private static Dictionary<DateTime, double> MakeDictionary(IEnumerable<KeyValuePair<DateTime, double>> points)
    {
        return points.ToDictionary(d=>d.Key,d=>d.Value);
    }

    /// <summary>
    /// The numbers passed on here and in the next three wrappers are the type codes stored in the
    /// database and decoded by GotoDate.
    /// </summary>
    public static bool AddKeyboardRestRatio(DateTime time, double point)
    {
        return AddPoint(time, point, RawKeyboardRestRatio, DataSeriesKeyboardRestRatio, 2);
    }
    public static bool AddAppSwitch(DateTime time, double point)
    {
        return AddPoint(time, point, RawAppSwitch, DataSeriesAppSwitch,  1);
    }
    public static bool AddMouseRestRatio(DateTime time, double point)
    {
        return AddPoint(time, point, RawMouse, DataSeriesMouse, 3);
    }
    public static bool AddKeyboardMouseRatio(DateTime time, double point)
    {
        return AddPoint(time, point, RawKeyboardMouseRatio, DataSeriesKbdMouseRatio, 4);
    }
    /// <summary>
    /// Correlates the whole current contents of the two series and appends the result at the given
    /// time. ComputeCoeff throws if they differ in length, so both series must hold the same number
    /// of points when this is called.
    /// </summary>
    public static double AddCorrelation(DateTime time, AddRangeObservableCollection<KeyValuePair<DateTime, double>> ReferenceSeries,
        AddRangeObservableCollection<KeyValuePair<DateTime, double>> TestedSeries, AddRangeObservableCollection<KeyValuePair<DateTime, double>> BindingSeries)
    {
        var val = ComputeCoeff(
            ReferenceSeries.Select(x => x.Value).ToArray(),
            TestedSeries.Select(x => x.Value).ToArray());
        BindingSeries.Add(new KeyValuePair<DateTime, double>(time, val));

        if (BindingSeries.Count > MaxPoints)
        {
                BindingSeries.RemoveAt(0);
        }

        return val;
    }

    

    /// <summary>
    /// Pearson correlation of two equal-length arrays. For [1,2,3] and [2,4,6]: the means are 2 and
    /// 4, the sum of products is 4, the squared sums are 2 and 8, sqrt(16) = 4, and 4/4 gives 1. A
    /// constant array makes the denominator 0 and returns 0. Empty arrays make Average throw.
    /// </summary>
    public static double ComputeCoeff(double[] values1, double[] values2)
    {
        if (values1.Length != values2.Length)
            throw new ArgumentException("values must be the same length");

        var avg1 = values1.Average();
        var avg2 = values2.Average();

        var sum1 = values1.Zip(values2, (x1, x2) => (x1 - avg1) * (x2 - avg2)).Sum();

        var sumSqr1 = values1.Sum(x => Math.Pow((x - avg1), 2.0));
        var sumSqr2 = values2.Sum(y => Math.Pow((y - avg2), 2.0));

        var result = Math.Sqrt(sumSqr1 * sumSqr2);
        if (Math.Abs(result) < 0.00000000001) return 0;
        return sum1 / result;
    }
    /// <summary>
    /// Both bounds are exclusive and relative to the given time. For example, -30 and 30 around
    /// 10:15 keep apps started after 9:45 and before 10:45.
    /// </summary>
    public static IEnumerable<TimeEvent> FindApps( DateTime time, int startminute, int endminute)
    {
        return TimeLineView.CurrentTimeEvents.Where(x => x.StartDate > time.AddMinutes(startminute) && x.StartDate < time.AddMinutes(endminute));
    }
    /// <summary>
    /// Pos is an index into the app-switch series and the charts' first series; Time is the app's
    /// start.
    /// </summary>
    public class MarkerArgs : EventArgs
    {
        public readonly int Pos;
        public readonly string Name;
        public readonly DateTime Time;

        public MarkerArgs(int position, string prog, DateTime startDate)
        {
            Pos = position;
            Name = prog;
            Time = startDate;
        }
    }



    #region DataSources


    /// <summary>
    /// Each live series has a raw buffer that AddPoint averages into it; the correlation series
    /// have none and are filled directly by AddCorrelation.
    /// </summary>
    private static readonly AddRangeObservableCollection<KeyValuePair<DateTime, double>> DataSeriesKeyboardRestRatio = new ();
    private static readonly List<double> RawKeyboardRestRatio = new();
    private static readonly AddRangeObservableCollection<KeyValuePair<DateTime, double>> DataSeriesAppSwitch = new();
    private static readonly List<double> RawAppSwitch = new();
    private static readonly AddRangeObservableCollection<KeyValuePair<DateTime, double>> DataSeriesMouse = new();
    private static readonly List<double> RawMouse = new();

    private static readonly AddRangeObservableCollection<KeyValuePair<DateTime, double>> DataSeriesKbdMouseRatio = new();
    private static readonly List<double> RawKeyboardMouseRatio = new();

            private static readonly AddRangeObservableCollection<KeyValuePair<DateTime, double>> DataSeriesCorrAKm = new();
            private static readonly AddRangeObservableCollection<KeyValuePair<DateTime, double>> DataSeriesCorrAK = new();
            private static readonly AddRangeObservableCollection<KeyValuePair<DateTime, double>> DataSeriesCorrAM = new();
            

    #endregion



    /// <summary>
    /// Removes drawn markers from their canvases and rebinds the four charts to the live series.
    /// </summary>
    private void DisplayLiveData()
    {
        lock (Locker)
        {
            RealTimeDisplay = true;
            
            foreach (var marker in _oldhighlight)
            {
                marker.Item1.Children.Remove(marker.Item2);
                marker.Item1.Children.Remove(marker.Item3);
            }
            
            TimeSerAppSwitch.DataContext = DataSeriesAppSwitch;
            TimeSerKbdMouse.DataContext = DataSeriesKbdMouseRatio;
            TimeSerLowGraphEv.DataContext = DataSeriesMouse;
            TimeSerCorr.DataContext = DataSeriesCorrAKm;
        }
    }

    
    /// <summary>
    /// With the link box checked, the window switches to history, makes sure the timeline is shown
    /// and notifies TimeLineView; otherwise it returns to live data.
    /// </summary>
    private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
    {
        if (LinkCheckBox.IsChecked != null && LinkCheckBox.IsChecked.Value)
        {
            DisplayBackupData();
            if (!TimetrackerView.IsTimelineVisible()) TimetrackerView.ShowTimeline();
            TimeLineView.OnMarkerChanged();
        }
        else DisplayLiveData();
    }

    private void ButtonBase_OnClickClose(object sender, RoutedEventArgs e)
    {
        Visibility = Visibility.Hidden;
    }

    /// <summary>
    /// Correlations are computed only when this call appended both an app-switch and a
    /// keyboard-rest point. The other two series received their points in the same call, so the
    /// compared series grow together. Each correlation is also cached for the database under codes
    /// 5, 7 and 6.
    /// </summary>
    public static void AddDataPoints(DateTime dateTime, double switchWinRatio, double keyRatio, double mouseRatio, double keyboardMouseRatio)
    {
        var hasAdd= AddAppSwitch(dateTime, switchWinRatio);
        AddKeyboardMouseRatio(dateTime, keyboardMouseRatio);
        var hasAddAndK = AddKeyboardRestRatio(dateTime, keyRatio);
        AddMouseRestRatio(dateTime, mouseRatio);
        if (hasAdd)
        {
            if (hasAddAndK)
            {
                var corrKbdMouse = AddCorrelation(dateTime, DataSeriesAppSwitch, DataSeriesKbdMouseRatio, DataSeriesCorrAKm);
                AddPointToDb(dateTime,5,corrKbdMouse);
                var corrKbd = AddCorrelation(dateTime, DataSeriesAppSwitch, DataSeriesKeyboardRestRatio, DataSeriesCorrAK);
                AddPointToDb(dateTime,7,corrKbd);
                var corrMouse = AddCorrelation(dateTime, DataSeriesAppSwitch, DataSeriesMouse, DataSeriesCorrAM);
                AddPointToDb(dateTime,6,corrMouse);
                var first= DataSeriesAppSwitch.First();
                // The marker window starts one whole minute inside the oldest live point. For
                // example, an oldest point 45.7 minutes ago gives (int)45, so start -44, and apps
                // started between 44 minutes ago and now are marked.
                double diff = System.DateTime.Now.Subtract(first.Key).TotalMinutes;
                DrawLiveMarker(DateTime.Now , -(int)diff+1, 0);
            }
        }
           
    }
    /// <summary>
    /// Each correlation button binds the back or live series according to the link box, then
    /// retitles the chart.
    /// </summary>
    private void ButtonClickCorrKbdMouse(object sender, RoutedEventArgs e)
    {
        if (LinkCheckBox.IsChecked != null && LinkCheckBox.IsChecked.Value) TimeSerCorr.DataContext = BackDataSeriesCorrAKm;
        else TimeSerCorr.DataContext = DataSeriesCorrAKm;
        Chart4.Title = "Correlation AppSwitch vs Keyboard/Mouse Ratio";
    }

    private void ButtonClickCorrMouse(object sender, RoutedEventArgs e)
    {
        if (LinkCheckBox.IsChecked != null && LinkCheckBox.IsChecked.Value) TimeSerCorr.DataContext = BackDataSeriesCorrAM;
        else TimeSerCorr.DataContext = DataSeriesCorrAM;
        Chart4.Title = "Correlation AppSwitch vs Mouse/Rest Ratio";
    }
    
    private void ButtonClickCorrKbd(object sender, RoutedEventArgs e)
    {
        if (LinkCheckBox.IsChecked != null && LinkCheckBox.IsChecked.Value) TimeSerCorr.DataContext = BackDataSeriesCorrAK;
        else TimeSerCorr.DataContext = DataSeriesCorrAK;
        Chart4.Title = "Correlation AppSwitch vs Keyboard/Rest Ratio";
    }
    

    /// <summary>
    /// The lower chart switches between keyboard and mouse rest ratios, following the link box the
    /// same way.
    /// </summary>
    private void ButtonClickLowGraphKeyboard(object sender, RoutedEventArgs e)
    {
        Chart3.Title = "Keyboard/Rest Ratio";
        if (LinkCheckBox.IsChecked != null && LinkCheckBox.IsChecked.Value) TimeSerLowGraphEv.DataContext = BackDataSeriesKeyboardRestRatio;
        else TimeSerLowGraphEv.DataContext = DataSeriesKeyboardRestRatio;
       
    }

    private void ButtonClickLowGraphMouse(object sender, RoutedEventArgs e)
    {
        Chart3.Title = "Mouse/Rest Ratio";
        if (LinkCheckBox.IsChecked != null && LinkCheckBox.IsChecked.Value) TimeSerLowGraphEv.DataContext = BackDataSeriesMouse;
        else TimeSerLowGraphEv.DataContext = DataSeriesMouse;
    }
}
}
