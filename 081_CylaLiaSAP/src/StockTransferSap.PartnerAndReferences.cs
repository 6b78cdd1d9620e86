/*
 * Exposes the partner and reference text fields of StockTransferSap by passing each get and set
 * straight through to the stocktransfer field, so no value is stored or checked here.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class StockTransferSap : BaseCOMBridge, StockTransfer
    {
        public string CardCode
        {
            get => stocktransfer.CardCode;
            set => stocktransfer.CardCode = value;
        }
        public string CardName
        {
            get => stocktransfer.CardName;
            set => stocktransfer.CardName = value;
        }
        public string Address
        {
            get => stocktransfer.Address;
            set => stocktransfer.Address = value;
        }
        /// <summary>
        /// Like the partner fields above, these reference and comment members read and write
        /// stocktransfer directly, so an assignment shows up on that object at once.
        /// </summary>
        public string Reference1
        {
            get => stocktransfer.Reference1;
            set => stocktransfer.Reference1 = value;
        }
        public string Reference2
        {
            get => stocktransfer.Reference2;
            set => stocktransfer.Reference2 = value;
        }
        public string Comments
        {
            get => stocktransfer.Comments;
            set => stocktransfer.Comments = value;
        }
    }
}
