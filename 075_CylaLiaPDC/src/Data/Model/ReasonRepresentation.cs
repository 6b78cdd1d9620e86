/*
 * Binding model for one reason entry: it keeps lists of all, scrap and rework reasons, the reason
 * picked from them, and the entered name, code, remarks and quantity. The list, selection and
 * entry properties raise PropertyChanged through OnPropertyChanged, so bound views refresh when
 * they change. The ReasonSelected command casts its argument to Reason and stores it as
 * SelectedReason. ReasonFilter matches reasons by case-insensitive name text for a search box.
 * Type picks which translated heading TranslatedReasonType returns.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.PDC.Data.Base;
using CylaLia.PDC.UI.Resources.Translations;
using System.ComponentModel;
using CylaLia.PDC.UI.Controls.SerchBox;


namespace CylaLia.PDC.Data.Model
{
    public class ReasonRepresentation : INotifyPropertyChanged 
    {
        private List<Reason> _AllReasons;
        private List<Reason> _scrapReasons;
        private List<Reason> _reworkReasons;
        private Reason _selectedReason;
        private string _ReasonName = string.Empty;
        private double _Quantity;
        /// <summary>
        /// Public field, not a property, so changing it raises no PropertyChanged.
        /// </summary>
        public bool CanDelete = true;
        private string _Remarks = string.Empty;
        private string _ReasonCode = string.Empty;

        public ReasonRepresentation()
        {
            ReasonSelected = new BaseCommand(ExecReasonSelected);
            // ReasonFilter starts null, so += just assigns ChangeSearchReasonFilter as the filter.
            ReasonFilter += ChangeSearchReasonFilter;
        }

        private void ExecReasonSelected(object obj)
        {
            // The cast throws InvalidCastException if the parameter is not a Reason; a null
            // parameter clears the selection.
            var reason = (Reason) obj;
            SelectedReason = reason;
        }


        public BaseCommand ReasonSelected { get; set; }

        public string Type { get; set; }
        public bool Added { get; set; }

        public string TranslatedReasonType
        {
            get
            {
                // Matches are exact and case-sensitive: "Scrap", "Down" and "Rework" map to
                // translated labels, and anything else, including null, gives an empty string.
                switch (Type)
                {
                    case "Scrap":
                        return Translations.ScrapReason;
                    case "Down":
                        return Translations.DownReason;
                    case "Rework":
                        return Translations.ReworkReason;
                    default:
                        return string.Empty;
                }
            }
        }

        public List<Reason> AllReasons
        {
            get { return _AllReasons; }
            set
            {
                _AllReasons = value;
                OnPropertyChanged("AllReasons");
            }
        }

        public List<Reason> ScrapReasons
        {
            get { return _scrapReasons; }
            set
            {
                _scrapReasons = value;
                OnPropertyChanged("ScrapReasons");
            }
        }

        public List<Reason> ReworkReasons
        {
            get { return _reworkReasons; }
            set
            {
                _reworkReasons = value;
                OnPropertyChanged("ReworkReasons");
            }
        }

        public searchFilterDelegate ReasonFilter { get; set; }

        private bool ChangeSearchReasonFilter(string reasonPhrase, object obj)
        {
            // A null or empty phrase lets every reason through.
            if (string.IsNullOrEmpty(reasonPhrase)) return true;
            var reason = (Reason) obj;
            // Both sides are lower-cased before Contains, so phrase "bol" matches name "Bolt
            // Missing"; a reason whose Name is null throws here.
            return reason.Name.ToLower().Contains(reasonPhrase.ToLower());
        }

        public Reason SelectedReason
        {
            get { return _selectedReason; }
            set { _selectedReason = value; OnPropertyChanged("SelectedReason"); }
        }

        public string ReasonName
        {
            get { return _ReasonName; }
            set
            {
                _ReasonName = value;
                OnPropertyChanged("ReasonName");
            }
        }

        public string Remarks
        {
            get { return _Remarks; }
            set
            {
                _Remarks = value;
                OnPropertyChanged("Remarks");
            }
        }

        public string ReasonCode
        {
            get { return _ReasonCode; }
            set
            {
                _ReasonCode = value;
                OnPropertyChanged("ReasonCode");
            }
        }

        public double Quantity
        {
            get { return _Quantity; }
            set
            {
                _Quantity = value;
                OnPropertyChanged("Quantity");
            }
        }


        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string name)
        {
            // Copies the handler first so a subscriber leaving between the null check and the call
            // cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(name));
        }
    }
}
