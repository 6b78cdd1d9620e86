/*
 * Publishes CA transaction storage-unit hierarchy records through the plain Web API
 * AppEngineCore2Controller. Only the table, the Code key, the object type and the UDO version are
 * configured here.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using System.Web.Http;
using Udo = CylaLia.Serialization.Objects.SerializationDocument.TransactionStorageUnitHierarchy;

namespace CylaLia.AppEngine.SerializationPlugin.Controllers.Api
{
    using Model = CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionStorageUnitHierarchy;

    /// <summary>
    /// Model and Udo aliases resolve to the CA storage-unit hierarchy model and its UDO interface,
    /// keyed by string.
    /// </summary>
    public class CATransactionStorageUnitHierarchyController : AppEngineCore2Controller<Model.CATransactionStorageUnitHierarchy, Udo.ICATransactionStorageUnitHierarchy, string>
    {
        protected override string TableName => "@CT_SR_OCAU";

        protected override string KeyName => "Code";

        /// <summary>
        /// This object type is kept apart from the CT_SR_Doc_SU type that the OData storage-unit
        /// controller uses.
        /// </summary>
        protected override string ObjectType => "CT_SR_CA_Doc_SU";

        protected override CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion UDOVersion => CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion.U2;
    }
}
