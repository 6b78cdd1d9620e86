/*
 * Serves manufacturing orders through ProcessForceController. Orders are keyed by an integer
 * DocEntry column, and the overrides supply the backing table, the object type name and UDO
 * version V2 to the generic base.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class ManufacturingOrderController : ProcessForceController<ManufacturingOrder, IManufacturingOrder, int>
    {
        protected override string TableName => "@CT_PF_OMOR";

        protected override string KeyName => "DocEntry";

        protected override string ObjectType => "ManufacturingOrder";

        protected override eUDOVersion UDOVersion => eUDOVersion.V2;
    }
}
