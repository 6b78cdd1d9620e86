using CylaLia.PDC.Data.Model.PickAndPack.StateModel;
using System.Collections.ObjectModel;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;

namespace CylaLia.PDC.Data.Model.PickAndPack
{
    // Members the class's callers read and set.
    public abstract partial class BasePickPackManager
    {
        private bool _AddingDocumentValue;

        public bool AddingDocument
        {
            get { return _AddingDocumentValue; }
            set { _AddingDocumentValue = value; OnPropertyChanged("AddingDocument"); }
        }

        private ObservableCollection<MaterialData> _AvailbleItemsValue;

        public ObservableCollection<MaterialData> AvailbleItems
        {
            get { return _AvailbleItemsValue; }
            set { _AvailbleItemsValue = value; OnPropertyChanged("AvailbleItems"); }
        }

        // Read by the main window for whichever manager is open, so it is one value for all.
        public static bool IsKeepVisible { get; set; }

        private ObservableCollection<PickLine> _PickedItemsValue;

        public ObservableCollection<PickLine> PickedItems
        {
            get { return _PickedItemsValue; }
            set { _PickedItemsValue = value; OnPropertyChanged("PickedItems"); }
        }

        private MovmentType _TypeValue;

        public MovmentType Type
        {
            get { return _TypeValue; }
            set { _TypeValue = value; OnPropertyChanged("Type"); }
        }

        private string _LastDocumentAddMessageValue;

        public string LastDocumentAddMessage
        {
            get { return _LastDocumentAddMessageValue; }
            set { _LastDocumentAddMessageValue = value; OnPropertyChanged("LastDocumentAddMessage"); }
        }

        private UDFITems _LineUdfitemsValue;

        public UDFITems LineUdfitems
        {
            get { return _LineUdfitemsValue; }
            set { _LineUdfitemsValue = value; OnPropertyChanged("LineUdfitems"); }
        }

        private UDFITems _BSUdfItemsValue;

        public UDFITems BSUdfItems
        {
            get { return _BSUdfItemsValue; }
            set { _BSUdfItemsValue = value; OnPropertyChanged("BSUdfItems"); }
        }

        private string _DefaultWhsCodeValue;

        public string DefaultWhsCode
        {
            get { return _DefaultWhsCodeValue; }
            set { _DefaultWhsCodeValue = value; OnPropertyChanged("DefaultWhsCode"); }
        }

        private MaterialData _SelectedItemValue;

        public MaterialData SelectedItem
        {
            get { return _SelectedItemValue; }
            set { _SelectedItemValue = value; OnPropertyChanged("SelectedItem"); }
        }

        private MaterialData.BatchSerialData _SelectedBatchValue;

        public MaterialData.BatchSerialData SelectedBatch
        {
            get { return _SelectedBatchValue; }
            set { _SelectedBatchValue = value; OnPropertyChanged("SelectedBatch"); }
        }

        private TimeRegistryEntry _BaseTileValue;

        public TimeRegistryEntry BaseTile
        {
            get { return _BaseTileValue; }
            set { _BaseTileValue = value; OnPropertyChanged("BaseTile"); }
        }

        private DocumentStateManager _StateManagerValue;

        public DocumentStateManager StateManager
        {
            get { return _StateManagerValue; }
            set { _StateManagerValue = value; OnPropertyChanged("StateManager"); }
        }

        public int MorDocEntry { get; set; }

        public string Remarks { get; set; }

        private int _PickEntryValue;

        public int PickEntry
        {
            get { return _PickEntryValue; }
            set { _PickEntryValue = value; OnPropertyChanged("PickEntry"); }
        }
    }
}
