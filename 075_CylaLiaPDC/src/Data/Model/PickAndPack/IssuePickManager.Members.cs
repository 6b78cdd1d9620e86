namespace CylaLia.PDC.Data.Model.PickAndPack
{
    // Members the class's callers read and set.
    public partial class IssuePickManager
    {



        public string OprCode { get; set; }




        // The tile the manager was opened from (null when the weighing wizard opened it).
        public TimeRegistryEntry parent => BaseTile;

        private string _selectedBinLocation;

        // The bin the quick issue dialog preselects (the scanned localization or the selected batch's bin).
        public string selectedBinLocation
        {
            get { return _selectedBinLocation; }
            set { _selectedBinLocation = value; OnPropertyChanged("selectedBinLocation"); }
        }

        private bool _VisibleAffirmativeButton;

        public bool VisibleAffirmativeButton
        {
            get { return _VisibleAffirmativeButton; }
            set { _VisibleAffirmativeButton = value; OnPropertyChanged("VisibleAffirmativeButton"); }
        }

        private double _Quantity;

        // The quantity the quick issue dialog confirms for the selected item.
        public double Quantity
        {
            get { return _Quantity; }
            set { _Quantity = value; OnPropertyChanged("Quantity"); }
        }
    }
}
