using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionSerialNumber;
using CylaLia.Serialization.Objects.SerializationDocument.TransactionSerialNumber;
using System.Web.Http;
using System.Web.OData;
using System.Web.OData.Routing;
using System.Web.OData.Query;

namespace CylaLia.AppEngine.SerializationPlugin.Controllers.OData
{
    /// <summary>
    /// OData set over copied transaction serial numbers, keyed by Code.
    /// </summary>
    [ODataRoutePrefix("CATransactionSerialNumber")]
    public class CATransactionSerialNumberController : AppEngineCore2ODataBatchController<CATransactionSerialNumber, ICATransactionSerialNumber, string>
    {
        protected override eUDOVersion UDOVersion => eUDOVersion.Version9;
        /// <summary>
        /// Table and object type must name the same user-defined object.
        /// </summary>
        protected override string TableName => "@CT_SR_OCAS";
        protected override string KeyName => "Code";
        protected override string ObjectType => "CT_SR_CA_Doc_SN";
    }
}
