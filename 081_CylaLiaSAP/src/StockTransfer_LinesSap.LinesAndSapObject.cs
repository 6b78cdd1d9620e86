/*
 * Forwards line operations (add, select by number, delete) to the wrapped stocktransfer_lines
 * object, then passes OriginalSapObject and the operation name to Execute; disposal releases that
 * COM object and clears the reference.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using System;

namespace CylaLia.SAP
{
    partial class StockTransfer_LinesSap : BaseCOMBridge, StockTransfer_Lines, IBaseSap
    {
        public void Add()
        {
            stocktransfer_lines.Add();
            // Execute runs only after the wrapped call returns, so it is skipped if that call
            // throws.
            Execute(OriginalSapObject, "Add");
        }

        public void SetCurrentLine(int LineNum)
        {
            stocktransfer_lines.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");
        }

        public void Delete()
        {
            stocktransfer_lines.Delete();
            Execute(OriginalSapObject, "Delete");
        }

        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            // Nulling the field after release means any later use sees null rather than the
            // released object.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            var temp = stocktransfer_lines;
            return temp;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Casting to dynamic defers the type check on newObject to runtime.
            stocktransfer_lines = (dynamic)newObject;
        }
    }
}
