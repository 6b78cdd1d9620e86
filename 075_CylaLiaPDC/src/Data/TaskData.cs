/*
 * A bindable row for a production task: each setter stores its value and raises PropertyChanged
 * with the property's name, even when the new value equals the old one.
 */
using System.ComponentModel;

namespace CylaLia.PDC.Data
{
    public class TaskData : INotifyPropertyChanged
    {
        private string _taskCode;
        private int _MorDocNum;
        private string _OprDescription;
        private string _RscDescription;
        private double _setupQuantity;
        private bool _isSetupVisible;
        private double _runQuantity;
        private bool _isRunVisible;
        private bool _isChecked;

        /// <summary>
        /// The names passed to OnPropertyChanged are plain strings, so renaming a property also
        /// means changing its string or bindings stop updating.
        /// </summary>
        public string TaskCode { get => _taskCode; set { _taskCode = value; OnPropertyChanged("TaskCode"); } }
        public int MorDocNum { get => _MorDocNum; set { _MorDocNum = value; OnPropertyChanged("MorDocNum"); } }
        public string OprDescription { get => _OprDescription; set { _OprDescription = value; OnPropertyChanged("OprDescription"); } }
        public string RscDescription { get => _RscDescription; set { _RscDescription = value; OnPropertyChanged("RscDescription"); } }
        public double SetupQuantity { get => _setupQuantity; set { _setupQuantity = value; OnPropertyChanged("SetupQuantity"); } }
        /// <summary>
        /// IsSetupVisible and IsRunVisible are stored independently of SetupQuantity and
        /// RunQuantity; setting a quantity does not change them.
        /// </summary>
        public bool IsSetupVisible { get => _isSetupVisible; set { _isSetupVisible = value; OnPropertyChanged("IsSetupVisible"); } }
        public double RunQuantity { get => _runQuantity; set { _runQuantity = value; OnPropertyChanged("RunQuantity"); } }
        public bool IsRunVisible { get => _isRunVisible; set { _isRunVisible = value; OnPropertyChanged("IsRunVisible"); } }
        public bool IsChecked { get => _isChecked; set { _isChecked = value; OnPropertyChanged("IsChecked"); } }

        #region Implementation of INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Copying the event to a local first means a handler removed on another thread between the
        /// null check and the call cannot cause a null invocation.
        /// </summary>
        public void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
