/*
 * Code-behind for the MessageInfo XAML view; its constructor only loads the markup-defined content
 * through InitializeComponent.
 */
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using Point = System.Windows.Point;


namespace MiniPomo.Source.WindowsXaml
{
    /// <summary>
    /// Interaction logic for MessageInfo.xaml
    /// </summary>
    public partial class MessageInfo{
        public MessageInfo()
        {
            InitializeComponent();
        }
    }
}
