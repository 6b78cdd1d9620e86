/*
 * Connects the weight log document and its interface to the ProcessForceController base through
 * four overrides for table, key, object type and UDO version.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents._Production_Planing_._Manufacturing_Order_.WeightProcess;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WeightProcess;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    /// <summary>
    /// The third generic argument is int while the key column stays Code.
    /// </summary>
    public class WeightLogController : ProcessForceController<WeightLog, IWeightLog, int>
    {
        protected override string TableName => "@CT_PF_OWLG";

        protected override string KeyName => "Code";

        protected override string ObjectType => "WeightLog";

        protected override eUDOVersion UDOVersion => eUDOVersion._2015;
    }
}
