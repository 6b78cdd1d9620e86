/*
 * Exposes an SAP DI API production-order sales-order-lines collection through the BaseLayer
 * interface by forwarding each read-only property to the wrapped COM object. SetCurrentLine moves
 * the wrapped cursor, then passes the method name to BaseCOMBridge's Execute. The wrapped object
 * is released on dispose and can be replaced through SetOriginalSapObject.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ProductionOrders_SalesOrderLines))]
    internal class ProductionOrders_SalesOrderLinesSap : BaseCOMBridge, BaseLayer.DI.ProductionOrders_SalesOrderLines
    {
        private ProductionOrders_SalesOrderLines productionorders_salesorderlines;

        public ProductionOrders_SalesOrderLines OriginalSapObject
        {
            get { return productionorders_salesorderlines; }
            private set { productionorders_salesorderlines = value; }
        }

        public ProductionOrders_SalesOrderLinesSap(ProductionOrders_SalesOrderLines __productionorders_salesorderlines)
        {
            productionorders_salesorderlines = __productionorders_salesorderlines;
        }

        string token;

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public int Count => productionorders_salesorderlines.Count;

        public int DocEntry => productionorders_salesorderlines.DocEntry;

        public int BaseNumber => productionorders_salesorderlines.BaseNumber;

        public int BaseAbsEntry => productionorders_salesorderlines.BaseAbsEntry;

        public int BaseLine => productionorders_salesorderlines.BaseLine;

        /// <summary>
        /// Selects line LineNum in the wrapped collection, so that DocEntry, BaseNumber,
        /// BaseAbsEntry and BaseLine then report that line.
        /// </summary>
        public void SetCurrentLine(int LineNum)
        {
            productionorders_salesorderlines.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");
        }

        public override void DisposeImp()
        {
            // After this, the wrapped reference is null, so any later property read throws
            // NullReferenceException.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return productionorders_salesorderlines;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Through dynamic, the type check happens at run time, and an incompatible object
            // throws RuntimeBinderException.
            productionorders_salesorderlines = (dynamic)newObject;
        }
    }
}
