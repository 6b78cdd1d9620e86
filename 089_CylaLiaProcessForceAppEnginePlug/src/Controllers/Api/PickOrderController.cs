/*
 * Binds the PickOrder model and IPickOrder interface to the generic ProcessForceController base
 * with an int key. It supplies the DocEntry key field and UDO version v2.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.PickOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickOrder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class PickOrderController : ProcessForceController<PickOrder, IPickOrder, int>
    {
        protected override string TableName => "@CT_PF_OPOR";
        protected override string KeyName => "DocEntry";
        protected override string ObjectType => "PickOrder";
        protected override eUDOVersion UDOVersion => eUDOVersion.v2;
    }
}
