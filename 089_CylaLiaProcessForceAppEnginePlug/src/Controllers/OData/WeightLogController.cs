/*
 * Exposes weight log records through OData under the "WeightLog" route prefix. It adds no actions
 * of its own and only supplies the table name, key column, object type label and UDO version to
 * the generic base controller. The generic arguments pair the WeightLog model with the IWeightLog
 * document interface and declare an int key.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WeightProcess;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using CylaLia.ProcessForce.AppEngine.Plugin.Services;
using CylaLia.ProcessForce.API.Core;
using Newtonsoft.Json;
using StructureMap;
using StructureMap.Attributes;
using System.Web;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Query;
using Microsoft.AspNet.OData.Routing;
using pfAPIDocs = CylaLia.ProcessForce.API.Documents;
using pfCore = CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("WeightLog")]
    public class WeightLogController : ProcessForceODataController<WeightLog, pfAPIDocs._Production_Planing_._Manufacturing_Order_.WeightProcess.IWeightLog, int>
    {
        protected override string TableName => "@CT_PF_OWLG";

        /// <summary>
        /// The key column is named "Code", while the base class's generic key type is int.
        /// </summary>
        protected override string KeyName => "Code";

        protected override string ObjectType => "WeightLog";

        protected override eUDOVersion UDOVersion => eUDOVersion.ProductionControllerVersion;
    }
}
