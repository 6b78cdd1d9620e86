/*
 * Publishes the serial template document as an OData entity set named SerialTemplate; the
 * inherited generic controller handles every request, configured by the four overrides below.
 */
using CylaLia.ProcessForce.API.Documents.SerialTemplate;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.SerialTemplate;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefixAttribute("SerialTemplate")]
    public class SerialTemplateController : ProcessForceODataController<SerialTemplate, ISerialTemplate, string>
    {
        protected override string TableName => @"@CT_PF_OSTM";
        protected override string KeyName => "Code";
        protected override string ObjectType => "SerialTemplate";
        /// <summary>
        /// Selects NewVersion UDO handling, whereas the Shift controller selects OldVersion.
        /// </summary>
        protected override CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion UDOVersion => CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion.NewVersion;
    }
}
