/*
 * Gives the ProcessForceController base the table, Code key, object type and UDO version of the
 * simple production planning document and its interface.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.SimpleProductionPlanning;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.SimpleProductionPlanning;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class SimpleProductionPlanningController : ProcessForceController<SimpleProductionPlanning, ISimpleProductionPlanning, string>
    {
        protected override string TableName => "@CT_PF_OSPP";

        protected override string KeyName => "Code";

        protected override string ObjectType => "SimpleProductionPlanning";

        /// <summary>
        /// This document is declared with the 2008 UDO version, unlike most in this folder.
        /// </summary>
        protected override eUDOVersion UDOVersion => eUDOVersion._2008;
    }
}
