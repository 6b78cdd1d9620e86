/*
 * Exposes licence plate groups as an OData entity set under the "LicencePlateGroup" prefix, with
 * no endpoints of its own: it sets only the table, key column, object type and UDO version, and
 * leaves all request handling to the inherited ProcessForceODataController.
 */
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.LicencePlateGroup;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.LicencePlateGroup;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using System.Net.Http;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.LicencePlate;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Services;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("LicencePlateGroup")]
    public class LicencePlateGroupController : ProcessForceODataController<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.LicencePlateGroup.LicencePlateGroup, CylaLia.ProcessForce.API.Documents.LicencePlateGroup.ILicencePlateGroup, string>
    {
        protected override string TableName
        {
            get
            {
                // The group table name differs from the plate table name only in its last letter,
                // G against L; both use Code as the key column.
                return "@CT_PF_OLPG";
            }
        }

        protected override string KeyName
        {
            get
            {
                return "Code";
            }
        }

        protected override string ObjectType
        {
            get
            {
                // As in the plate controller, the object type is spelled "License" while the route
                // prefix and class name use "Licence".
                return "LicensePlateGroup";
            }
        }
        protected override eUDOVersion UDOVersion
        {
            get
            {
                return eUDOVersion.eUDOFind;
            }
        }
    }
}
