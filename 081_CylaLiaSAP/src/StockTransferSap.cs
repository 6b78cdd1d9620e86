/*
 * Wraps a SAP Business One COM stock transfer object behind the StockTransfer interface, passing
 * scalar properties straight through to the held COM object. The Lines collection is wrapped on
 * first access and registered in the inherited disposables list. Each registration carries a
 * delegate that re-reads the COM Lines, so the base bridge can reach the underlying object later.
 * Printed is read-only and converts the COM enum value.
 */
using System;

using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using Newtonsoft.Json.Linq;
using NLog;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    using CylaLia.SAP.Wrapper;

    [Wraps(WrapperType = typeof(SAPbobsCOM.StockTransfer))]
    [Log("detailed")]
    partial class StockTransferSap : BaseCOMBridge, StockTransfer
    {
        private StockTransfer_TaxExtension taxextension;

        public SAPbobsCOM.StockTransfer OriginalSapObject
        {
            get { return stocktransfer; }
            private set { stocktransfer = value; }
        }

        public StockTransferSap(SAPbobsCOM.StockTransfer __stocktransfer)
        {
            stocktransfer = __stocktransfer;
        }

        private SAPbobsCOM.StockTransfer stocktransfer;
        private String authToken;
        private StockTransfer_Lines lines;
        private DataBrowser browser;
        private UserFields userfields;

        public String Token
        {
            get
            {
                return authToken;
            }
            set
            {
                authToken = value;
            }
        }

        public StockTransfer_Lines Lines
        {
            get
            {
                // The null check means the wrapper is created and registered only once per
                // instance. Later reads return the same wrapper and add no further dispose
                // descriptor.
                if (lines == null)
                {
                    lines = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.StockTransfer_Lines>(stocktransfer.Lines, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = lines, GetOriginSAPValueMethod = () => { return stocktransfer.Lines; }, NameProperty = "Lines" });
                }
                return lines;
            }
        }

        private StockTransfer_ApprovalRequests stocktransfer_approvalrequests;
        private ElectronicProtocols electronicprotocols;

        /// <summary>
        /// Series and DocDate read and write the COM object's own fields, so they hold no separate
        /// state in this class.
        /// </summary>
        public int Series { get => stocktransfer.Series; set => stocktransfer.Series = value; }
        public BoYesNoEnum Printed { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(stocktransfer.Printed); }
        public DateTime DocDate { get => stocktransfer.DocDate; set => stocktransfer.DocDate = value; }
    }
}
