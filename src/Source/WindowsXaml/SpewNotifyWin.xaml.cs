/*
 * Shows the given message in a notification window that closes when its button is clicked.
 */
using System.Windows;

namespace MiniPomo.Source.WindowsXaml
{
    /// <summary>
    /// Interaction logic for SpewNotifyWin.xaml
    /// </summary>
    public partial class SpewNotifyWin
    {
        public SpewNotifyWin(string message)
        {
            InitializeComponent();
            textMessage.Text = message;
        }

        private void Button1Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
