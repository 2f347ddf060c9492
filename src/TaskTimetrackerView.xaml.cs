using System.Collections.Generic;
using System.Windows.Controls;

namespace MiniPomo
{
    /// <summary>
    /// Interaction logic for TaskTimetrackerView.xaml
    /// </summary>
    public partial class TimetrackerView 
    {
        public TimetrackerView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Replaces the list source each time; called on the UI thread.
        /// </summary>
        public void UpdateData( IEnumerable<ProcessTimeLog> cpList)
        {
            listBoxSpew.ItemsSource = cpList;
        }

        
    }
}
