/*
 * Serves inventory registers through ProcessForceController with an integer DocEntry key and UDO
 * version V1. Its object type string is InventoryRegistry, which differs from the class name, and
 * it is kept as written.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.InventoryRegister;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.InventoryRegister;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class InventoryRegisterController : ProcessForceController<InventoryRegister, IInventoryRegister, int>
    {
        protected override string TableName => "@CT_PF_OIRG";

        protected override string KeyName => "DocEntry";

        protected override string ObjectType => "InventoryRegistry";

        protected override eUDOVersion UDOVersion => eUDOVersion.V1;
    }
}
