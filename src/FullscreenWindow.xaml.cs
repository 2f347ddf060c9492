namespace MiniPomo
{
    using System.Windows;

    /// <summary>
    /// Shows the UpNext and whatever message contained in a triplemessage. 
    /// Useful for notifying you when you're off fullscreen.
    /// </summary>
    public partial class FullscreenWindow
    {
        public FullscreenWindow(TripleMessage msg)
        {
            InitializeComponent();
            // The text blocks are meant to bind to the TripleMessage set here as DataContext.
            DataContext = msg;
        }

        public void SetTripleMessage(TripleMessage msg)
        {
            // Replacing DataContext refreshes the bindings, so one window can be reused for each
            // new message.
            DataContext = msg;
        }

        private void ButtonClick(object sender, RoutedEventArgs e)
        {
            // Hiding rather than closing lets SetTripleMessage and showing again reuse the same
            // window.
            Visibility = Visibility.Hidden;
        }
    }
}
