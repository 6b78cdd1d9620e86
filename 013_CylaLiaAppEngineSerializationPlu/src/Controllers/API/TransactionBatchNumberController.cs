/*
 * Declares a batch-number transaction API controller whose only code is four property overrides
 * that configure the generic base controller.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionBatchNumber;
using CylaLia.Serialization.Objects.SerializationDocument.TransactionBatchNumber;
using TransactionBatchNumber = CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionBatchNumber.TransactionBatchNumber;

namespace CylaLia.AppEngine.SerializationPlugin.Controllers.Api
{
    public class TransactionBatchNumberController : AppEngineCore2Controller<TransactionBatchNumber, ITransactionBatchNumber, string>
    {
        protected override string TableName => "@CT_SR_OSDB";

        /// <summary>
        /// The key column "Code" pairs with the string key type given as the third generic
        /// argument.
        /// </summary>
        protected override string KeyName => "Code";

        protected override string ObjectType => "CT_SR_Doc_BN";

        protected override eUDOVersion UDOVersion => eUDOVersion.UDO;
    }
}
