/*
 * Publishes CA transaction serial number records through the plain Web API
 * AppEngineCore2Controller. It supplies only the table, the Code key, the object type and the UDO
 * version, and declares no actions.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using System.Web.Http;
using Udo = CylaLia.Serialization.Objects.SerializationDocument.TransactionSerialNumber;

namespace CylaLia.AppEngine.SerializationPlugin.Controllers.Api
{
    using Model = CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionSerialNumber;
    /// <summary>
    /// The generic arguments pair the CATransactionSerialNumber model with the
    /// ICATransactionSerialNumber UDO interface under a string key.
    /// </summary>
    public class CATransactionSerialNumberController : AppEngineCore2Controller<Model.CATransactionSerialNumber,
                                                                                Udo.ICATransactionSerialNumber,
                                                                                string>
    {
        /// <summary>
        /// This is a separate table from the one used by the OData
        /// TransactionSerialNumberController.
        /// </summary>
        protected override string TableName => "@CT_SR_OCAS";

        protected override string KeyName => "Code";

        /// <summary>
        /// Like the batch variant, this object type is distinct from the non-CA CT_SR_Doc_SN type
        /// used by the OData controller.
        /// </summary>
        protected override string ObjectType => "CT_SR_CA_Doc_SN";

        protected override CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion UDOVersion => CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion.U2;
    }
}
