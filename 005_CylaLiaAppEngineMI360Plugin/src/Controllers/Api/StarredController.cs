/*
 * Configures a generic base controller for Starred records, with IStarred and a string type
 * argument, by overriding four settings: the table name, the key field name, the object type and
 * the UDO version.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.AppEngine.MI360.Plugin.Models.Models.Objects;
using CylaLia.AppEngine.MI360.Objects;
using Starred = CylaLia.AppEngine.MI360.Plugin.Models.Models.Objects.Starred;

namespace CylaLia.AppEngine.MI360.Plugin.Controllers.Api
{
    public class StarredController : AppEngineCore2Controller<Starred, IStarred, string>
    {
        protected override string TableName { get => "@CT_MI_OMOS"; }

        protected override string KeyName { get => "Code"; }

        protected override string ObjectType => "CT_MI_StarredTable";

        /// <summary>
        /// The Api and OData StarredController use the same four values, so a change to one should
        /// be matched in the other.
        /// </summary>
        protected override eUDOVersion UDOVersion => eUDOVersion.UDO_V12;
    }
}
