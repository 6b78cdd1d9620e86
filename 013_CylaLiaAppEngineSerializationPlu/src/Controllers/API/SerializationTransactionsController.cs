using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTransactions;
using CylaLia.Serialization.Objects.SerializationTransactions;
using SerializationTransactions = CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTransactions.SerializationTransactions;

namespace CylaLia.AppEngine.SerializationPlugin.Controllers.Api
{
    /// <summary>
    /// Generic CRUD over serialization transaction rows, the same UDO the transaction log endpoint
    /// adds to.
    /// </summary>
    public class SerializationTransactionsController : AppEngineCore2Controller<SerializationTransactions, ISerializationTransactions, string>
    {
        protected override string TableName => "@CT_SR_OSTR";

        protected override string KeyName => "Code";

        protected override string ObjectType => "CT_SR_Transactions";

        protected override eUDOVersion UDOVersion => eUDOVersion.v3_0;
    }
}
