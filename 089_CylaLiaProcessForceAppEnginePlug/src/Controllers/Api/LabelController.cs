/*
 * Serves labels through ProcessForceController. It gives the base the backing table, a string Code
 * key, the object type name Label and UDO version V1.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.Label;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Label;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class LabelController : ProcessForceController<Label, ILabel, string>
    {
        protected override string TableName => "@CT_PF_OLAB";

        protected override string KeyName => "Code";

        protected override string ObjectType => "Label";

        protected override eUDOVersion UDOVersion => eUDOVersion.V1;
    }
}
