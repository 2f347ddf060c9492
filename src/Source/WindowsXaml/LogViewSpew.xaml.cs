/*
 * Lets the user pick a date range and a grouping span in a draggable window, then builds a PDF
 * usage report on a background worker. The selection handlers fill _start, _end and _typeofspan
 * and set two flags, and the generate handler starts the worker only once both flags are set. The
 * worker splits the range into sub-spans, loads one statistics set per sub-span, and ranks
 * programs and window titles over the whole range. It also compares each period's top entries with
 * the period before it, hands the results to PdfCreator, and opens the finished file. Progress
 * events from that work reach the UI through the dispatcher, and the completion handler restores
 * the idle look.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using MiniPomo.Source.Commercial.Pdf;
using MiniPomo.Source.ConfigAndPreference;
using MiniPomo.Source.DataStructure;
using MiniPomo.Source.Database;
using MiniPomo.Source.UtilsAndLog;

namespace MiniPomo.Source.WindowsXaml
{
    /// <summary>
    /// Interaction logic for LogViewSpew.xaml
    /// </summary>
    public partial class LogViewSpew : Window, IDisposable
    {
        /// <summary>
        /// Windows listed per program in a FlowDocument block are capped at this many.
        /// </summary>
        private const int Maxwindowstoshow = 10;
        /// <summary>
        /// Seconds a window must exceed before PrintChildWindow lists it; 60 itself is excluded.
        /// </summary>
        private const int Minspewtoshow = 60;
        /// <summary>
        /// Ranked entries taken from each newer period in CompareTopData.
        /// </summary>
        private const int Maxtake = 10;

        private bool _dateselected;
        private bool _groupselected;

        private DateTime _start;

        private DateTime _end;

        /// <summary>
        /// Span code copied from DateGroupBy.DecoupeBy, one of the DateHelper
        /// Daily/Weekly/Monthly/Yearly values; it drives both the split and the PDF layout.
        /// </summary>
        private int _typeofspan;

        private readonly BackgroundWorker _background;

        private bool _disposed;

        /// <summary>
        /// Static, so every instance of this window shares one output path; it is set just before
        /// each worker run.
        /// </summary>
        private static string _pdffilename;
        public double CurrentProgress;

        public static string PdfFilenameOutput
        {
            get { return _pdffilename; }
        }


        /// <summary>
        /// Expects a percentage, not a fraction. CurrentProgress is written on the calling thread,
        /// and only the text update is posted to the UI thread. For example, 42.6 is shown as
        /// "43%".
        /// </summary>
        public void ShowProgress(double n)
        {
            CurrentProgress = n;
            Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
                new Action(() => CounterTxt.Text = string.Format("{0:00}%",Math.Round(n))));
        }

        /// <summary>
        /// Adds the string as its own paragraph, ending in a line break.
        /// </summary>
        private static void PrintToDoc(FlowDocument doc, string str)
        {
            var paragraph = new Paragraph();
            paragraph.Inlines.Add(str);
            paragraph.Inlines.Add(new LineBreak());
            doc.Blocks.Add(paragraph);
        }

        public LogViewSpew()
        {
            InitializeComponent();
            // Dragging anywhere on the window moves it.
            MouseLeftButtonDown += (o, e) => DragMove();


            _background = new BackgroundWorker();
            _background.WorkerSupportsCancellation = true;
            // Runs off the UI thread. An early return or an exception still ends in
            // BackgroundRunWorkerCompleted, which restores the button.
            _background.DoWork += (o, arg) =>
                {
                    var snapCache = new IconCache();

                    // The name comes from UserStuff.UniquePdfName, called in Button2Click.
                    if (PdfFilenameOutput == null)
                    {
                        MessageBox.Show("Cant create pdf report in your documents directory. please make sure it is writetable. ", "Cant create report",MessageBoxButton.OK);
                        return;
                    }

                    var pdf = new PdfCreator(PdfFilenameOutput, snapCache,_typeofspan,_start,_end);


                    // The split starts from this adjusted date rather than from _start.
                    var overlap = DateHelper.DateOverlap(_start, _typeofspan);

                    // Each tuple is one period, with its start in Item1 and its end in Item2, in
                    // order.
                    var decoupeTimeSpan = DateHelper.DecoupeTimeSpan(overlap, _end, _typeofspan);
                    // One step per period for the CreateStat calls, plus two more; the same
                    // Progressor is also given to PrintDifference and CollectAndLinkElement.
                    var progress = new Progressor(decoupeTimeSpan.Count + 2);
                    progress.ProgressBumpChanged +=
                        (sender, args) => ShowProgress(args.Progress*100);
                    // ToList runs one database query per period just once. The list is read
                    // several times below, and it is indexed by position.
                    var totaldata = decoupeTimeSpan.Select(decoup => new
                    {
                        Decoup = decoup,
                        Log = DbLogging.CreateStat(decoup.Item1, decoup.Item2, progress, null)
                    })
                        .Select(a => new LogDataTime(a.Decoup.Item1, a.Decoup.Item2, _typeofspan, a.Log))
                        .ToList();


                    // The first period is left out of the totals. It still serves as the older
                    // side of the first comparison below. Programs and titles are ranked by their
                    // total over the span.
                    var report = totaldata
                        .Skip(1)
                        .SelectMany(x => x.Data)
                        .GroupBy(q => q.RootExecName, p => p)
                        .OrderByDescending(g => g.Sum(f => f.TotalFocusTime)).ToArray();
                    pdf.PrintTopTotal(report);

                    // Unlike the program ranking, this flattens every window entry of every
                    // program, groups them by title alone, and orders by summed seconds.
                    var top10byTime =
                        totaldata
                            .Skip(1)
                            .SelectMany(x => x.Data)
                            .SelectMany(d => d.WinChildEntry)
                            .GroupBy(p => p.Title)
                            .OrderByDescending(g => g.Sum(f => f.FocusedTimeInSecond));

                    pdf.PrintTopTitle(top10byTime);

                    // Pairs each period with the one after it, the later period being the newer
                    // side. With periods P0..P3 this yields (P1 vs P0), (P2 vs P1) and (P3 vs P2).
                    // With one or zero periods the list is empty.
                    List<List<InfoPlacement>> datacomparison =
                        totaldata
                            .Take(totaldata.Count - 1) //from Start to before end
                            .Select((v, i) => CompareTopData(totaldata[i + 1], v))
                            .ToList();



                    // Drops the first pair, so with P0..P3 only (P2 vs P1) and (P3 vs P2) are
                    // printed.
                    pdf.PrintDifference(datacomparison.Skip(1).ToList(), progress);

                    pdf.CollectAndLinkElement(progress);
                    // The file is closed before it is announced and opened.
                    pdf.ClosePdf();


                    MessageBox.Show("Report stored at " + PdfFilenameOutput);

                    try
                    {
                        // Opens the PDF with whatever program the shell links to the file type.
                        System.Diagnostics.Process.Start(PdfFilenameOutput);
                    }
                    catch
                    {
                        MessageBox.Show(string.Format("Cant launch the Pdf reader. Please open the report {0} manually", PdfFilenameOutput));
                    }
                };
            _background.RunWorkerCompleted += BackgroundRunWorkerCompleted;
        }

        /// <summary>
        /// Builds up to ten rows from the newer period's entries, in their stored order, so row i
        /// is rank i. It stops early if the period has fewer entries.
        /// </summary>
        private static List<InfoPlacement> CompareTopData(LogDataTime newlogDataTime, LogDataTime oldlogDataTime)
        {
            var topdata = new List<InfoPlacement>();

            for (var i = 0; i < Maxtake; i++)
            {
                if (i >= newlogDataTime.Count)
                    break;
                var info = new InfoPlacement();
                var entry = newlogDataTime.Data[i];
                info.StartDate = newlogDataTime.Start;
                info.OldDate = oldlogDataTime.Start;
                info.SpewData = entry;
                info.NewEntry = true;
                // The share of the newer period's total time; PrintInfo formats it as a percent.
                info.PercentUsage = entry.TotalFocusTime/newlogDataTime.TotalTime;
                info.RankPos = i;
                // A program the older period lacks stays marked as new.
                var oldEntry = oldlogDataTime.Find(entry);
                if (oldEntry != null)
                {
                    // Find returns the old entry and its old rank. A positive value means the
                    // entry moved up, for example old rank 5 and new rank 2 gives 3.
                    var placewon = (oldEntry.Item2 - i);
                    var oldpercent = (oldEntry.Item1.TotalFocusTime/oldlogDataTime.TotalTime);
                    info.NewEntry = false;
                    info.OldPercentUsage = oldpercent;
                    info.PlaceWon = placewon;
                    // Relative change of the (1 + share) values. For example, 0.30 now against
                    // 0.20 before gives 1.3/1.2 - 1, about +8.3%.
                    info.ProgressPrct = (1 + info.PercentUsage)/(1 + oldpercent) - 1;
                }

                topdata.Add(info);
            }
            return topdata;
        }

        /// <summary>
        /// Records the chosen range and marks the date half of the precondition for Button2Click.
        /// </summary>
        private void UpdateUi(DateDelimitor d)
        {
            _dateselected = true;
            _start = d.Start;
            _end = d.End;
            TxtStart.Text = d.Start.ToShortDateString();
            TxtEnd.Text = d.End.ToShortDateString();
        }

        /// <summary>
        /// Records the grouping span and marks the grouping half of the precondition for
        /// Button2Click.
        /// </summary>
        private void UpdateUi(DateGroupBy g)
        {
            _groupselected = true;
            _typeofspan = g.DecoupeBy;
            TxtGroupby.Text = g.Name;
        }


        /// <summary>
        /// Reads which range button is checked, not the sender. The sender's caption becomes the
        /// label. Day ranges pass a day count with false, month ranges a month count with true.
        /// Each branch also limits the grouping choices to spans shorter than the range.
        /// </summary>
        private void SelectionDataFor(object sender, RoutedEventArgs e)
        {
            DateDelimitor dateDelim = null;

            if (Button1Day.IsChecked == true)
            {
                // With one or three days, only daily grouping is left, and it is checked.
                DisableWeeklyAndMore();
                dateDelim = DateDelimitor.Create(1, ((RadioButton)sender).Content.ToString(), false);
            }
            else if (Button3Day.IsChecked == true)
            {
                DisableWeeklyAndMore();
                dateDelim = DateDelimitor.Create(3, ((RadioButton)sender).Content.ToString(), false);
            }
            else if (Button1Week.IsChecked == true)
            {
                // With one or two weeks, daily and weekly grouping stay open, and weekly is
                // checked.
                DisableMonthlyAndMore();
                dateDelim = DateDelimitor.Create(7, ((RadioButton)sender).Content.ToString(), false);
            }
            else if (Button2Week.IsChecked == true)
            {
                DisableMonthlyAndMore();
                dateDelim = DateDelimitor.Create(15, ((RadioButton)sender).Content.ToString(), false);
            }
            else if (Button1Month.IsChecked == true)
            {
                // With one to six months, yearly grouping is turned off, and monthly is checked.
                DisableYearlyAndMore();
                dateDelim = DateDelimitor.Create(1, ((RadioButton)sender).Content.ToString(), true);
            }
            else if (Button2Month.IsChecked == true)
            {
                DisableYearlyAndMore();
                dateDelim = DateDelimitor.Create(2, ((RadioButton)sender).Content.ToString(), true);
            }
            else if (Button3Month.IsChecked == true)
            {
                DisableYearlyAndMore();
                dateDelim = DateDelimitor.Create(3, ((RadioButton)sender).Content.ToString(), true);
            }
            else if (Button6Month.IsChecked == true)
            {
                DisableYearlyAndMore();
                dateDelim = DateDelimitor.Create(6, ((RadioButton)sender).Content.ToString(), true);
            }
            else if (Button1Year.IsChecked == true)
            {
                // With one or two years, every grouping is open, and monthly is checked.
                UndisableAll();
                dateDelim = DateDelimitor.Create(12, ((RadioButton)sender).Content.ToString(), true);
            }
            else if (Button2Year.IsChecked == true)
            {
                UndisableAll();
                dateDelim = DateDelimitor.Create(24, ((RadioButton)sender).Content.ToString(), true);
            }

            UpdateUi(dateDelim);
        }

        /// <summary>
        /// Enables all four grouping buttons and selects monthly.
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
        /// Same as UndisableAll except that yearly grouping is disabled.
        /// </summary>
        private void DisableYearlyAndMore()
        {
            ButtonGDaily.IsEnabled = true;
            ButtonGWeekly.IsEnabled = true;
            ButtonGMonthly.IsEnabled = true;
            ButtonGMonthly.IsChecked = true;
            ButtonGYearly.IsEnabled = false;
        }

        private void DisableMonthlyAndMore()
        {
            ButtonGDaily.IsEnabled = true;
            ButtonGWeekly.IsEnabled = true;
            ButtonGWeekly.IsChecked = true;
            ButtonGMonthly.IsEnabled = false;
            ButtonGYearly.IsEnabled = false;
        }

        private void DisableWeeklyAndMore()
        {
            ButtonGDaily.IsEnabled = true;
            ButtonGDaily.IsChecked = true;
            ButtonGWeekly.IsEnabled = false;
            ButtonGMonthly.IsEnabled = false;
            ButtonGYearly.IsEnabled = false;
        }


        /// <summary>
        /// Like SelectionDataFor, this tests the checked state of each button in order. The first
        /// checked one picks the DateHelper span.
        /// </summary>
        private void SelectionGroupBy(object sender, RoutedEventArgs e)
        {
            DateGroupBy datebygroup = null;
            if (ButtonGDaily.IsChecked == true)
            {
                datebygroup = DateGroupBy.Create(((RadioButton)sender).Content.ToString(), DateHelper.Daily);
            }
            else if (ButtonGWeekly.IsChecked == true)
            {
                datebygroup = DateGroupBy.Create(((RadioButton)sender).Content.ToString(), DateHelper.Weekly);
            }
            else if (ButtonGMonthly.IsChecked == true)
            {
                datebygroup = DateGroupBy.Create(((RadioButton)sender).Content.ToString(), DateHelper.Monthly);
            }
            else if (ButtonGYearly.IsChecked == true)
            {
                datebygroup = DateGroupBy.Create(((RadioButton)sender).Content.ToString(), DateHelper.Yearly);
            }
            UpdateUi(datebygroup);
        }

        private void Button1Click(object sender, RoutedEventArgs e)
        {
            // Only hides the window; it stays alive and keeps its selections.
            Visibility = Visibility.Collapsed;
        }

        private void Button2Click(object sender, RoutedEventArgs e)
        {
            // _start, _end and _typeofspan are set only by the selection handlers, so both
            // selections must have happened first. IsBusy keeps a second run from replacing the
            // shared static file name mid-report.
            if (_groupselected && _dateselected && !_background.IsBusy)
            {
                StartAtWork();
                _pdffilename = UserStuff.UniquePdfName();
                _background.RunWorkerAsync(new FlowDocument());
            }
        }

        /// <summary>
        /// Runs on the UI thread once DoWork ends, whether it returned early, finished or threw.
        /// </summary>
        private void BackgroundRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            StopAtWork();
            if (e.Error != null)
                MessageBox.Show("Cant create report: " + e.Error.Message, "Cant create report", MessageBoxButton.OK);
        }

        private void StopAtWork()
        {
            // Both StartAtWork and StopAtWork use the same storyboard resource, so Stop halts the
            // animation begun by Begin.
            var sb = (FindResource("AnimAtWork") as System.Windows.Media.Animation.Storyboard);
            sb.Stop();
            TxtAtWork.Visibility = System.Windows.Visibility.Hidden;
            ButtonGeneLog.Visibility = System.Windows.Visibility.Visible;
        }

        private void StartAtWork()
        {
            var sb = (FindResource("AnimAtWork") as System.Windows.Media.Animation.Storyboard);
            sb.Begin();
            TxtAtWork.Visibility = System.Windows.Visibility.Visible;
            // Hiding the generate button while the report is built blocks a second click.
            ButtonGeneLog.Visibility = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// Writes nothing when the period has no data. Otherwise it writes a date header followed
        /// by each program and its top windows.
        /// </summary>
        private void PrintLog(DateTime item1, DateTime item2, IEnumerable<TreeSpewData> log, FlowDocument doc)
        {
            if (log.Any())
            {
                PrintTimeHeader(doc, item1, item2);
                foreach (var spewdata in log)
                {
                    PrintHeader(doc, spewdata);
                    PrintChildWindow(doc, spewdata.WinChildEntry);
                }
            }
        }

        private void PrintTimeHeader(FlowDocument doc, DateTime item1, DateTime item2)
        {
            var paragraph = new Paragraph();
            var run = new Run("From " + item1.ToShortDateString() + " to " + item2.ToShortDateString())
                          {
                              FontSize = 14,
                              FontWeight = FontWeights.Bold,
                              Foreground = Brushes.RoyalBlue
                          };
            paragraph.Inlines.Add(run);
            doc.Blocks.Add(paragraph);
        }

        private void PrintChildWindow(FlowDocument doc, IEnumerable<FocusedWindowInfo> spewData)
        {
            var paragraph = new Paragraph();
            // Keeps windows focused longer than Minspewtoshow seconds, longest first, at most
            // Maxwindowstoshow of them. The paragraph is added even if no window qualifies.
            var p = spewData
                .Where(x => x.FocusedTimeInSecond > Minspewtoshow)
                .OrderByDescending(x => x.FocusedTimeInSecond)
                .Take(Maxwindowstoshow);

            foreach (var focusedWindowInfo in p)
            {
                var run = new Run("\t" +focusedWindowInfo.FocusedTimeSpan + "\t" + focusedWindowInfo.Title);
                paragraph.Inlines.Add(run);
                paragraph.Inlines.Add(new LineBreak());
            }
            doc.Blocks.Add(paragraph);
        }

        private void PrintHeader(FlowDocument doc,TreeSpewData treeSpewData)
        {
            var paragraph = new Paragraph();
            var run = new Run(treeSpewData.RootExecName);
            run.FontWeight = FontWeights.Bold;
            run.Foreground = Brushes.DeepPink;
            paragraph.Inlines.Add(run);
            // Total focus seconds are shown as a TimeSpan, for example 3725 becomes 01:02:05.
            run = new Run(TimeSpan.FromSeconds(treeSpewData.TotalFocusTime).ToString());
            run.FontWeight = FontWeights.DemiBold;
            paragraph.Inlines.Add(run);
            doc.Blocks.Add(paragraph);
        }

        /// <summary>
        /// Rank and usage come from CompareTopData, and the rank starts at 0. New entries get a
        /// marker; the rest get a second line with rank movement and relative change.
        /// </summary>
        private void PrintInfo(FlowDocument doc, InfoPlacement info)
        {
            var paragraph = new Paragraph();
            string text = string.Format("Rank:{0}  Name:{1}  Usage:{2:P1} ",
                info.RankPos, info.SpewData.RootExecName, info.PercentUsage);
            var run = new Run(text);

            paragraph.Inlines.Add(run);

            if (info.NewEntry)
            {
                paragraph.Inlines.Add(new Run(" !!! NEW ENTRY !!!!"));
            }
            else
            {
                paragraph.Inlines.Add(new LineBreak());

                text = string.Format("PlaceWon: {0}   Up/Down:{1:P1}",
                    info.PlaceWon, info.ProgressPrct);
                run = new Run(text);
                // Green only when the share grew; an equal or lower share is shown in orange-red.
                run.Foreground = info.OldPercentUsage < info.PercentUsage ? Brushes.DarkGreen : Brushes.OrangeRed;

                paragraph.Inlines.Add(run);
            }

            doc.Blocks.Add(paragraph);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The _disposed flag makes repeat calls do nothing. The worker is released only when
        /// called through Dispose().
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            if (disposing)
            {
                _background.Dispose();
            }

            _disposed = true;
        }
    }
}
