using System.Windows;

namespace MiniPomo.Source.WindowsXaml
{
    /// <summary>
    /// Asked at the end of each work period: GetNextTask is true to go to the next selected task,
    /// false for another pomodoro on this one. The window is hidden, not closed, so it can be shown
    /// again.
    /// </summary>
    public partial class AskNextTaskWin : Window
    {
        public bool GetNextTask { get; set; }

        public AskNextTaskWin()
        {
            InitializeComponent();
            Closing += (sender, args) =>
            {
                args.Cancel = true;
                Hide();
            };
        }

        private void ButtonNextTask(object sender, RoutedEventArgs e)
        {
            GetNextTask = true;
            Hide();
        }

        private void ButtonContinueTask(object sender, RoutedEventArgs e)
        {
            GetNextTask = false;
            Hide();
        }
    }
}
