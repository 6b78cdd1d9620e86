/*
 * Binds the OrderlessProductionDocument model and its interface to the generic
 * ProcessForceController base with an int key and the DocEntry key field.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.OrderlessProductionDocument;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OrderlessProductionDocument;
using System.Web.Http;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
public class OrderlessProductionDocumentController : ProcessForceController<OrderlessProductionDocument, IOrderlessProductionDocument, int>
    {
        protected override string TableName => "@CT_PF_OPRD";
        protected override string KeyName => "DocEntry";
        /// <summary>
        /// The object type is OrderlessProduction, without the Document suffix of the class name.
        /// </summary>
        protected override string ObjectType => "OrderlessProduction";
        protected override eUDOVersion UDOVersion => eUDOVersion.v2;
    }
}
