/*
 * Declares the resource checklist controller as a ProcessForceController specialization, where the
 * four overrides supply the table, the Code key, the object type and the UDO version.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.ResourceCheckList;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceCheckList;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class ResourceCheckListController : ProcessForceController<ResourceCheckList, IResourceCheckList, string>
    {
        protected override string TableName => "@CT_PF_ORCH";

        protected override string KeyName => "Code";

        protected override string ObjectType => "ResourceCheckList";

        /// <summary>
        /// The 2015 UDO version is selected for this checklist document.
        /// </summary>
        protected override eUDOVersion UDOVersion => eUDOVersion._2015;
    }
}
