using System;

namespace CylaLia.PDC.Data.Model
{
    // Written by helper pdc-a for the tile's quantity panel (TimeRegistryEntry.ExecQtyRegister/CanAdd/ProcessAddDocuments,
    // MainWindow.ShowCloseEmptyTaskWindow): the booking's resources count, the hand-over to another person, the
    // alternative resource the close dialog picks, the quantities a quantity-only panel starts from and the panel's show.
    public partial class QtyConfirmModel
    {
        /// <summary>A quantity-only panel: starts from the quantities already booked on the task.</summary>
        public QtyConfirmModel(TimeRegistryEntry entry, TimeRegisterData quantities) : this(entry)
        {
            if (quantities != null)
            {
                RunQuantity = quantities.RunQuantity;
                SetupQuantity = quantities.SetupQuantity;
            }
        }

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
