/*
 * Connects the resource document and its interface to the shared ProcessForceController base,
 * giving it the table, key, object type and UDO version.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.Resource;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Resource;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    /// <summary>
    /// The third generic argument is string, as in most controllers that key on Code.
    /// </summary>
    public class ResourceController : ProcessForceController<Resource, IResource, string>
    {
        protected override string TableName => "@CT_PF_ORSC";

        protected override string KeyName => "Code";

        protected override string ObjectType => "Resource";

        protected override eUDOVersion UDOVersion => eUDOVersion._2015;
    }
}
