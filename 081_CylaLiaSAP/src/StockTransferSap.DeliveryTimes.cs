/*
 * Exposes a stock transfer's destination warehouse, authorization code and delivery window by
 * passing each get and set straight to the stocktransfer field, keeping no state of its own.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    internal partial class StockTransferSap : BaseCOMBridge, StockTransfer
    {


        public string ToWarehouse { get => stocktransfer.ToWarehouse; set => stocktransfer.ToWarehouse = value; }

        public string AuthorizationCode { get => stocktransfer.AuthorizationCode; set => stocktransfer.AuthorizationCode = value; }

        /// <summary>
        /// The delivery window is four separate DateTime values, with dates and times apart; this
        /// code neither merges nor compares them.
        /// </summary>
        public DateTime StartDeliveryDate { get => stocktransfer.StartDeliveryDate; set => stocktransfer.StartDeliveryDate = value; }

        public DateTime StartDeliveryTime { get => stocktransfer.StartDeliveryTime; set => stocktransfer.StartDeliveryTime = value; }

        public DateTime EndDeliveryDate { get => stocktransfer.EndDeliveryDate; set => stocktransfer.EndDeliveryDate = value; }

        public DateTime EndDeliveryTime { get => stocktransfer.EndDeliveryTime; set => stocktransfer.EndDeliveryTime = value; }
    }
}
