/*
 * Holds an item with a read-only uid given at construction and a numeric ID drawn from a static
 * counter. It raises PropertyChanged when the ID changes, so bound views refresh.
 */
using System.ComponentModel;

namespace CylaLia.ServiceManager.PremiumSettings
{
    public class Data : INotifyPropertyChanged
    {
        /// <summary>
        /// Shared by all instances; each new Data takes the next value, so the first gets 1 and the
        /// second gets 2.
        /// </summary>
        private static int _sid = 0;

        /// <summary>
        /// The field initializer runs before the constructor body, so ID is set even though the
        /// constructor only stores the uid.
        /// </summary>
        private int _id = ++_sid;

        private string _uid;

        public int ID
        {
            get { return _id; }
            set
            {
                // Assigning an equal value raises no notification.
                if (_id != value)
                {
                    _id = value;
                    NotifyPropertyChanged("ID");
                }
            }
        }

        public string Uid
        {
            get { return _uid; }
        }

        private string _text;

        public Data(string uid)
        {
            _uid = uid;
        }

        private void NotifyPropertyChanged(string propertyName)
        {
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
