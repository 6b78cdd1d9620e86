/*
 * Exposes transaction storage-unit hierarchy records as OData under the
 * TransactionStorageUnitHierarchy prefix. It inherits from AppEngineCore2ODataBatchController and
 * sets only the table, key column, object type and UDO version.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using Microsoft.AspNet.OData.Routing;
using Udo = CylaLia.Serialization.Objects.SerializationDocument.TransactionStorageUnitHierarchy;

namespace CylaLia.AppEngine.SerializationPlugin.Controllers.OData
{
    using Model = CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionStorageUnitHierarchy;
    [ODataRoutePrefix("TransactionStorageUnitHierarchy")]
    public class TransactionStorageUnitHierarchyController : AppEngineCore2ODataBatchController<Model.TransactionStorageUnitHierarchy, Udo.ITransactionStorageUnitHierarchy, string>
    {
        /// <summary>
        /// This table is distinct from the CA storage-unit table that
        /// CATransactionStorageUnitHierarchyController uses.
        /// </summary>
        protected override string TableName => "@CT_SR_ODSU";

        protected override string KeyName => "Code";

        protected override string ObjectType => "CT_SR_Doc_SU";

        protected override CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion UDOVersion => CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion.U2;
    }
}
