/*
 * Describes an aspect row of a maintainable item: which aspect is measured and by which method,
 * each with a class, plus a nominal value in a unit and limit bands on both sides. Description
 * fields have no setter and are read alongside the codes they describe.
 */
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem
{
    /// <summary>
    /// Ascpect's item detail object.
    /// </summary>
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_MIT5_CODE")]
    public interface IAspect : IUDOChildBean, IEnumerable<IAspect>
    {
        [AppEnginePropertyIgnore]
        new string Code { get; }

        [AppEnginePropertyIgnore]
        new int LineId { get; }

        [AppEnginePropertyIgnore]
        new string Object { get; }

        [AppEnginePropertyIgnore]
        new int LogInst { get; }

        string U_Aspect { get; set; }

        string U_AspectDescription { get; }

        string U_AspectClassCode { get; set; }

        string U_AspectClassDescription { get; }

        string U_MethodCode { get; set; }

        string U_MethodDescription { get; }

        string U_MethodClassCode { get; set; }

        string U_MethodClassDescription { get; }

        double U_NominalValue { get; set; }

        string U_Uom { get; set; }

        /// <summary>
        /// The lower side has three limit values, extreme, critical and preventive, and three WO
        /// fields named Std, Prev and Extreme; the upper side below repeats the same layout.
        /// </summary>
        double U_MinExtreme { get; set; }

        double U_MinCritical { get; set; }

        double U_MinPreventive { get; set; }

        string U_MinStdWO { get; set; }

        string U_MinPrevWO { get; set; }

        string U_MinExtremeWO { get; set; }

        double U_MaxExtreme { get; set; }

        double U_MaxCritical { get; set; }

        double U_MaxPreventive { get; set; }

        string U_MaxStdWO { get; set; }

        string U_MaxPrevWO { get; set; }

        string U_MaxExtremeWO { get; set; }
    }
}
