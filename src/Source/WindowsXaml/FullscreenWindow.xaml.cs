/*
 * Shows a TripleMessage through data binding; its button hides rather than closes the window, so
 * SetTripleMessage can reuse it.
 */
using System.Windows;
using System.Windows.Controls;

namespace MiniPomo.Source.WindowsXaml
{

  /// <summary>
  /// Interaction logic for FullscreenWindow.xaml
  /// </summary>
  public partial class FullscreenWindow : Window
  {
    public FullscreenWindow(TripleMessage msg)
    {
      InitializeComponent();
      this.DataContext = msg;
    }

    public void SetTripleMessage(TripleMessage msg)
    {
      DataContext = msg;
    }

    private void ButtonClick(object sender, RoutedEventArgs e)
    {
        this.Visibility = Visibility.Hidden;
    }

  }

}
