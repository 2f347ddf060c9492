/*
 * A WPF window lets the user pick a date range and a grouping granularity with radio buttons, then
 * builds a PDF usage report on a BackgroundWorker. The selection handlers store _start, _end and
 * _typedecoupage and set two flags, and the generate click starts the worker only when both flags
 * are set and no run is busy. The worker cuts the range into slices, loads statistics for each
 * slice and hands PdfCreator the top totals, the top titles and rank comparisons between
 * consecutive slices. Progress is passed to CounterTxt through the Dispatcher, and completion
 * restores the button and shows any error.
 */
namespace MiniPomo
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Threading;

    /// <summary>
    ///   The log view spew.
    /// </summary>
    public partial class LogViewSpew : Window, IDisposable
    {
        #region Constants

        private const int Maxwindowstoshow = 10;

        /// <summary>
        /// Child windows whose FocusedTimeInSecond is at or below this value are left out of
        /// PrintChildWindow.
        /// </summary>
        private const int Minspewtoshow = 60;

        /// <summary>
        /// Upper bound on the number of ranks CompareTopData compares for each slice; fewer are
        /// compared when the newer slice has fewer entries.
        /// </summary>
        private const int Maxtake = 10;

        #endregion

        #region Fields

        /// <summary>
        /// Set by UpdateUi(DateDelimitor); Button2Click needs both this flag and _groupselected
        /// before it starts a report.
        /// </summary>
        private bool _dateselected;

        private bool _groupselected;

        private DateTime _start;

        private DateTime _end;

        /// <summary>
        /// Grouping code taken from the last DateGroupBy (1 daily, 2 weekly, 3 monthly, 4 yearly,
        /// as SelectionGroupBy assigns them); it is passed to DateHelper, PdfCreator and
        /// LogDataTime.
        /// </summary>
        private int _typedecoupage;

        private readonly BackgroundWorker _background = new BackgroundWorker();

        private bool _disposed;

        /// <summary>
        /// Static, so every instance shares it; Button2Click assigns it before the worker starts,
        /// and DoWork reads it through PdfFilenameOutput.
        /// </summary>
        private static string _pdffilename;

        #endregion

        #region Properties

        /// <summary>
        ///   Gets the pdf filename output.
        /// </summary>
        public static string PdfFilenameOutput
        {
            get
            {
                return _pdffilename;
            }
        }

        #endregion

        #region Fields

        /// <summary>
        ///   The current progress.
        /// </summary>
        public double CurrentProgress;

        #endregion

        /// <summary>
        ///   The show progress.
        /// </summary>
        /// <param name="n">
        ///   The n.
        /// </param>
        public void ShowProgress(double n)
        {
            // CurrentProgress is set at once on the calling thread, while the text update is
            // queued at Background priority without waiting; for example 7.4 shows as "07%"
            // because the format pads to two digits.
            this.CurrentProgress = n;
            this.Dispatcher.BeginInvoke(
                DispatcherPriority.Background,
                new Action(() => { this.CounterTxt.Text = string.Format("{0:00}%", Math.Round(n)); }));
        }

        #region RootVisual Methods

        /// <summary>
        /// Appends one paragraph holding the string followed by a line break.
        /// </summary>
        private static void PrintToDoc(System.Windows.Documents.FlowDocument doc, string str)
        {
            var paragraph = new System.Windows.Documents.Paragraph();
            paragraph.Inlines.Add(str);
            paragraph.Inlines.Add(new System.Windows.Documents.LineBreak());
            doc.Blocks.Add(paragraph);
        }

        #endregion

        /// <summary>
        ///   Initializes a new instance of the <see cref="LogViewSpew" /> class.
        /// </summary>
        public LogViewSpew()
        {
            this.InitializeComponent();
            // Pressing the left button anywhere on the window drags it.
            this.MouseLeftButtonDown += (o, e) => this.DragMove();
            this._background.WorkerSupportsCancellation = true;
            this._background.DoWork += (o, arg) =>
                {
                    var icons = new IconCache();
                    // With no filename the worker shows a message and returns normally, so
                    // RunWorkerCompleted sees no error.
                    if (PdfFilenameOutput == null)
                    {
                        MessageBox.Show("Cant create pdf report in your documents directory. please make sure it is writetable. ", "Cant create report", MessageBoxButton.OK);
                        return;
                    }

                    var pdfCreator = new PdfCreator(PdfFilenameOutput, icons, this._typedecoupage, this._start, this._end);
                    // The first boundary comes from DateHelper.DateOverlap for the chosen
                    // grouping, and the slices run from it to _end.
                    var ord = DateHelper.DateOverlap(this._start, this._typedecoupage);
                    List<Tuple<DateTime, DateTime>> decoupetemporal = DateHelper.DecoupeTimeSpan(ord, this._end, this._typedecoupage);

                    // Sized as the slice count plus two; the same instance goes to every
                    // CreateStat call and to PrintDifference and CollectAndLinkElement.
                    var progressbar = new Progressor(decoupetemporal.Count + 2);
                    // The event carries a fraction, which is scaled to a percentage; 0.25 becomes
                    // "25%".
                    progressbar.ProgressBumpChanged += (sender, args) =>
                        {
                            ProgressBumpArgs bumpargs = args; 
                            this.ShowProgress(bumpargs.Progress * 100.0d); 
                        };
                    // One LogDataTime per slice, in slice order; ToList runs the CreateStat
                    // queries one after another on the worker thread.
                    List<LogDataTime> totaldata = decoupetemporal.Select(decoup => new { decoup, log = DbLogging.CreateStat(decoup.Item1, decoup.Item2, progressbar, null)}).Select(a => new LogDataTime(a.decoup.Item1, a.decoup.Item2, this._typedecoupage, a.log)).ToList();
                    
                    // Skip(1) leaves the first slice out of the totals. Ordering comes before
                    // grouping, so groups appear in the order of their largest single entry, and
                    // the entries inside each group are in descending focus time.
                    IGrouping<string, TreeSpewData>[] top = (from d in totaldata.Skip(1).SelectMany(x => x.Data) orderby d.TotalFocusTime descending group d by d.RootExecName into p select p).ToArray();
                    pdfCreator.PrintTopTotal(top);
                    // Same pattern for window titles, across the child entries of every slice
                    // except the first.
                    var toptitle = ((from d in totaldata.Skip(1).SelectMany(x => x.Data).SelectMany(d => d.WinChildEntry) orderby d.FocusedTimeInSecond descending group d by d.Title into p select p));
                    pdfCreator.PrintTopTitle(toptitle);
                    // Pairs each slice i with slice i+1 and passes the newer one first; 4 slices
                    // give 3 lists (1 vs 0, 2 vs 1, 3 vs 2). With no slices, Take(-1) yields
                    // nothing.
                    var placeitem = totaldata.Take(totaldata.Count() - 1).Select((v, i) => CompareTopData(totaldata[i + 1], v)).ToList();
                    
                    // Skip(1) drops the comparison against the first slice, which matches leaving
                    // that slice out of the totals; 4 slices give 2 printed lists.
                    pdfCreator.PrintDifference(placeitem.Skip(1).ToList(), progressbar);
                    pdfCreator.CollectAndLinkElement(progressbar);
                    // The PDF is closed before it is announced and opened.
                    pdfCreator.ClosePdf();
                    MessageBox.Show("Report stored at " + PdfFilenameOutput);
                    try
                    {
                        // Opens the file through its associated program; any failure is caught and
                        // replaced by a message naming the path.
                        System.Diagnostics.Process.Start(PdfFilenameOutput);
                    }
                    catch
                    {
                        MessageBox.Show(string.Format("Cant launch the Pdf reader. Please open the report {0} manually", PdfFilenameOutput));
                    }
                };

            // Exceptions thrown in DoWork arrive here as e.Error.
            this._background.RunWorkerCompleted += this.BackgroundRunWorkerCompleted;
        }

        /// <summary>
        /// Ranks the newer slice's entries by their index in Data. RankPos is that index, and
        /// PercentUsage is the entry's share of the slice's TotalTime. A zero TotalTime gives
        /// Infinity or NaN rather than an exception, because the division is done in double. When
        /// Find locates the entry in the older slice, PlaceWon is old position minus new position.
        /// Old 5 and new 2 give 3, so a positive value means the entry moved up.
        /// </summary>
        private static List<InfoPlacement> CompareTopData(LogDataTime newlogDataTime, LogDataTime oldlogDataTime)
        {
            var placements = new List<InfoPlacement>();
            for (int i = 0; i < Maxtake; i++)
            {
                // Stops early when the newer slice has fewer than Maxtake entries.
                if (i >= newlogDataTime.Count)
                {
                    break;
                }

                var info = new InfoPlacement();
                TreeSpewData nspew = newlogDataTime.Data[i];
                info.StartDate = newlogDataTime.Start;
                info.OldDate = oldlogDataTime.Start;
                info.SpewData = nspew;
                info.NewEntry = true;
                info.PercentUsage = (double)nspew.TotalFocusTime / newlogDataTime.TotalTime;
                info.RankPos = i;
                // The older slice is searched whatever the rank; an entry it lacks stays marked
                // as new.
                Tuple<TreeSpewData, int> oldspew = oldlogDataTime.Find(nspew);
                if (oldspew != null)
                {
                    var rand = oldspew.Item2 - i;
                    var pctUsage = (double)oldspew.Item1.TotalFocusTime / oldlogDataTime.TotalTime;
                    info.NewEntry = false;
                    info.OldPercentUsage = pctUsage;
                    info.PlaceWon = rand;
                    // Adding 1 to both shares keeps the ratio defined when the old share is 0;
                    // shares of 0.30 new and 0.20 old give 1.30/1.20 - 1 ≈ 0.083.
                    info.ProgressPrct = ((1 + info.PercentUsage) / (1 + pctUsage)) - 1; 
                }

                placements.Add(info);
            }

            return placements;
        }

        #region RootVisual Methods

        /// <summary>
        /// d must not be null; SelectionDataFor passes null when no date button is checked, and
        /// reading d.Start would then throw.
        /// </summary>
        private void UpdateUi(DateDelimitor d)
        {
            this._dateselected = true;
            this._start = d.Start;
            this._end = d.End;
            this.TxtStart.Text = d.Start.ToShortDateString();
            this.TxtEnd.Text = d.End.ToShortDateString();
        }

        private void UpdateUi(DateGroupBy g)
        {
            this._groupselected = true;
            this._typedecoupage = g.DecoupeBy;
            this.TxtGroupby.Text = g.Name;
        }

        /// <summary>
        /// The first checked button wins. Day ranges allow only daily grouping, week ranges allow
        /// up to weekly, month ranges up to monthly, and year ranges every grouping. The last
        /// Create argument is true for month and year buttons, where the count is in months (12 for
        /// one year, 24 for two).
        /// </summary>
        private void SelectionDataFor(object sender, RoutedEventArgs e)
        {
            DateDelimitor ud = null;
            if (this.Button1Day.IsChecked == true)
            {
                this.DisableWeeklyAndMore();
                ud = DateDelimitor.Create(1, ((System.Windows.Controls.RadioButton)sender).Content.ToString(), false);
            }
            else if (this.Button3Day.IsChecked == true)
            {
                this.DisableWeeklyAndMore();
                ud = DateDelimitor.Create(3, ((System.Windows.Controls.RadioButton)sender).Content.ToString(), false);
            }
            else if (Button1Week.IsChecked == true)
            {
                this.DisableMonthlyAndMore();
                ud = DateDelimitor.Create(7, ((System.Windows.Controls.RadioButton)sender).Content.ToString(), false);
            }
            else if (this.Button2Week.IsChecked == true)
            {
                this.DisableMonthlyAndMore();
                ud = DateDelimitor.Create(15, ((System.Windows.Controls.RadioButton)sender).Content.ToString(), false);
            }
            else if (this.Button1Month.IsChecked == true)
            {
                this.DisableYearlyAndMore();
                ud = DateDelimitor.Create(1, ((System.Windows.Controls.RadioButton)sender).Content.ToString(), true);
            }
            else if (this.Button2Month.IsChecked == true)
            {
                this.DisableYearlyAndMore();
                ud = DateDelimitor.Create(2, ((System.Windows.Controls.RadioButton)sender).Content.ToString(), true);
            }
            else if (this.Button3Month.IsChecked == true)
            {
                this.DisableYearlyAndMore();
                ud = DateDelimitor.Create(3, ((System.Windows.Controls.RadioButton)sender).Content.ToString(), true);
            }
            else if (this.Button6Month.IsChecked == true)
            {
                this.DisableYearlyAndMore();
                ud = DateDelimitor.Create(6, ((System.Windows.Controls.RadioButton)sender).Content.ToString(), true);
            }
            else if (this.Button1Year.IsChecked == true)
            {
                this.UndisableAll();
                ud = DateDelimitor.Create(12, ((System.Windows.Controls.RadioButton)sender).Content.ToString(), true);
            }
            else if (this.Button2Year.IsChecked == true)
            {
                this.UndisableAll();
                ud = DateDelimitor.Create(24, ((System.Windows.Controls.RadioButton)sender).Content.ToString(), true);
            }

            this.UpdateUi(ud);
        }

        /// <summary>
        /// Enables every grouping and checks monthly as the default.
        /// </summary>
        private void UndisableAll()
        {
            ButtonGDaily.IsEnabled = true;
            ButtonGWeekly.IsEnabled = true;
            ButtonGMonthly.IsEnabled = true;
            ButtonGMonthly.IsChecked = true;
            ButtonGYearly.IsEnabled = true;
        }

        /// <summary>
        /// Yearly grouping is disabled and monthly becomes the checked default.
        /// </summary>
        private void DisableYearlyAndMore()
        {
            ButtonGDaily.IsEnabled = true;
            ButtonGWeekly.IsEnabled = true;
            ButtonGMonthly.IsEnabled = true;
            ButtonGMonthly.IsChecked = true;
            ButtonGYearly.IsEnabled = false;
        }

        /// <summary>
        /// Monthly and yearly are disabled and weekly becomes the checked default.
        /// </summary>
        private void DisableMonthlyAndMore()
        {
            ButtonGDaily.IsEnabled = true;
            ButtonGWeekly.IsEnabled = true;
            ButtonGWeekly.IsChecked = true;
            ButtonGMonthly.IsEnabled = false;
            ButtonGYearly.IsEnabled = false;
        }

        /// <summary>
        /// Only daily stays enabled and is checked.
        /// </summary>
        private void DisableWeeklyAndMore()
        {
            ButtonGDaily.IsEnabled = true;
            ButtonGDaily.IsChecked = true;
            ButtonGWeekly.IsEnabled = false;
            ButtonGMonthly.IsEnabled = false;
            ButtonGYearly.IsEnabled = false;
        }

        /// <summary>
        /// Maps the checked grouping button to codes 1 to 4; g stays null when none is checked, and
        /// UpdateUi(DateGroupBy) then cannot read it.
        /// </summary>
        private void SelectionGroupBy(object sender, RoutedEventArgs e)
        {
            DateGroupBy g = null;
            if (this.ButtonGDaily.IsChecked == true)
            {
                g = DateGroupBy.Create(((System.Windows.Controls.RadioButton)sender).Content.ToString(), 1);
            }
            else if (this.ButtonGWeekly.IsChecked == true)
            {
                g = DateGroupBy.Create(((System.Windows.Controls.RadioButton)sender).Content.ToString(), 2);
            }
            else if (this.ButtonGMonthly.IsChecked == true)
            {
                g = DateGroupBy.Create(((System.Windows.Controls.RadioButton)sender).Content.ToString(), 3);
            }
            else if (this.ButtonGYearly.IsChecked == true)
            {
                g = DateGroupBy.Create(((System.Windows.Controls.RadioButton)sender).Content.ToString(), 4);
            }

            this.UpdateUi(g);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Hides the window instead of closing it, so its selections and worker remain for later
        /// use.
        /// </summary>
        private void Button1Click(object sender, RoutedEventArgs e)
        {
            this.Visibility = Visibility.Hidden;
        }

        private void Button2Click(object sender, RoutedEventArgs e)
        {
            if (this._groupselected && this._dateselected && !this._background.IsBusy)
            {
                // A fresh unique filename is assigned on every run before RunWorkerAsync, because
                // DoWork reads the static field.
                this.StartAtWork();
                _pdffilename = UserStuff.UniquePdfName();
                FlowDocument doc = new FlowDocument();
                this._background.RunWorkerAsync(doc);
            }
        }

        private void BackgroundRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread whether the work succeeded, failed or returned early.
            this.StopAtWork();
            if (e.Error != null)
                MessageBox.Show("Cant create report: " + e.Error.Message, "Cant create report", MessageBoxButton.OK);
        }

        private void StopAtWork()
        {
            // FindResource throws when the "AnimAtWork" resource cannot be found.
            Storyboard storyboard = (Storyboard)this.FindResource("AnimAtWork");
            storyboard.Stop();
            this.TxtAtWork.Visibility = Visibility.Collapsed;
            this.ButtonGeneLog.Visibility = Visibility.Visible;
        }

        private void StartAtWork()
        {
            Storyboard storyboard = (Storyboard)this.FindResource("AnimAtWork");
            storyboard.Begin();
            this.TxtAtWork.Visibility = Visibility.Visible;
            this.ButtonGeneLog.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// An empty log adds nothing, not even the time header.
        /// </summary>
        private void PrintLog(DateTime item1, DateTime item2, IEnumerable<TreeSpewData> log, FlowDocument doc)
        {
            if (!log.Any())
            {
                return;
            }

            this.PrintTimeHeader(doc, item1, item2);
            foreach (TreeSpewData treeSpewData in log)
            {
                this.PrintHeader(doc, treeSpewData);

                this.PrintChildWindow(doc, treeSpewData.WinChildEntry);
            }
        }

        private void PrintTimeHeader(FlowDocument doc, DateTime item1, DateTime item2)
        {
            var pheader = new System.Windows.Documents.Paragraph();
            var runheader = new System.Windows.Documents.Run("From " + item1.ToShortDateString() + " to " + item2.ToShortDateString())
            {
                FontSize = 14.0d, 
                FontWeight = System.Windows.FontWeights.Bold, 
                Foreground = System.Windows.Media.Brushes.RoyalBlue
            };
            pheader.Inlines.Add(runheader);
            doc.Blocks.Add(pheader);
        }

        private void PrintChildWindow(FlowDocument doc, IEnumerable<FocusedWindowInfo> spewData)
        {
            var pchild = new System.Windows.Documents.Paragraph();
            // Keeps at most 10 windows above Minspewtoshow, longest first; an empty paragraph is
            // still added when none qualify.
            var spew = (from x in spewData where x.FocusedTimeInSecond > Minspewtoshow orderby x.FocusedTimeInSecond descending select x).Take(10);
            foreach (var win in spew)
            {
                var r = new System.Windows.Documents.Run("\t" + win.FocusedTimeSpan + "\t" + win.Title);
                pchild.Inlines.Add(r);
                pchild.Inlines.Add(new System.Windows.Documents.LineBreak());
            }

            doc.Blocks.Add(pchild);
        }

        private void PrintHeader(FlowDocument doc, TreeSpewData treeSpewData)
        {
            var pheader = new System.Windows.Documents.Paragraph();
            var runheader = new System.Windows.Documents.Run(treeSpewData.RootExecName);
            runheader.FontWeight = System.Windows.FontWeights.Bold;
            runheader.Foreground = System.Windows.Media.Brushes.DeepPink;
            pheader.Inlines.Add(runheader);
            // TotalFocusTime is read as seconds, so 3725 prints as "01:02:05".
            runheader = new System.Windows.Documents.Run(TimeSpan.FromSeconds(treeSpewData.TotalFocusTime).ToString());
            runheader.FontWeight = System.Windows.FontWeights.DemiBold;
            pheader.Inlines.Add(runheader);
            doc.Blocks.Add(pheader);
        }

        /// <summary>
        /// Shares print with the P1 format, so 0.083 shows as "8.3 %" under the current culture. A
        /// higher share than before shows in dark green, and an equal or lower one in orange-red.
        /// </summary>
        private void PrintInfo(FlowDocument doc, InfoPlacement info)
        {
            var pheader = new System.Windows.Documents.Paragraph();
            string tosee = string.Format("Rank:{0}  Name:{1}  Usage:{2:P1} ", info.RankPos, info.SpewData.RootExecName, info.PercentUsage);
            var runheader = new System.Windows.Documents.Run(tosee);
            pheader.Inlines.Add(runheader);
            if (info.NewEntry)
            {
                pheader.Inlines.Add(new System.Windows.Documents.Run( " !!! NEW ENTRY !!!!"));
            }
            else
            {
                pheader.Inlines.Add(new System.Windows.Documents.LineBreak());
                string tosee2 = string.Format("PlaceWon: {0}   Up/Down:{1:P1}", info.PlaceWon, info.ProgressPrct);
                var runheader2 = new System.Windows.Documents.Run(tosee2)
                {
                    Foreground = info.OldPercentUsage < info.PercentUsage ? System.Windows.Media.Brushes.DarkGreen : System.Windows.Media.Brushes.OrangeRed
                };
                pheader.Inlines.Add(runheader2);
            }

            doc.Blocks.Add(pheader);
        }

        #endregion

        #region Implementation of IDisposable

        /// <summary>
        ///   The dispose.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the managed BackgroundWorker is released, and _disposed makes repeat calls do
        /// nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this._disposed)
            {
                if (disposing)
                {
                    this._background.Dispose();
                }

                // Indicate that the instance has been disposed.
                this._disposed = true;
            }
        }

        #endregion
    }
}
