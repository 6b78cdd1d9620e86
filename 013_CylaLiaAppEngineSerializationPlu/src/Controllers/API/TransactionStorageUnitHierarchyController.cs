/*
 * Declares a storage-unit-hierarchy transaction API controller that configures the generic base
 * controller through overrides and adds no actions of its own.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionStorageUnitHierarchy;
using CylaLia.Serialization.Objects.SerializationDocument.TransactionStorageUnitHierarchy;
using TransactionStorageUnitHierarchy = CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionStorageUnitHierarchy.TransactionStorageUnitHierarchy;

namespace CylaLia.AppEngine.SerializationPlugin.Controllers.Api
{
    /// <summary>
    /// The generic arguments are the concrete model, its interface and the string key type.
    /// </summary>
    public class TransactionStorageUnitHierarchyController : AppEngineCore2Controller<TransactionStorageUnitHierarchy, ITransactionStorageUnitHierarchy, string>
    {
        protected override string TableName => "@CT_SR_ODSU";

        protected override string KeyName => "Code";

        /// <summary>
        /// This differs from its siblings only here and in TableName; KeyName and UDOVersion are
        /// the same.
        /// </summary>
        protected override string ObjectType => "CT_SR_Doc_SU";

        protected override eUDOVersion UDOVersion => eUDOVersion.UDO;
    }
}
