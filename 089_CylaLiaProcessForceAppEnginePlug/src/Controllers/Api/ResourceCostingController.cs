/*
 * Specializes ProcessForceController for the resource costing document, providing the table, key
 * column, object type and UDO version that the base requires.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceCosting;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class ResourceCostingController : ProcessForceController<ResourceCosting, IResourceCosting, string>
    {
        protected override string TableName => "@CT_PF_ORCT";

        protected override string KeyName => "Code";

        protected override string ObjectType => "ResourceCosting";

        /// <summary>
        /// Unlike the 2015 controllers in this folder, this one reports the 2008 UDO version.
        /// </summary>
        protected override eUDOVersion UDOVersion => eUDOVersion._2008;
    }
}
