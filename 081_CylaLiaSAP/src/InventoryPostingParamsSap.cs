/*
 * Adapts an SAP DI API inventory posting parameters COM object to the library's
 * InventoryPostingParams interface by forwarding each property and XML call to the wrapped object.
 * Some XML calls then pass the wrapped object and the method name to the base bridge's Execute.
 * DisposeImp releases the COM object and leaves the field null.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.InventoryPostingParams))]
    internal class InventoryPostingParamsSap : BaseCOMBridge, InventoryPostingParams, IBaseSap
    {
        public SAPbobsCOM.InventoryPostingParams OriginalSapObject { get => inventorypostingparams; private set => inventorypostingparams = value; }
        private SAPbobsCOM.InventoryPostingParams inventorypostingparams;

        public InventoryPostingParamsSap(SAPbobsCOM.InventoryPostingParams __inventorypostingparams)
        {
            inventorypostingparams = __inventorypostingparams;
        }
        /// <summary>
        /// Kept only on the wrapper and never passed to the SAP object.
        /// </summary>
        private string token;
        public string Token { get => token; set => token = value; }
        public int DocumentEntry { get => inventorypostingparams.DocumentEntry; set => inventorypostingparams.DocumentEntry = value; }
        public int DocumentNumber => inventorypostingparams.DocumentNumber;

        public void ToXMLFile(string bstrFileName)
        {
            inventorypostingparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        /// <summary>
        /// Forwarded directly, with no Execute step afterwards.
        /// </summary>
        public string ToXMLString()
        {
            return inventorypostingparams.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return inventorypostingparams.GetXMLSchema();
        }
        public void FromXMLFile(string bstrFileName)
        {
            inventorypostingparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            inventorypostingparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Any member that reads the wrapped object throws NullReferenceException after this
            // runs.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject() => inventorypostingparams;

        /// <summary>
        /// The dynamic cast resolves the conversion at runtime, so a wrong object type fails here.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) => inventorypostingparams = (dynamic)newObject;
    }
}
