/*
 * Exposes transaction batch number records as OData under the TransactionBatchNumber prefix
 * through AppEngineCore2ODataBatchController. The class only configures the table, Code key,
 * object type and UDO version.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using Microsoft.AspNet.OData.Routing;
using Udo = CylaLia.Serialization.Objects.SerializationDocument.TransactionBatchNumber;

namespace CylaLia.AppEngine.SerializationPlugin.Controllers.OData
{
    using Model = CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionBatchNumber;
    [ODataRoutePrefix("TransactionBatchNumber")]
    public class TransactionBatchNumberController : AppEngineCore2ODataBatchController<Model.TransactionBatchNumber, Udo.ITransactionBatchNumber, string>
    {
        /// <summary>
        /// This table is separate from the CA batch table served by
        /// CATransactionBatchNumberController.
        /// </summary>
        protected override string TableName => "@CT_SR_OSDB";

        protected override string KeyName => "Code";

        protected override string ObjectType => "CT_SR_Doc_BN";

        protected override CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion UDOVersion => CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion.U2;
    }
}
