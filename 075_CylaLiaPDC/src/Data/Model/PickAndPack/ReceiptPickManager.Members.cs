namespace CylaLia.PDC.Data.Model.PickAndPack
{
    // Members the class's callers read and set.
    public partial class ReceiptPickManager
    {




        public bool ShowWarningPopup { get; set; }

        public string WarningMessage { get; set; }

        public string SelectedWarningItemCode { get; set; }

        public string SelectedWarningBatch { get; set; }
    }
}
