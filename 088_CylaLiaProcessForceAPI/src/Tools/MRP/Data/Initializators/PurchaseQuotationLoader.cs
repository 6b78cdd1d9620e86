/*
 * Gives this partial loader class its document type code, the fixed string "540000006".
 */
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using CylaLia.Core.UI.Tools;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators;
using CylaLia.ProcessForce.API.Tools.MRP.Engine;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators
{
    public partial class PurchaseQuotationLoader : ILoader
    {
        /// <summary>
        /// Read-only; every access returns the same literal.
        /// </summary>
        public string DocType { get => "540000006"; }
    }
}
