/*
 * Abstract base for catch-weight document operations: the constructor stores the connection,
 * business item and base document type, gets a WMS transaction from the item and starts an empty
 * register log, and subclasses do their work in Execute using that state.
 */
using CylaLia.Connection;
using CylaLia.Core2;
using CylaLia.Tools.Documents;
using CylaLia.WebAPI.Model;
using CylaLia.WebAPI.Model.BusinessItem;
using Newtonsoft.Json;

namespace CylaLia.Base.CatchWeight
{
    public abstract class CatchWeightDocument
    {
        public abstract void Execute();
        protected string BaseDocType { get; set; }
        protected TransactionWMS TransactionWMS { get; set; }

        protected BusinessItem BusinessItem { get; set; }
        protected CatchWeightRegisterLog CatchWeightRegisterLog { get; set; }
        protected CylaLia.Connection.WMSConnection _conn { get; set; }

        public CatchWeightDocument(WMSConnection conn, BusinessItem value, string baseDocType)
        {
            _conn = conn;
            BusinessItem = value;
            BaseDocType = baseDocType;
            // Obtained once here, so reassigning BusinessItem later leaves this value unchanged.
            TransactionWMS = Tools.BusinessItemTools.GetTransactionWMS(value);
            CatchWeightRegisterLog = new CatchWeightRegisterLog();
        }
    }
}
