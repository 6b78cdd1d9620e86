/*
 * Holds one report parameter: its name and type, a free-typed CustomValue, and a list of
 * ComboValues with the chosen ComboValue.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace CylaLia.PDC.Data.Model
{
    public class ReportParameter : INotifyPropertyChanged
    {
        private string _paramName;
        private string _paramType;
        private string _customValue;
        private ObservableCollection<string> _comboValues;
        private string _comboValue;
        /// <summary>
        /// Setters only store the value, so PropertyChanged fires only when a caller invokes
        /// OnPropertyChanged with the property's name.
        /// </summary>
        public string ParamName
        {
            get { return _paramName; }
            set { _paramName = value; }
        }
       
        public string ParamType
        {
            get { return _paramType; }
            set { _paramType = value; }
        }

        public string CustomValue
        {
            get { return _customValue; }
            set { _customValue = value; }
        }

        /// <summary>
        /// Stays null until a list is assigned.
        /// </summary>
        public ObservableCollection<string> ComboValues
        {
            get { return _comboValues; }
            set { _comboValues = value; }
        }

        public string ComboValue
        {
            get { return _comboValue; }
            set { _comboValue = value;}
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string name)
        {
            // The handler is copied to a local first, so a subscriber removed between the null
            // check and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {

                handler(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }

    }
}
