/*
 * Connects the NCMR reason document and its interface to ProcessForceController, supplying only
 * the four settings the base declares for override.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.QualityControl.ReasonNcmr;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ReasonNcmr;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class ReasonNcmrController : ProcessForceController<ReasonNcmr, IReasonNcmr, string>
    {
        /// <summary>
        /// The table name is passed to the base class as a literal string.
        /// </summary>
        protected override string TableName => "@CT_PF_ORNN";

        /// <summary>
        /// The key column is Code, as in most controllers here; only VehicleInspection and
        /// WeightDocument use DocEntry.
        /// </summary>
        protected override string KeyName => "Code";

        protected override string ObjectType => "ReasonNcmr";

        protected override eUDOVersion UDOVersion => eUDOVersion._2015;
    }
}
