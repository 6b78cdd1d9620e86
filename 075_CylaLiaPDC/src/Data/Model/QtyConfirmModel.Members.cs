using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace CylaLia.PDC.Data.Model
{
    // The tile's quantity panel (TimeRegistryEntry.ExecQtyRegister/CanAdd/ProcessQtyRegistration/ProcessAddDocuments,
    // MainWindow.ShowCloseEmptyTaskWindow): the quantities, damaged quantities, reasons and remarks of setup and run,
    // the booking's resources count, the hand-over to another person or resource and the panel's show.
    public partial class QtyConfirmModel : INotifyPropertyChanged
    {
        /// <summary>
        /// A quantity-only panel: shows the quantities already booked on the task (the panel's recorded quantity) beside
        /// the new ones it registers.
        /// </summary>
        public QtyConfirmModel(TimeRegistryEntry entry, TimeRegisterData quantities) : this(entry)
        {
            RecordedQuantities = quantities;
        }

        public TimeRegisterData RecordedQuantities { get; }

        public double PlannedQty { get; set; }

        private bool _Visible;

        /// <summary>Shows the panel (MainWindow.xaml binds its visibility).</summary>
        public bool Visible
        {
            get { return _Visible; }
            set { _Visible = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Visible))); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public double TotalDamagedQty { get; set; }

        public double RunDamagedQty { get; set; }

        public double SetupDamagedQty { get; set; }

        public string RunRemarks { get; set; }

        public string SetupRemarks { get; set; }

        public double RunQuantity { get; set; }

        public double SetupQuantity { get; set; }

        public ObservableCollection<ReasonRepresentation> RunReasons { get; set; } = new ObservableCollection<ReasonRepresentation>();

        public ObservableCollection<ReasonRepresentation> SetupReasons { get; set; } = new ObservableCollection<ReasonRepresentation>();

        public bool PassToOtherResource { get; set; }

        public string SelectedResource { get; set; }

        public int PassToPersonID { get; set; }

        /// <summary>The number of resources the booked time is for (the booking line's U_NrOfResources); at least one.</summary>
        public int Int32NumberOfResources { get; set; } = 1;

        /// <summary>The task goes on with another employee (PassToPersonID) after the booking.</summary>
        public bool PassToOtherPerson { get; set; }

        /// <summary>The alternative resource chosen for the task (code, name, number), null when none is chosen.</summary>
        public Tuple<string, string, int> selectedResourceValue { get; set; }

        /// <summary>Raised when the panel is shown (OnShowPanel).</summary>
        public event EventHandler ShowPanel;

        public void OnShowPanel()
        {
            ShowPanel?.Invoke(this, EventArgs.Empty);
        }
    }
}
