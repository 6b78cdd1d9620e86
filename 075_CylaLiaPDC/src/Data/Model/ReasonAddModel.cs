/*
 * Backs a form where the user picks a Reason from AllReasons, types Remarks and runs the Add
 * command to append a ReasonRepresentation to Reasons; every property setter raises
 * PropertyChanged with the property's name.
 */
using CylaLia.PDC.Data.Base;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace CylaLia.PDC.Data.Model
{
    class ReasonAddModel : INotifyPropertyChanged
    {

        private Reason _SelectedReason;
        private string _Remarks;

        /// <summary>
        /// Replacing the whole list notifies bindings, but adding items to it does not, because
        /// List has no change events.
        /// </summary>
        private List<Reason> _AllReasons= new List<Reason>();
        public List<Reason> AllReasons
        {
            get { return _AllReasons; }
            set { _AllReasons = value; OnPropertyChanged("AllReasons"); }
        }

        /// <summary>
        /// ObservableCollection raises its own change events, so each added entry appears without
        /// calling OnPropertyChanged.
        /// </summary>
        private ObservableCollection<ReasonRepresentation> _Reasons=new ObservableCollection<ReasonRepresentation>();

        public ObservableCollection<ReasonRepresentation> Reasons
        {
            get { return _Reasons; }
            set { _Reasons = value; OnPropertyChanged("Reasons"); }
        }

        public Reason SelectedReason
        {
            get { return _SelectedReason; }
            set { _SelectedReason = value;OnPropertyChanged("SelectedReason"); }
        }

        public string Remarks
        {
            get { return _Remarks; }
            set { _Remarks = value; OnPropertyChanged("Remarks"); }
        }

        public BaseCommand Add
        {
            get; set;
        }

        public ReasonAddModel()
        {
            Add = new BaseCommand(CanAdd, ExecAdd);
        }

        /// <summary>
        /// Add is allowed only while a reason is selected, which keeps ExecAdd from reading Code on
        /// null.
        /// </summary>
        private  bool CanAdd(object param)
        {
            return !(SelectedReason==null);
        }

        private  void ExecAdd(object param)
        {

            // Code, Name and Remarks are copied at the moment of adding, so later edits do not
            // alter earlier entries; Remarks is kept, and adding the same reason twice gives two
            // entries.
            Reasons.Add(new ReasonRepresentation() { ReasonCode = SelectedReason.Code, ReasonName = SelectedReason.Name, Remarks = this.Remarks });
        }



        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
    }
}
