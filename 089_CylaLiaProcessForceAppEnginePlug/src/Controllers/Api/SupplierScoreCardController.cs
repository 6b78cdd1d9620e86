/*
 * Binds the supplier scorecard document and its interface to ProcessForceController, naming the
 * table, key column, object type and UDO version for the base.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.Other.SupplierScoreCard;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.SupplierScoreCard;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class SupplierScoreCardController : ProcessForceController<SupplierScoreCard, ISupplierScoreCard, string>
    {
        /// <summary>
        /// Its table name is passed to the base class as a literal string.
        /// </summary>
        protected override string TableName => "@CT_PF_BSSC";

        protected override string KeyName => "Code";

        protected override string ObjectType => "SupplierScoreCard";

        protected override eUDOVersion UDOVersion => eUDOVersion._2015;
    }
}
