/*
 * Wraps a SAPbobsCOM Warehouses COM object behind the Warehouses interface, forwarding Street,
 * StockInflationOffsetAccount and ZipCode straight to it, so reads and writes act on the COM
 * object itself. A session token is kept alongside, and PostSharp Log aspects wrap the constructor
 * and setters.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.Warehouses))]
    internal partial class WarehousesSap : BaseCOMBridge, Warehouses
    {
        /// <summary>
        /// Returns the same field the properties forward to, so replacing it redirects every later
        /// property access.
        /// </summary>
        public SAPbobsCOM.Warehouses OriginalSapObject { get => warehouses; [Log(AttributePriority = 1)] private set => warehouses = value; }

        [Log(AttributePriority = 1)]
        public WarehousesSap(SAPbobsCOM.Warehouses __warehouses)
        {
            // A null argument is stored as is, and the forwarded properties then throw
            // NullReferenceException.
            warehouses = __warehouses;
        }

        SAPbobsCOM.Warehouses warehouses;

        string sessionToken;
        UserFields userfields;
        DataBrowser browser;
        /// <summary>
        /// The token is only held here and is never handed to the COM object.
        /// </summary>
        public string Token
        {
            get => sessionToken; [Log(AttributePriority = 1)]set => sessionToken = value;
        }

        [Log(AttributePriority = 1)]
        public string Street
        {
            get => warehouses.Street;
            set => warehouses.Street = value;
        }

        [Log(AttributePriority = 1)]
        public string StockInflationOffsetAccount
        {
            get => warehouses.StockInflationOffsetAccount;
            set => warehouses.StockInflationOffsetAccount = value;
        }

        [Log(AttributePriority = 1)]
        public string ZipCode
        {
            get => warehouses.ZipCode;
            set => warehouses.ZipCode = value;
        }
    }
}
