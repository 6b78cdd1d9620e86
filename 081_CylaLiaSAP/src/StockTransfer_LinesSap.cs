/*
 * Wraps an SAP Business One DI API StockTransfer_Lines COM object behind the StockTransfer_Lines
 * interface. Each shown property read and write is forwarded straight to the wrapped object, so
 * this wrapper caches none of those values. The wrapped object is supplied once through the
 * constructor, while the Token string is stored only on the wrapper.
 */
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.StockTransfer_Lines))]
    partial class StockTransfer_LinesSap : BaseCOMBridge
        , StockTransfer_Lines, System.IDisposable, IBaseSap
    {
        /// <summary>
        /// Every forwarding property dereferences this field, so a null passed to the constructor
        /// only shows up as a NullReferenceException on the first property access.
        /// </summary>
        private SAPbobsCOM.StockTransfer_Lines stocktransfer_lines;
        private string token;

        public SAPbobsCOM.StockTransfer_Lines OriginalSapObject
        {
            get 
            {
                return stocktransfer_lines;
            }
            private set
            {
                stocktransfer_lines = value;
            }
        }

        public StockTransfer_LinesSap(SAPbobsCOM.StockTransfer_Lines __stocktransfer_lines)
        {
            stocktransfer_lines = __stocktransfer_lines;
        }

        private SerialNumbers serialnumbers;

        public string Token
        {
            get
            {
               return token;
            }
            set
            {
                token = value;
            }
        }


        private BatchNumbers batchnumbers;

        private UserFields userfields;

        private StockTransferLinesBinAllocations binallocations;

        private CCDNumbers ccdnumbers;

        public int Count
        {
            get { return stocktransfer_lines.Count; }
        }

        public int LineNum
        {
            get { return stocktransfer_lines.LineNum; }
        }

        public string ItemCode
        {
            get { return stocktransfer_lines.ItemCode; }
            // The setters pass values through unchanged, so any validation is left to the COM
            // object.
            set {  stocktransfer_lines.ItemCode = value; }
        }

        public string ItemDescription
        {
            get { return stocktransfer_lines.ItemDescription; }
            set {  stocktransfer_lines.ItemDescription = value; }
        }
    }
}
