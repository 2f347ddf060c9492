/*
 * Shows a task report for a date range in a draggable window. The Show button starts a
 * BackgroundWorker that reads events from DbLogging for the dates held in SimpleBindToDates. The
 * worker builds a FlowDocument with a range header, one header per day and one line per printable
 * event, then serializes it to a XAML string. The completion handler, on the UI thread, parses
 * that string back into a document for ReportBox, or shows the error message if the work threw.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;
using MiniPomo.Source.Database;

namespace MiniPomo.Source.WindowsXaml
{
    public partial class TaskTrackingView : Window
    {
        private readonly DbLogging _db;
        private readonly BackgroundWorker _background;
        /// <summary>
        /// Serves as the window's DataContext. Its StartDate and EndDate are read when a report
        /// runs, not when the worker is created.
        /// </summary>
        private readonly SimpleBindToDates _toDates;

        public TaskTrackingView(DbLogging db)
        {
            InitializeComponent();

            _db = db;
            _background = new BackgroundWorker();
            _background.WorkerSupportsCancellation = true;

            // Runs on a worker thread. The document is built there and returned as a string
            // because a WPF FlowDocument belongs to the thread that created it, so the UI thread
            // rebuilds its own copy from the XAML.
            _background.DoWork += (o, arg) =>
                                      {
                                          var doc = new FlowDocument();
                                          var events = _db.GetTaskLogEvent(_toDates.StartDate, _toDates.EndDate);
                                          PrintTaskReport(doc, events);
                                          arg.Result = XamlWriter.Save(doc);
                                      };

            _background.RunWorkerCompleted += (o, arg) =>
                                                  {
                                                      if (arg.Cancelled)
                                                          return;
                                                      // A failed query or report leaves no result to read.
                                                      if (arg.Error != null)
                                                      {
                                                          MessageBox.Show("Cant build the task report: " + arg.Error.Message);
                                                          return;
                                                      }

                                                      ReportBox.Document = (FlowDocument) XamlReader.Parse((string) arg.Result);
                                                  };
            _toDates = new SimpleBindToDates();
            DataContext = _toDates;

            // Pressing the left mouse button on the window, where no child handles it, drags the
            // window.
            MouseLeftButtonDown += (o, e) => { DragMove(); };
        }

        /// <summary>
        /// Takes events grouped by day. Every day gets a header, but its paragraph of event lines
        /// is added only when at least one event printed, so a day with only skipped event types
        /// shows just its header.
        /// </summary>
        private void PrintTaskReport(FlowDocument doc, System.Collections.Generic.IEnumerable<System.Collections.Generic.IEnumerable<TaskLogEvent>> daysToProcess)
        {
            PrintHeader(doc);
            foreach (var currentDay in daysToProcess)
            {
                PrintDailyHeader(doc, currentDay);

                var block = new Paragraph();
                foreach (var taskLogEvent in currentDay)
                {
                    var line = PrintTheTask(taskLogEvent);
                    if (line != null)
                    {
                        block.Inlines.Add(line);
                        block.Inlines.Add(new LineBreak());
                    }
                }

                if (block.Inlines.Count > 0)
                    doc.Blocks.Add(block);
            }
        }

        private void PrintHeader(FlowDocument doc)
        {
            var block = new Paragraph();
            var reportRun = new Run("[ From the " +
                                    _toDates.StartDate.ToShortDateString() + " to the "
                                    + _toDates.EndDate.ToShortDateString());

            reportRun.Background = Brushes.Red;
            reportRun.FontSize = 14;
            block.Inlines.Add(reportRun);
            doc.Blocks.Add(block);
        }

        /// <summary>
        /// Returns null for events that should not appear: accept events and any code other than
        /// cancel or add. For example, an add event at 10:30 for task Write with 2 of 4 pomodoros
        /// and no overrun yields "10:30 Pomodoro Write [2p  of 4p]", with the time format following
        /// the current culture.
        /// </summary>
        private Run PrintTheTask(TaskLogEvent taskLogEvent)
        {
            var line = new Run();
            switch (taskLogEvent.EventType)
            {
                case LogsEntry.EvtAccept:
                    return null;
                case LogsEntry.EvtCancel:
                    line.Text = FormatTimeStamp(taskLogEvent) + " Anti-Spewing alarm with " + taskLogEvent.ExeName;
                    break;
                case LogsEntry.EvtAdd:
                    string overrun = "";
                    if (taskLogEvent.OverRun)
                        overrun = " [ATTENTION TASK TIMEOUT] ";
                    line.Text = FormatTimeStamp(taskLogEvent) +
                               overrun +
                               " Pomodoro " +
                               taskLogEvent.TaskName + " [" +
                               taskLogEvent.PomoDone + "p  of " +
                               taskLogEvent.PomoLen + "p]";


                    break;
                default:
                    return null;
            }
            return line;
        }

        private string FormatTimeStamp(TaskLogEvent taskLogEvent)
        {
            return taskLogEvent.Date.ToShortTimeString();
        }

        /// <summary>
        /// Reads the date and forecast from the first event of the day, so each day passed in needs
        /// at least one event.
        /// </summary>
        private void PrintDailyHeader(FlowDocument doc, System.Collections.Generic.IEnumerable<TaskLogEvent> currentDay)
        {
            //Create the blocks that will be moved across the main FlowDocument
            var block = new Paragraph();
            var reportRun = new Run("Session of the " +
                                    currentDay.First().Date +
                                    " Forcasted pomodoros:" +
                                    currentDay.First().PomoLen);

            reportRun.FontWeight = FontWeights.Bold;
            block.Inlines.Add(reportRun);
            doc.Blocks.Add(block);
        }

        private void ButtonCloseClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void ButtonShowClick(object sender, RoutedEventArgs e)
        {
            // Clicks while a report is still being built are ignored, since RunWorkerAsync throws
            // on a busy worker.
            if (!_background.IsBusy)
                _background.RunWorkerAsync();
        }
    }
}
