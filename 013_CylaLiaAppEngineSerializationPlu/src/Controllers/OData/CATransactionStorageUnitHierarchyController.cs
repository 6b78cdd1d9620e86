/*
 * Configures the shared OData batch base controller for CA transaction storage unit hierarchy
 * records, routed under the prefix of the same name and keyed by a string Code value.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionStorageUnitHierarchy;
using CylaLia.Serialization.Objects.SerializationDocument.TransactionStorageUnitHierarchy;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using Microsoft.AspNet.OData.Query;
using CATransactionStorageUnitHierarchy = CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionStorageUnitHierarchy.CATransactionStorageUnitHierarchy;

namespace CylaLia.AppEngine.SerializationPlugin.Controllers.OData
{
    [ODataRoutePrefix("CATransactionStorageUnitHierarchy")]
    public class CATransactionStorageUnitHierarchyController : AppEngineCore2ODataBatchController<CATransactionStorageUnitHierarchy, ICATransactionStorageUnitHierarchy, string>
    {
        /// <summary>
        /// Apart from the model types and route prefix, only the table name and object type differ
        /// from the other three CA controllers, which also use eUDOVersion.Version9 and the Code
        /// key.
        /// </summary>
        protected override eUDOVersion UDOVersion => eUDOVersion.Version9;
        protected override string TableName => "@CT_SR_OCAU";
        protected override string KeyName => "Code";
        protected override string ObjectType => "CT_SR_CA_Doc_SU";
    }
}
