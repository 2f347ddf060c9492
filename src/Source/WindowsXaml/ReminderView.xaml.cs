/*
 * A draggable reminder window that binds to itself, shows a message through a change-notifying
 * Message property and can be asked to show repeatedly without re-showing itself.
 * TryToShow(string) stores the message, which raises PropertyChanged so bound controls refresh,
 * then calls the parameterless TryToShow, which makes the window visible under a monitor lock. The
 * button handler hides the window and detaches the three lists and the data context.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using System.Windows;
using System.Windows.Controls;

namespace MiniPomo.Source.WindowsXaml
{
    /// <summary>
    /// Interaction logic for ReminderView.xaml
    /// </summary>
    public partial class ReminderView : INotifyPropertyChanged
    {
        #region Member Variables

        /// <summary>
        /// Guards the visibility check-and-set in TryToShow so concurrent callers do not interleave
        /// it.
        /// </summary>
        private readonly object _locker;

        private string _message;

        #endregion

        #region Construction and Destruction

        public ReminderView()
        {
            _locker = new object();
            //Initialization
            InitializeComponent();
            //Let it be dragmovable
            this.MouseLeftButtonDown += (o, e) => DragMove();

            // Self as data context lets XAML bindings resolve Message and WorkRatio against this
            // instance.
            this.DataContext = this;
        }

        #endregion

        #region Accessors/Mutators

        public string Message
        {
            set
            {
                _message = value;
                // Raised after storing the value so listeners read the new message.
                OnPropertyChanged("Message");
            }
            get { return _message; }
        }

        public double WorkRatio { get; set; }

        #endregion

        #region Public Methods
        
        /// <summary>
        /// Try to show this dialog if its not already showing.
        /// </summary>
        /// <param name="messageToShow"></param>
        public void TryToShow(string messageToShow)
        {
            Message = messageToShow;
            TryToShow();
        }

        public void TryToShow()
        {
            bool locked = false;
            try
            {
                // Enter sets locked to true only once the lock is held, so the finally block exits
                // only a lock it actually took.
                System.Threading.Monitor.Enter(_locker, ref locked);
                if (Visibility != Visibility.Visible)
                    Visibility = Visibility.Visible;
            }
            finally
            {
                if (locked)
                {
                    System.Threading.Monitor.Exit(_locker);
                }
            }
        }

        #endregion

        #region Private Methods

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Visibility = Visibility.Collapsed;
            thelist.ItemsSource = null;
            listTopDaily.ItemsSource = null;
            ScoreList.ItemsSource = null;
            // After this, bindings on the window no longer resolve until a data context is set
            // again.
            this.DataContext = null;
        }

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate first means a handler removed after the null check cannot cause
            // a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
