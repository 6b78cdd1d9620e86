/*
 * Configures the shared OData batch base controller for CA transaction serial number records; its
 * generic arguments fix the model type, its interface and a string key.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionSerialNumber;
using CylaLia.Serialization.Objects.SerializationDocument.TransactionSerialNumber;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using Microsoft.AspNet.OData.Query;
using CATransactionSerialNumber = CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionSerialNumber.CATransactionSerialNumber;

namespace CylaLia.AppEngine.SerializationPlugin.Controllers.OData
{
    [ODataRoutePrefix("CATransactionSerialNumber")]
    public class CATransactionSerialNumberController : AppEngineCore2ODataBatchController<CATransactionSerialNumber, ICATransactionSerialNumber, string>
    {
        /// <summary>
        /// All behaviour is inherited from the base class and set by these four values, as in the
        /// other CA controllers.
        /// </summary>
        protected override eUDOVersion UDOVersion => eUDOVersion.Version9;
        protected override string TableName => "@CT_SR_OCAS";
        protected override string KeyName => "Code";
        protected override string ObjectType => "CT_SR_CA_Doc_SN";
    }
}
