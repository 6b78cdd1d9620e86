/*
 * Publishes HelpConfig records over OData by specialising the shared ProcessForce OData controller
 * for the HelpConfig model, its IHelpConfig interface and string keys. The overrides below tell
 * that base class which table, key column, object type and UDO version to use.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.HelpConfig;
using CylaLia.ProcessForce.API.Documents.HelpConfig;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("HelpConfig")]
    public class HelpConfigController : ProcessForceODataController<HelpConfig, IHelpConfig, string>
    {

        protected override string TableName
        {
            get { return "@CT_PF_OHCF"; }
        }

        protected override string KeyName
        {
            get { return "Code"; }
        }

        protected override string ObjectType
        {
            get
            {
                return "HelpConfig";
            }
        }

        protected override eUDOVersion UDOVersion
        {
            get { return eUDOVersion.Ver2; }
        }
    }
}
