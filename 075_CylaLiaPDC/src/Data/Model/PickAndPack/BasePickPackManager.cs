using System.ComponentModel;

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
        }

        protected virtual void ExecPrintLabel(object param)
        {
        }

        public abstract void LoadMaterialHistory(int docentry);

        protected abstract void ExecLoadDocument(object param);

        protected abstract void ExecConfirm(object param);

        protected abstract string GetQuery();

        /// <summary>
        /// The issue and receipt managers add the line themselves; they call this first.
        /// </summary>
        public virtual void ExecAddNewItem(object param)
        {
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

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
