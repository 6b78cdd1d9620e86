/*
 * Wraps one selectable filter value with a checked flag and raises PropertyChanged each time Value
 * or Checked is set, even to the same value; setting Description raises nothing.
 */
using System.ComponentModel;

namespace CylaLia.PDC.Data.Model.Filters
{
    public class FilterValue : INotifyPropertyChanged
    {
        private object _Value;
        private bool _Checked;
        public string Description { get; set; }

        public object Value
        {
            get { return _Value; }
            set
            {
                _Value = value;
                OnPropertyChanged("Value");
            }
        }
        public bool Checked
        {
            get { return _Checked; }
            set
            {
                _Checked = value;
                OnPropertyChanged("Checked");
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string name)
        {
            // Copying the delegate first means a handler removed on another thread after the null
            // check cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
