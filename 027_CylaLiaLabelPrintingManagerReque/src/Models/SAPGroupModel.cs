/*
 * Holds a name and a description, keeps a combined display string in step with them, and raises
 * property-change notifications on each update so bound views refresh.
 */
using System.ComponentModel;

namespace CylaLia.LabelPrinting.Manager.Requests.Models
{
    public class SAPGroupModel : INotifyPropertyChanged
    {
        private string name;
        private string description;
        private string combo;

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                // A null assignment is ignored, so the previous name and Combo stay unchanged.
                if (value != null)
                {
                    name = value;
                    // Combo is rebuilt before Name is announced; with description still null, "A1"
                    // yields "A1 " because null concatenates as empty.
                    Combo = name + " " + description;
                    NotifyPropertyChanged("Name");
                }
            }
        }

        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                if (value != null)
                {
                    description = value;
                    Combo = name + " " + description;
                    NotifyPropertyChanged("Description");
                }
            }
        }

        public string Combo
        {
            get
            {
                return combo;
            }
            set
            {
                // A value set here directly is replaced the next time Name or Description changes.
                combo = value;
                NotifyPropertyChanged("Combo");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
