/*
 * Connects the temp tables manager document to ProcessForceController, supplying the table, key
 * column, object type and UDO version the base declares for override.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.Other.TempTablesManager;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TempTablesManager;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    /// <summary>
    /// The third generic argument is int here, while the key column is still named Code.
    /// </summary>
    public class TempTablesController : ProcessForceController<TempTables, ITempTables, int>
    {
        protected override string TableName => "@CT_PF_OTTM";

        protected override string KeyName => "Code";

        protected override string ObjectType => "TempTables";

        protected override eUDOVersion UDOVersion => eUDOVersion._2015;
    }
}
