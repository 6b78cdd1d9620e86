/*
 * Runs add, update and remove on a wrapped SAP withholding tax codes object, then passes
 * OriginalSapObject and the command name to Execute, returning the SAP result.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer;

namespace CylaLia.SAP
{
    partial class WithholdingTaxCodesSap : BaseCOMBridge, WithholdingTaxCodes
    {
        public override void SetOriginalSapObject(object newObject)
        {
            // Must run before any record command, and the cast throws for any other type.
            withholdingtaxcodes = (SAPbobsCOM.WithholdingTaxCodes)newObject;
        }

        private int AddRecord()
        {
            // The returned value comes from the SAP call, not from Execute.
            var result = withholdingtaxcodes.Add();
            Execute(OriginalSapObject, "Add");
            return result;

        }

        private int UpdateRecord()
        {
            var result= withholdingtaxcodes.Update();
            Execute(OriginalSapObject, "Update");
            return result;
        }

        private int RemoveRecord()
        {
            var result= withholdingtaxcodes.Remove();
            Execute(OriginalSapObject, "Remove");
            return result;
        }
    }
}
