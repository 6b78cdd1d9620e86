/*
 * Configures the shared OData batch base controller for CA transaction batch number records, keyed
 * by a string stored in the Code field.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionBatchNumber;
using CylaLia.Serialization.Objects.SerializationDocument.TransactionBatchNumber;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using Microsoft.AspNet.OData.Query;
using CATransactionBatchNumber = CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionBatchNumber.CATransactionBatchNumber;

namespace CylaLia.AppEngine.SerializationPlugin.Controllers.OData
{
    [ODataRoutePrefix("CATransactionBatchNumber")]
    public class CATransactionBatchNumberController : AppEngineCore2ODataBatchController<CATransactionBatchNumber, ICATransactionBatchNumber, string>
    {
        /// <summary>
        /// No actions are declared here; the base controller is driven only by the table name, key
        /// field, object type and eUDOVersion below.
        /// </summary>
        protected override eUDOVersion UDOVersion => eUDOVersion.Version9;
        protected override string TableName => "@CT_SR_OCAB";
        protected override string KeyName => "Code";
        protected override string ObjectType => "CT_SR_CA_Doc_BN";
    }
}
