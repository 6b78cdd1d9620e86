/*
 * Serves input/output check lists through ProcessForceController. The overrides give the table, a
 * string Code key, the object type name and UDO version V2 for the generic controller to work
 * with.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.InputOutputCheckList;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.InputOutputCheckList;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class InputOutputCheckListController : ProcessForceController<InputOutputCheckList, IInputOutputCheckList, string>
    {
        protected override string TableName => "@CT_PF_OIOCH";

        protected override string KeyName => "Code";

        protected override string ObjectType => "InputOutputCheckList";

        protected override eUDOVersion UDOVersion => eUDOVersion.V2;
    }
}
