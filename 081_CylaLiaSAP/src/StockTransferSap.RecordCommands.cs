using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.BaseLayer.DI;
using SAPbobsCOM;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    internal partial class StockTransferSap : BaseCOMBridge, CylaLia.BaseLayer.DI.StockTransfer
    {
        public override void DisposeImp()
        {
            // The COM object is released explicitly rather than left to the garbage collector, so
            // the underlying DI API object is freed when this wrapper is disposed.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return stocktransfer;
        }
        public override void SetOriginalSapObject(Object newObject)
        {
            // The object is stored as dynamic, so members are resolved at run time and a wrong
            // object type fails on first use.
            this.stocktransfer = (dynamic)newObject;
        }

        /// <summary>
        ///     Adds an object to the company database.
        /// </summary>
        /// <returns>The error code returned by the database call.</returns>
        private int AddRecord()
        {
            // The error code is returned to the caller rather than thrown, so callers must check
            // it themselves.
            int errCode = stocktransfer.Add();
            // The call is reported only after the database call has run, and is reported even when
            // it returns a non-zero error code.
            Execute(OriginalSapObject, "Add");
            return errCode;
        }

        /// <summary>
        ///     Updates an object's data in the company database.
        /// </summary>
        /// <returns>The error code returned by the database call.</returns>
        private int UpdateRecord()
        {
            int errCode = stocktransfer.Update();
            Execute(OriginalSapObject, "Update");
            return errCode;
        }

        /// <summary>
        ///     Deletes an object from the database.
        /// </summary>
        /// <returns>The error code returned by the database call.</returns>
        private int RemoveRecord()
        {
            int errCode = stocktransfer.Remove();
            Execute(OriginalSapObject, "Remove");
            return errCode;
        }

        /// <summary>
        /// Parent must be set before LoadByKey is called.
        /// </summary>
        private sealed class KeyLookup
        {
            public StockTransferSap Parent;

            /// <summary>
            ///     Value of the primary key (docEntry).
            /// </summary>
            public int AbsEntry;

            /// <summary>
            ///     Gets a record by the primary key and binds it to the object.
            /// </summary>
            internal bool LoadByKey()
            {
                bool bGetByKeyRetValue;
                // Returns false when no transfer has this key; the report below is still made in
                // that case.
                bGetByKeyRetValue = Parent.stocktransfer.GetByKey(AbsEntry);
                Parent.Execute(Parent.OriginalSapObject, "GetByKey");
                return bGetByKeyRetValue;
            }
        }
    }
}
