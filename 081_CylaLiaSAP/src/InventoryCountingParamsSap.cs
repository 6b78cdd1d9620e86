/*
 * Adapts an SAP Business One DI InventoryCountingParams COM object to the CylaLia
 * InventoryCountingParams interface by forwarding properties and XML calls to the wrapped
 * instance. After writing the XML file or loading either XML form, the base class's Execute also
 * receives the COM object; string export and schema reads return directly. DisposeImp releases and
 * clears the wrapped object, so forwarded members afterwards dereference null.
 */
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;

using CylaLia.SAP.Common;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.InventoryCountingParams))]
    [Log("detailed")]
    internal class InventoryCountingParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.InventoryCountingParams
	{

		/// <summary>
		/// Members read this field directly, so replacing it through SetOriginalSapObject redirects
		/// every forwarded call.
		/// </summary>
		SAPbobsCOM.InventoryCountingParams inventorycountingparams;
		private string token;


        public SAPbobsCOM.InventoryCountingParams OriginalSapObject { get { return inventorycountingparams; } private set { inventorycountingparams = value; } }
        public InventoryCountingParamsSap(SAPbobsCOM.InventoryCountingParams __inventorycountingparams)
        {
            OriginalSapObject = __inventorycountingparams;
        }

		/// <summary>
		/// Held only on this wrapper and never passed to the COM object.
		/// </summary>
		public string Token { get { return token; } set { token = value; } }
		public int DocumentEntry { get { return inventorycountingparams.DocumentEntry; } set { inventorycountingparams.DocumentEntry = value; } }
		public int DocumentNumber { get { return inventorycountingparams.DocumentNumber; } }

		public void ToXMLFile(string bstrFileName)
		{
			inventorycountingparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
		}

		public string ToXMLString()
		{
			return inventorycountingparams.ToXMLString();
		}

		public string GetXMLSchema()
		{
			return inventorycountingparams.GetXMLSchema();
		}

		public void FromXMLFile(string bstrFileName)
		{
			inventorycountingparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
		}

		public void FromXMLString(string bstrXML)
		{
			inventorycountingparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
		}
		public override void DisposeImp()
		{
            // Released before the reference is cleared, since nulling first would leave nothing to
            // release.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
		}
        public override object GetOriginalSapObject()
        {
            return inventorycountingparams;

        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast through dynamic is checked at run time, so an object of another type fails
            // here rather than at compile time.
            this.inventorycountingparams = (SAPbobsCOM.InventoryCountingParams)(dynamic)newObject;
        }

    }
}
