/*
 * Binds the OrderlessProductionTemplate model and its interface to the generic
 * ProcessForceController base with a string key. It supplies the Code key field and UDO version v1
 * and adds no actions.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.OrderlessProductionTemplate;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OrderlessProductionTemplate;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class OrderlessProductionTemplateController : ProcessForceController<OrderlessProductionTemplate, IOrderlessProductionTemplate, string>
    {
        protected override string TableName => "@CT_PF_OPRT";
        protected override string KeyName => "Code";
        protected override string ObjectType => "OrderlessProductionTemplate";
        protected override eUDOVersion UDOVersion => eUDOVersion.v1;
    }
}
