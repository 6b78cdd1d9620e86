/*
 * Serves plant-maintenance material lists through ProcessForceController and adds no actions of
 * its own. It gives the base the backing table, a string Code key, the object type name
 * MaterialList and UDO version V2.
 */
using System.Web.Http;
using Microsoft.AspNet.OData.Query;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaterialList;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaterialList;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class MaterialListController : ProcessForceController<MaterialList, IMaterialList, string>
    {
        protected override string TableName => "@CT_PF_OMLT";

        protected override string KeyName => "Code";

        protected override string ObjectType => "MaterialList";

        protected override eUDOVersion UDOVersion => eUDOVersion.V2;
    }
}
