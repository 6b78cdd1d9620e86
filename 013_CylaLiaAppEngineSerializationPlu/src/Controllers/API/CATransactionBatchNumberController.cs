/*
 * Publishes CA transaction batch number records through the plain Web API
 * AppEngineCore2Controller. Only configuration is given here: the table, the Code key, the object
 * type and UDO version U2. Any request handling comes from the base class.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using System.Web.Http;
using Udo = CylaLia.Serialization.Objects.SerializationDocument.TransactionBatchNumber;

namespace CylaLia.AppEngine.SerializationPlugin.Controllers.Api
{
    using Model = CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionBatchNumber;
    /// <summary>
    /// The generic arguments pair the CATransactionBatchNumber model with the
    /// ICATransactionBatchNumber UDO interface, keyed by string.
    /// </summary>
    public class CATransactionBatchNumberController : AppEngineCore2Controller<Model.CATransactionBatchNumber,
                                                                                Udo.ICATransactionBatchNumber,
                                                                                string>
    {
        /// <summary>
        /// This table differs from the OData TransactionBatchNumberController's table even though
        /// both handle batch numbers.
        /// </summary>
        protected override string TableName => "@CT_SR_OCAB";

        protected override string KeyName => "Code";

        /// <summary>
        /// The object type name must match the UDO that backs ICATransactionBatchNumber.
        /// </summary>
        protected override string ObjectType => "CT_SR_CA_Doc_BN";

        protected override CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion UDOVersion => CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion.U2;
    }
}
