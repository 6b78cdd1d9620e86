/*
 * Serves quality-control inspection levels through ProcessForceController by naming the backing
 * table, the string Code key column, the object type and UDO version V2 for the base class.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.QualityControl.InspectionLevel;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.InspectionLevel;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class InspectionLevelController : ProcessForceController<InspectionLevel, IInspectionLevel, string>
    {
        protected override string TableName => "@CT_PF_OILV";

        protected override string KeyName => "Code";

        protected override string ObjectType => "InspectionLevel";

        protected override eUDOVersion UDOVersion => eUDOVersion.V2;
    }
}
