/*
 * Publishes the MESInspectionPoint document as an OData entity set with a string key. All
 * behaviour comes from ProcessForceODataController. The overrides give it the user table, the key
 * column "Code", the object type name and the UDO_F UDO version.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MESInspectionPoint;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MESInspectionPoint;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Query;
using Microsoft.AspNet.OData.Routing;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;

using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaterialList;
using NLog;
using System.Linq.Expressions;
using System.Web.Http;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("MESInspectionPoint")]
    public class MESInspectionPointController : ProcessForceODataController<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MESInspectionPoint.MESInspectionPoint, CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.MESInspectionPoint.IMESInspectionPoint, string>
    {
        /// <summary>
        /// The key column and string key type must agree, because the base controller looks up
        /// records by the OData key value.
        /// </summary>
        protected override string TableName => "@CT_PF_OMIP";

        protected override string KeyName => "Code";

        protected override string ObjectType => "MESInspectionPoint";

        protected override eUDOVersion UDOVersion => eUDOVersion.UDO_F;
    }
}
