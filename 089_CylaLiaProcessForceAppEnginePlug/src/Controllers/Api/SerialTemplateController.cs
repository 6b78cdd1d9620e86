/*
 * Specializes ProcessForceController for the serial template document, supplying the four settings
 * the base declares for override.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.SerialTemplate;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.SerialTemplate;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class SerialTemplateController : ProcessForceController<SerialTemplate, ISerialTemplate, string>
    {
        protected override string TableName => "@CT_PF_OSTM";

        protected override string KeyName => "Code";

        protected override string ObjectType => "SerialTemplate";

        /// <summary>
        /// Serial templates use the 2008 UDO version.
        /// </summary>
        protected override eUDOVersion UDOVersion => eUDOVersion._2008;
    }
}
