/*
 * Binds the weight process document to ProcessForceController, keyed by DocEntry with an int key
 * type, and supplies its table, object type and UDO version.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents._Production_Planing_._Manufacturing_Order_.WeightProcess;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WeightProcess;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class WeightDocumentController : ProcessForceController<WeightDocument, IWeightDocument, int>
    {
        protected override string TableName => "@CT_PF_OWDC";

        /// <summary>
        /// DocEntry is used as the key column, as in VehicleInspectionController.
        /// </summary>
        protected override string KeyName => "DocEntry";

        protected override string ObjectType => "WeightDocument";

        protected override eUDOVersion UDOVersion => eUDOVersion._2015;
    }
}
