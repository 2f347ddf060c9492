/*
 * Holds three strings and raises PropertyChanged whenever any of them is set, so bound views can
 * refresh each line.
 */
using System.ComponentModel;

namespace MiniPomo
{
    public class TripleMessage : INotifyPropertyChanged
    {
        private string _message1;
        public string Message1
        {
            get { return _message1; }
            set
            {
                _message1 = value;
                // The name sent is the resource string's value, so it has to equal the property
                // name for a binding on Message1 to update; setting an equal value still raises
                // the event.
                OnPropertyChanged(Properties.Resources.resTripleMessage_cs0_Message1_);
            }
        }

        private string _message2;
        public string Message2
        {
            get { return _message2; }
            set
            {
                _message2 = value;
                OnPropertyChanged(Properties.Resources.resTripleMessage_cs1_Message2_);
            }
        }

        private string _message3;
        public string Message3
        {
            get { return _message3; }
            set
            {
                _message3 = value;
                OnPropertyChanged(Properties.Resources.resTripleMessage_cs2_Message3_);
            }
        }

        public TripleMessage(string s1, string s2, string s3)
        {
            // Assigning through the setters raises events here, but no handler can be attached
            // yet, so they reach nobody.
            Message1 = s1; Message2 = s2; Message3 = s3;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
