/*
 * Declares the shape of one aspect-point row of a maintainable item, and IMaintainableItem exposes
 * it through its AspectPoints property. The interface extends IEnumerable<IAspectPoint>, so one
 * object stands both for a current row and for the sequence of rows of that type, and callers read
 * fields and iterate through the same reference. Apart from four header values, the row holds
 * user-defined fields. These are identifiers and codes a caller may set, a Double nominal value
 * with its unit of measure, and three lower and three upper Double thresholds, each paired with a
 * work-order string. U_AspectDescription, U_PointDescription, U_PointType and
 * U_PointTypeDescription are get-only, so they can be read but not assigned through this
 * interface, while U_Aspect and U_PointId have setters.
 */
namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem
{
    using System;
    using System.Collections.Generic;
    using CylaLia.AppEngine.DataAnnotations;
    using CylaLia.Core.DI.Database;
    using CylaLia.ProcessForce.API.Core;

    /// <summary>
    /// Binds this row type to the child object code CT_PF_MIT6_CODE, distinct from the codes on
    /// IEffectiveMeter (CT_PF_MIT1_CODE), IPoint (CT_PF_MIT4_CODE) and ICondition
    /// (CT_PF_MIT7_CODE).
    /// </summary>
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_MIT6_CODE")]
    public interface IAspectPoint : IUDOChildBean, IEnumerable<IAspectPoint>
    {
        #region Properties

        #region AppEngine
        /// <summary>
        /// Code, LineId, Object and LogInst are tagged AppEnginePropertyIgnore, which sets them
        /// apart from the U_ fields below. Each has a setter here, whereas IEffectiveMeter and
        /// IPoint expose the same header values for reading only.
        /// </summary>
        [AppEnginePropertyIgnore]
        String Code { get; set; }

        [AppEnginePropertyIgnore]
        Int32 LineId { get; set; }

        [AppEnginePropertyIgnore]
        String Object { get; set; }

        [AppEnginePropertyIgnore]
        Int32 LogInst { get; set; }
        #endregion

        #region UDF
        #region AspectPointId
        /// <summary>UDF name: U_AspectPointId</summary>
        String U_AspectPointId { get; set; }
        #endregion

        #region Description
        /// <summary>UDF name: U_Description</summary>
        String U_Description { get; set;
        }
        #endregion

        #region Date
        /// <summary>UDF name: U_Date</summary>
        DateTime U_Date { get; set; }
        #endregion

        #region Aspect
        /// <summary>UDF name: U_Aspect</summary>
        String U_Aspect { get; set; }
        #endregion

        #region AspectDescription
        /// <summary>UDF name: U_AspectDescription</summary>
        String U_AspectDescription { get; }
        #endregion

        #region MethodCode
        /// <summary>UDF name: U_MethodCode</summary>
        String U_MethodCode { get; set; }
        #endregion

        #region MethodClassCode
        /// <summary>UDF name: U_MethodClassCode</summary>
        String U_MethodClassCode { get; set; }
     	#endregion

        #region NominalValue
        /// <summary>UDF name: U_NominalValue</summary>
        Double U_NominalValue { get; set; }
        #endregion

        #region Uom
        /// <summary>UDF name: U_Uom</summary>
        String U_Uom { get; set; }
        #endregion

        #region MinExtreme
        /// <summary>UDF name: U_MinExtreme</summary>
        Double U_MinExtreme { get; set; }
        #endregion

        #region MinCritical
        /// <summary>UDF name: U_MinCritical</summary>
        Double U_MinCritical { get; set; }
        #endregion

        #region MinPreventive
        /// <summary>UDF name: U_MinPreventive</summary>
        Double U_MinPreventive { get; set; }
        #endregion

        #region MinStdWO
        /// <summary>UDF name: U_MinStdWO</summary>
        String U_MinStdWO { get; set; }
        #endregion

        #region MinPrevWO
        /// <summary>UDF name: U_MinPrevWO</summary>
        String U_MinPrevWO { get; set; }
        #endregion

        #region MinExtremeWO
        /// <summary>UDF name: U_MinExtremeWO</summary>
        String U_MinExtremeWO { get; set; }
        #endregion

        #region MaxExtreme
        /// <summary>UDF name: U_MaxExtreme</summary>
        Double U_MaxExtreme { get; set; }
        #endregion

        #region MaxCritical
        /// <summary>UDF name: U_MaxCritical</summary>
        Double U_MaxCritical { get; set; }
        #endregion

        #region MaxPreventive
        /// <summary>UDF name: U_MaxPreventive</summary>
        Double U_MaxPreventive { get; set; }
        #endregion

        #region MaxStdWO
        /// <summary>UDF name: U_MaxStdWO</summary>
        String U_MaxStdWO { get; set; }
        #endregion

        #region MaxPrevWO
        /// <summary>UDF name: U_MaxPrevWO</summary>
        String U_MaxPrevWO { get; set; }
        #endregion

        #region U_MaxExtremeWO
        /// <summary>UDF name: U_MaxExtremeWO</summary>
        String U_MaxExtremeWO { get; set; }
        #endregion

        #region PointId
        /// <summary>UDF name: U_PointId</summary>
        String U_PointId { get; set; }
        #endregion

        #region PointDescription
        /// <summary>UDF name: U_PointDescription</summary>
        String U_PointDescription { get; }
        #endregion

        #region PointType
        /// <summary>UDF name: U_PointType</summary>
        String U_PointType { get; }
        #endregion

        #region PointTypeDescription
        /// <summary>UDF name: U_PointTypeDescription</summary>
        String U_PointTypeDescription { get; }
        #endregion

        #region MESRWID
        /// <summary>UDF name: U_MESRWID</summary>
        String U_MESRWID { get; set; }
        #endregion


        #endregion
        #endregion
    }
}
