/*
 * Describes a simple production plan: a header naming a plan code, name, resource and date, with a
 * child list of scheduled operations. Each operation line points to a manufacturing order by
 * document entry and to an operation by code, with a start time and remarks. Display-only names
 * for the resource, item and operation carry AppEnginePropertyIgnore. Its UDO attribute gives no
 * ObjectCode.
 */
using System;
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.SimpleProductionPlanning
{
    [AppEngineUDOBean(Ignore = false, ObjectType = "SimpleProductionPlanning", TableName = "@CT_PF_OSPP", UDOVersion = "UDO_10")]
    public interface ISimpleProductionPlanning : IUDOBean, IDisposable
    {
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; }

        string Name { get; }

        int DocEntry { get; }

        string U_SppCode { get; set; }

        string U_SppName { get; set; }

        string U_SppRscCode { get; set; }

        DateTime U_SppDate { get; set; }

        string Canceled { get; }

        string Object { get; }

        int LogInst { get; }

        int UserSign { get; }

        string Transfered { get; }

        [AppEnginePropertyIgnore]
        DateTime CreateDate { get; }

        [AppEnginePropertyIgnore]
        DateTime CreateTime { get; }

        [AppEnginePropertyIgnore]
        DateTime UpdateDate { get; }

        [AppEnginePropertyIgnore]
        DateTime UpdateTime { get; }

        [AppEnginePropertyIgnore]
        string DataSource { get; }

        /// <summary>
        /// Has no setter, so operation lines are changed through the collection rather than by
        /// replacing it.
        /// </summary>
        ISimpleProductionPlanningOperations Operations { get; }

        [AppEnginePropertyIgnore]
        string DS_RscName { get; }
    }

    /// <summary>
    /// The child bean attribute names no ObjectCode or Parent here.
    /// </summary>
    [AppEngineUDOChildBean]
    public interface ISimpleProductionPlanningOperations : IUDOChildBean, IEnumerable<ISimpleProductionPlanningOperations>
    {
        [AppEnginePropertyIgnore]
        string Code { get; }

        int LineId { get; }

        string Object { get; }

        int LogInst { get; }

        /// <summary>
        /// Repeats the header's plan code on each line, which ties the line to its plan.
        /// </summary>
        string U_SppCode { get; set; }

        /// <summary>
        /// Stored as an int document entry, unlike U_OprCode, which is a string code.
        /// </summary>
        int U_MorDocEntry { get; set; }

        string U_OprCode { get; set; }

        DateTime U_StartTime { get; set; }

        string U_Remarks { get; set; }

        [AppEnginePropertyIgnore]
        string DS_MorItemCode { get; }

        [AppEnginePropertyIgnore]
        string DS_OprName { get; }
    }
}
