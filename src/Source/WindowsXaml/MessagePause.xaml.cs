using System.Windows;
using System.Windows.Controls;

namespace MiniPomo.Source.WindowsXaml
{
    /// <summary>
    /// Interaction logic for MessagePause.xaml
    /// </summary>
    public partial class MessagePause
    {
        public MessagePause()
        {
            // Builds the controls declared in the XAML. They exist only after this call.
            InitializeComponent();
        }
    }
}
