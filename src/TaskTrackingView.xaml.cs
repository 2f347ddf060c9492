using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace MiniPomo
{
    /// <summary>
    /// Interaction logic for TaskTrackingView.xaml
    /// </summary>
    public partial class TaskTrackingView : Window
    {
        private readonly DbLogging _db;
        private readonly BackgroundWorker _background;
        private readonly SimpleBindToDates _toDates;

        public TaskTrackingView(DbLogging Db)
        {
            InitializeComponent();
            _background = new BackgroundWorker();
            _toDates = new SimpleBindToDates();
            _db = Db;

            _background.WorkerSupportsCancellation = true;

            // Runs off the UI thread, so the document is built here and handed over as XAML text;
            // the completed handler rebuilds it on the UI thread.
            _background.DoWork += (o, arg) =>
                                      {
                                          var doc = new FlowDocument();

                                          //Gettings Records in form of dayly eventlist
                                          var daysToProcess = _db.GetTaskLogEvent(_toDates.StartDate, _toDates.EndDate);
                                          PrintTaskReport(doc, daysToProcess);
                                          arg.Result = System.Windows.Markup.XamlWriter.Save(doc);
                                      };

            // Nothing ever requests cancellation, so this branch is not reached from this class.
            _background.RunWorkerCompleted += (o, arg) =>
                                                  {
                                                      if (arg.Cancelled)
                                                      {
                                                          return;
                                                      }
                                                      // An exception in DoWork leaves Result unreadable,
                                                      // so a failed query is reported instead.
                                                      if (arg.Error != null)
                                                      {
                                                          MessageBox.Show("Cant build the task report: " + arg.Error.Message);
                                                          return;
                                                      }
                                                      textBox1.Document =
                                                          (FlowDocument)System.Windows.Markup.XamlReader.Parse((string)arg.Result);
                                                  };

            // The date pickers bind StartDate and EndDate to this object, which the worker reads.
            DataContext = _toDates;

            //Event Setup To Drag without the borders
            MouseLeftButtonDown += (o, e) => DragMove();
        }


        /// <summary>
        /// Displaying FlowDocument Header
        /// </summary>
        /// <param name="doc"></param>
        private void PrintHeader(FlowDocument doc)
        {
            var header = new Paragraph();
            var hr = new Run("[ From the " + _toDates.StartDate.ToShortDateString() + " to the " + _toDates.EndDate.ToShortDateString());
            hr.Background = Brushes.Red;
            hr.FontSize = 14.0;
            header.Inlines.Add(hr);
            doc.Blocks.Add(header);
        }

        /// <summary>
        /// Displaying a daily dates of the tracked tasks
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="daystoProcess"></param>
        private void PrintTaskReport(FlowDocument doc, System.Collections.Generic.IEnumerable<System.Collections.Generic.IEnumerable<TaskLogEvent>> daystoProcess)
        {
            // Days are printed in the order the database returns them; each day is expected to
            // hold at least one event.
            PrintHeader(doc);
            foreach (var currentDay in daystoProcess)
            {
                //Printing Date
                PrintDailyHeader(doc, currentDay);


                //Contains all String Element
                var par = new Paragraph();


                //Printing the dayly tasks
                foreach (var taskLogEvent in currentDay)
                {
                    Run newday = PrintTheTask(taskLogEvent);

                    // Events with no printable text, such as task starts, are skipped so they add
                    // no blank line.
                    if (newday == null)
                    {
                        continue;
                    }

                    par.Inlines.Add(newday);
                    par.Inlines.Add(new LineBreak());
                }
                // A day with only skipped events still shows its header but gets no empty
                // paragraph.
                if (par.Inlines.Count > 0)
                {
                    doc.Blocks.Add(par);
                }
            }
        }

        /// <summary>
        /// Displaying a subheader for current dayly of tasks tracking
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="currentDay"></param>
        private void PrintDailyHeader(FlowDocument doc, System.Collections.Generic.IEnumerable<TaskLogEvent> currentDay)
        {
            var newpar = new Paragraph();
            // First() throws on an empty day; date and forecast length come from the day's first
            // event.
            var mainday = new Run("Session of the " + currentDay.First().Date + " Forcasted pomodoros:" + currentDay.First().PomoLen);
            mainday.FontWeight = FontWeights.Bold;
            newpar.Inlines.Add(mainday);
            doc.Blocks.Add(newpar);
        }

        /// <summary>
        /// Printing a Log Event to be used in the DailyReport
        /// </summary>
        /// <param name="taskLogEvent"></param>
        /// <returns></returns>
        private Run PrintTheTask(TaskLogEvent taskLogEvent)
        {
            var newrun = new Run();
            switch (taskLogEvent.EventType)
            {
                // Task starts fall through to null and are not listed.
                case TaskLogEvent.TaskStarted:
                    break;
                case TaskLogEvent.SpewAlarm:
                    {
                        newrun.Text = FormatTimeStamp(taskLogEvent) + " Anti-Spewing alarm with " + taskLogEvent.ExeName;
                        return newrun;
                    }
                case TaskLogEvent.PomodoroBlockDone:
                    {
                        string xret = "";
                        if (taskLogEvent.OverRun)
                        {
                            xret = " [ATTENTION TASK TIMEOUT] ";
                        }
                        newrun.Text = FormatTimeStamp(taskLogEvent) + xret + " Pomodoro " + taskLogEvent.TaskName + " [" + taskLogEvent.PomoDone + "p  of " +
                                      taskLogEvent.PomoLen + "p]";
                        return newrun;
                    }
                default:
                    break;
            }
            //An empty text squeeze it as a one liner 
            return null;
        }

        /// <summary>
        /// Converting from date to time a timestamp
        /// </summary>
        /// <param name="taskLogEvent"></param>
        /// <returns></returns>
        private string FormatTimeStamp(TaskLogEvent taskLogEvent)
        {
            return taskLogEvent.Date.ToShortTimeString();
        }

        /// <summary>
        /// Closing Buttton
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonCloseClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Launch Document Gathering for a specific period 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button2Click(object sender, RoutedEventArgs e)
        {
            // Clicking again while a report is running is ignored rather than queuing a second
            // run.
            if (_background.IsBusy)
            {
                return;
            }
            _background.RunWorkerAsync();
        }
    }
}
