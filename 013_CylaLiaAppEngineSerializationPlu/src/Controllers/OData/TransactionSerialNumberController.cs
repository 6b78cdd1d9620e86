/*
 * Exposes transaction serial number records as OData under the TransactionSerialNumber prefix
 * through AppEngineCore2ODataBatchController. It configures only the table, the Code key, the
 * object type and the UDO version.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using Microsoft.AspNet.OData.Routing;
using Udo = CylaLia.Serialization.Objects.SerializationDocument.TransactionSerialNumber;

namespace CylaLia.AppEngine.SerializationPlugin.Controllers.OData
{
    using Model = CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionSerialNumber;
    [ODataRoutePrefix("TransactionSerialNumber")]
    public class TransactionSerialNumberController : AppEngineCore2ODataBatchController<Model.TransactionSerialNumber, Udo.ITransactionSerialNumber, string>
    {
        protected override string TableName => "@CT_SR_OSDS";

        protected override string KeyName => "Code";

        /// <summary>
        /// The object type differs from CT_SR_CA_Doc_SN, which the CA serial number API controller
        /// uses.
        /// </summary>
        protected override string ObjectType => "CT_SR_Doc_SN";

        protected override CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion UDOVersion => CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion.U2;
    }
}
