/*
 * Binds the PickReceipt model and IPickReceipt interface to the generic ProcessForceController
 * base with an int key. It supplies the DocEntry key field and UDO version v2 and adds no actions.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.PickReceipt;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickReceipt;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
 public class PickReceiptController : ProcessForceController<PickReceipt, IPickReceipt, int>
    {
        protected override string TableName => "@CT_PF_OPRE";
        protected override string KeyName => "DocEntry";
        protected override string ObjectType => "PickReceipt";
        protected override eUDOVersion UDOVersion => eUDOVersion.v2;
    }
}
