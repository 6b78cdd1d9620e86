/*
 * Exposes serialization transaction records as an OData endpoint under the
 * SerializationTransactions route prefix. It inherits from AppEngineCore2ODataBatchController, and
 * this class supplies only the table, key column, object type and UDO version.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTransactions;
using CylaLia.Serialization.Objects.SerializationTransactions;
using Microsoft.AspNet.OData.Routing;
using SerializationTransactions = CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTransactions.SerializationTransactions;

namespace CylaLia.AppEngine.SerializationPlugin.Controllers.OData
{
    /// <summary>
    /// The OData URL segment comes from this prefix, not from the class name.
    /// </summary>
    [ODataRoutePrefix("SerializationTransactions")]
    public class SerializationTransactionsController : AppEngineCore2ODataBatchController<SerializationTransactions, ISerializationTransactions, string>
    {
        protected override string TableName => "@CT_SR_OSTR";

        /// <summary>
        /// Code is the key column, consistent with the string key type.
        /// </summary>
        protected override string KeyName => "Code";

        protected override string ObjectType => "CT_SR_Transactions";

        protected override CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion UDOVersion => CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion.U2;
    }
}
