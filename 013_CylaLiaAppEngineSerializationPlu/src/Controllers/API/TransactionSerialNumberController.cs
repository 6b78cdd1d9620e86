/*
 * Declares a serial-number transaction API controller that only overrides the table, key, object
 * type and UDO version used by the generic base controller.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionSerialNumber;
using CylaLia.Serialization.Objects.SerializationDocument.TransactionSerialNumber;
using TransactionSerialNumber = CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionSerialNumber.TransactionSerialNumber;

namespace CylaLia.AppEngine.SerializationPlugin.Controllers.Api
{
    public class TransactionSerialNumberController : AppEngineCore2Controller<TransactionSerialNumber, ITransactionSerialNumber, string>
    {
        /// <summary>
        /// The only values that differ from its sibling controllers are this table name and
        /// ObjectType.
        /// </summary>
        protected override string TableName => "@CT_SR_OSDS";

        protected override string KeyName => "Code";

        protected override string ObjectType => "CT_SR_Doc_SN";

        protected override eUDOVersion UDOVersion => eUDOVersion.UDO;
    }
}
