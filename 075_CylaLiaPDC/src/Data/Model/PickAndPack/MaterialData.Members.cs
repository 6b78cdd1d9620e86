namespace CylaLia.PDC.Data.Model.PickAndPack
{
    // Members the class's callers read and set.
    public partial class MaterialData
    {
        private int _WhsStateValue;

        // The warehouse state ComputeWhsState sets: 0, 2 or 3.
        public int WhsState
        {
            get { return _WhsStateValue; }
            set { _WhsStateValue = value; OnPropertyChanged("WhsState"); }
        }

        // The UDFs of the batch/serial rows (CT_PF_OABT) the material's rows are built with.
        public CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom.UDFITems BSUdfItems { get; set; }

        private int _BinLocationValue;

        public int BinLocation
        {
            get { return _BinLocationValue; }
            set { _BinLocationValue = value; OnPropertyChanged("BinLocation"); }
        }

        private string _ItemCodeValue;

        public string ItemCode
        {
            get { return _ItemCodeValue; }
            set { _ItemCodeValue = value; OnPropertyChanged("ItemCode"); }
        }

        private double _LeftQuantityValue;

        public double LeftQuantity
        {
            get { return _LeftQuantityValue; }
            set { _LeftQuantityValue = value; OnPropertyChanged("LeftQuantity"); }
        }

        private bool _LockedValue;

        public bool Locked
        {
            get { return _LockedValue; }
            set { _LockedValue = value; OnPropertyChanged("Locked"); }
        }

        private string _RevisionCodeValue;

        public string RevisionCode
        {
            get { return _RevisionCodeValue; }
            set { _RevisionCodeValue = value; OnPropertyChanged("RevisionCode"); }
        }

        private string _RevisionNameValue;

        public string RevisionName
        {
            get { return _RevisionNameValue; }
            set { _RevisionNameValue = value; OnPropertyChanged("RevisionName"); }
        }

        private int _SequenceValue;

        public int Sequence
        {
            get { return _SequenceValue; }
            set { _SequenceValue = value; OnPropertyChanged("Sequence"); }
        }

        private System.Collections.ObjectModel.ObservableCollection<WarehouseData> _WarehousesValue;

        public System.Collections.ObjectModel.ObservableCollection<WarehouseData> Warehouses
        {
            get { return _WarehousesValue; }
            set { _WarehousesValue = value; OnPropertyChanged("Warehouses"); }
        }

        private double _WhsQuantityValue;

        public double WhsQuantity
        {
            get { return _WhsQuantityValue; }
            set { _WhsQuantityValue = value; OnPropertyChanged("WhsQuantity"); }
        }

        private ItemManagedBy _ManagedByValue;

        public ItemManagedBy ManagedBy
        {
            get { return _ManagedByValue; }
            set { _ManagedByValue = value; OnPropertyChanged("ManagedBy"); }
        }

        private double _LineQuantityValue;

        public double LineQuantity
        {
            get { return _LineQuantityValue; }
            set { _LineQuantityValue = value; OnPropertyChanged("LineQuantity"); }
        }

        private WarehouseData _SelectedWarehouseValue;

        public WarehouseData SelectedWarehouse
        {
            get { return _SelectedWarehouseValue; }
            set { _SelectedWarehouseValue = value; OnPropertyChanged("SelectedWarehouse"); }
        }

        private double _PlannedQuantityValue;

        public double PlannedQuantity
        {
            get { return _PlannedQuantityValue; }
            set { _PlannedQuantityValue = value; OnPropertyChanged("PlannedQuantity"); }
        }

        private int _BaseLineNumValue;

        public int BaseLineNum
        {
            get { return _BaseLineNumValue; }
            set { _BaseLineNumValue = value; OnPropertyChanged("BaseLineNum"); }
        }

        private bool _BindedToOperatonValue;

        // The item is an input of a routing operation, so only that operation's moves count for it.
        public bool BindedToOperaton
        {
            get { return _BindedToOperatonValue; }
            set { _BindedToOperatonValue = value; OnPropertyChanged("BindedToOperaton"); }
        }

        private double _OriginalWhsQtyValue;

        public double OriginalWhsQty
        {
            get { return _OriginalWhsQtyValue; }
            set { _OriginalWhsQtyValue = value; OnPropertyChanged("OriginalWhsQty"); }
        }

        private double _BaseLeftQuantityValue;

        public double BaseLeftQuantity
        {
            get { return _BaseLeftQuantityValue; }
            set { _BaseLeftQuantityValue = value; OnPropertyChanged("BaseLeftQuantity"); }
        }

        private string _TypeValue;

        // The order line's kind, sent as the pick line's base reference: IT (item), HR (product), CP (co-product), SC (scrap).
        public string Type
        {
            get { return _TypeValue; }
            set { _TypeValue = value; OnPropertyChanged("Type"); }
        }

        private string _PagesValue;

        // The serial rows' page shown, as "page/pages".
        public string Pages
        {
            get { return _PagesValue; }
            set { _PagesValue = value; OnPropertyChanged("Pages"); }
        }

        public string BarCode { get; set; }

        public double ActualQuantity { get; set; }

        // What pick documents already moved for the line.
        public double TotalPicked { get; set; }

        public double PackSize { get; set; }
    }
}
