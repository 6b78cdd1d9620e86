using System.ComponentModel;
using System.Collections.ObjectModel;
using CylaLia.PDC.Data.Model.PickAndPack.History;
using CylaLia.PDC.Data.Base;
using CylaLia.PDC.Data.Model.PickAndPack.StateModel;

namespace CylaLia.PDC.Data.Model.PickAndPack
{
    public abstract partial class BasePickPackManager : INotifyPropertyChanged
    {
        public enum MovmentType
        {
            Issue,
            Receipt
        }

        protected static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        protected BasePickPackManager(string RscCode, MovmentType type, ColumnManager.ColumnManager manager, TimeRegistryEntry parent)
        {
            this.RscCode = RscCode;
            Type = type;
            CManager = manager;
            BaseTile = parent;
            if (parent != null)
            {
                MorDocEntry = parent.MorDocEntry;
            }
            AvailbleItems = new ObservableCollection<MaterialData>();
            PickedItems = new ObservableCollection<PickLine>();
            DocumentHistory = new ObservableCollection<MaterialHistoryLine>();
            StateManager = new DocumentStateManager();
            AddNewItem = new BaseCommand(ExecAddNewItem);
            Confirm = new BaseCommand(CanOK, ExecConfirm);
        }

        /// <summary>
        /// The window's buttons (PickAndPackWindow): a material of the list (or the list's selected rows) onto a
        /// line; the document confirmed (the window as parameter, for its dialogs).
        /// </summary>
        public BaseCommand AddNewItem { get; }

        public BaseCommand Confirm { get; }

        protected virtual void ExecPrintLabel(object param)
        {
        }

        public abstract void LoadMaterialHistory(int docentry);

        protected abstract void ExecLoadDocument(object param);

        protected abstract void ExecConfirm(object param);

        protected abstract string GetQuery();

        /// <summary>
        /// The issue and receipt managers add the line themselves; they call this first: each material about to
        /// be added (the one given, or the rows selected in the list) that is on no line yet is prepared for its
        /// line (PrepareMaterialData).
        /// </summary>
        public virtual void ExecAddNewItem(object param)
        {
            var items = new System.Collections.Generic.List<MaterialData>();
            if (param is MaterialData)
            {
                items.Add((MaterialData)param);
            }
            else if (param is System.Windows.Controls.ListView && ((System.Windows.Controls.ListView)param).SelectedItems != null)
            {
                items.AddRange(System.Linq.Enumerable.OfType<MaterialData>(((System.Windows.Controls.ListView)param).SelectedItems));
            }
            foreach (var item in items)
            {
                if (!System.Linq.Enumerable.Any(PickedItems, p => p.Item == item))
                {
                    PrepareMaterialData(item);
                }
            }
        }

        public virtual void ExecAddNewItemByBatchScan(object param)
        {
        }

        public virtual void PrepareMaterialData(MaterialData data)
        {
        }

        public virtual bool CanOK(object param)
        {
            return true;
        }

        public string RscCode { get; set; }

        /// <summary>
        /// The column layouts of the terminal, which the lines' grids take.
        /// </summary>
        public ColumnManager.ColumnManager CManager { get; set; }

        private ObservableCollection<MaterialHistoryLine> _DocumentHistory;

        public ObservableCollection<MaterialHistoryLine> DocumentHistory
        {
            get { return _DocumentHistory; }
            set { _DocumentHistory = value; OnPropertyChanged("DocumentHistory"); }
        }

        private MaterialHistory _MaterialHistoryModel;

        /// <summary>
        /// The moves already made for the order; setting it refills DocumentHistory with its lines.
        /// </summary>
        public MaterialHistory MaterialHistoryModel
        {
            get { return _MaterialHistoryModel; }
            set
            {
                _MaterialHistoryModel = value;
                DocumentHistory.Clear();
                if (value != null)
                {
                    foreach (var line in value.Lines)
                    {
                        DocumentHistory.Add(line);
                    }
                }
                OnPropertyChanged("MaterialHistoryModel");
            }
        }

        private Weighting.WeightingManager _WeightingManager;

        /// <summary>
        /// The weighing wizard that drives this manager, when the lines are weighed on a scale.
        /// </summary>
        public Weighting.WeightingManager WeightingManager
        {
            get { return _WeightingManager; }
            set { _WeightingManager = value; OnPropertyChanged("WeightingManager"); }
        }

        /// <summary>
        /// Whether the warehouse uses bin locations (OWHS.BinActivat = 'Y').
        /// </summary>
        public bool ManagedByBins(string whsCode)
        {
            if (string.IsNullOrEmpty(whsCode))
            {
                return false;
            }
            var result = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>("SELECT \"BinActivat\" FROM \"OWHS\" WHERE \"WhsCode\" = '" + whsCode.Replace("'", "''") + "'").Result;
            return result.Count > 0 && string.Equals((string)result.First.BinActivat.Value, "Y", System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Moves the document to the given state (listeners of the state manager may refuse it).
        /// </summary>
        protected void ChangeStatus(DocumentStateManager.State state)
        {
            StateManager.DocumentState = state;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
