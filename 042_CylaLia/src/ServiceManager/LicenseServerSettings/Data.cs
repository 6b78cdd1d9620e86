/*
 * Data items with a sequential ID taken from a static counter and a Uid fixed at construction. A
 * change to ID raises PropertyChanged so bindings can refresh.
 */
using CylaLia.ServiceManager.Localization;

namespace CylaLia.ServiceManager.LicenseServerSettings
{
    public class Data : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// This counter is shared by every instance and only grows: the first Data gets ID 1, the
        /// second 2, and so on.
        /// </summary>
        static int _sid = 0;
        /// <summary>
        /// This initializer runs before the constructor body.
        /// </summary>
        int _id = ++_sid;

        public int ID
        {
            get
            {
                return _id;
            }
            set
            {
                // Assigning the current value raises no notification.
                if (_id != value)
                {
                    _id = value;
                    this.NotifyPropertyChanged("ID");
                }
            }
        }

        string _uid;

        public string Uid
        {
            get
            {
                return _uid;
            }
        }

        public Data(string uid)
        {
            _uid = uid;
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        void NotifyPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null and nothing is raised.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
