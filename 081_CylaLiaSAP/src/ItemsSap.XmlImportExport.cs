/*
 * Wraps an SAP items COM object behind the wrapper's Items interface, forwarding XML
 * import/export, adding and lookup by item code to the inner items object. Add and GetByKey check
 * whether Token has an active transaction: if so they call the COM object directly, otherwise they
 * run the same body through TransactionManager.SingleExecutionWithoutTransaction. SaveToFile, Add
 * and GetByKey pass OriginalSapObject and the operation name to Execute after the COM call.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.Connection.Transactions;

namespace CylaLia.SAP
{
    internal partial class ItemsSap : BaseCOMBridge, Items, IBaseSap
    {
        /// <summary>
        /// The getter converts the COM enum to the wrapper's BoYesNoEnum and the setter converts
        /// back to SAPbobsCOM.BoYesNoEnum.
        /// </summary>
        public BoYesNoEnum ImportedItem { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(items.ImportedItem); set {
                items.ImportedItem = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public int UpdateFromXML(string FileName)
        {
            // UpdateFromXML and GetAsXML forward to the COM object without calling Execute.
            return items.UpdateFromXML(FileName);
        }

        public string GetAsXML()
        {
            return items.GetAsXML();
        }

        public void SaveToFile(string FileName)
        {
            items.SaveToFile(FileName);

            Execute(OriginalSapObject, "SaveToFile");
        }

        public int Add()
        {
            if (TransactionManager.InTransaction(Token))
            {
                // The COM result is held so Execute can run before it is returned.
                var v = items.Add();
                Execute(OriginalSapObject, "Add");
                return v;
            }
            else
                return TransactionManager.SingleExecutionWithoutTransaction<int>(() =>
                {
                    var v = items.Add();
                    Execute(OriginalSapObject, "Add");
                    return v;
                }, Token);
        }

        public bool GetByKey(string ItemCode)
        {
            // The lambda below captures this local.
            var itemCode = ItemCode;
            if (TransactionManager.InTransaction(Token))
            {
                var v = items.GetByKey(itemCode);
                Execute(OriginalSapObject, "GetByKey");
                return v;
            }
            else
                return TransactionManager.SingleExecutionWithoutTransaction<bool>(() =>
                {
                    var v = items.GetByKey(itemCode);
                    Execute(OriginalSapObject, "GetByKey");
                    return v;
                }, Token);
        }
    }
}
