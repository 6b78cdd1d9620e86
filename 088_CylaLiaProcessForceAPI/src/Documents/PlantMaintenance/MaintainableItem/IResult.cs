/*
 * Declares one result row that pairs a point and an aspect, each with its id and description, with
 * a date, a confidence rating string, a Double result and its unit, a finding, a work order and a
 * completion value. Every field has a setter, descriptions included, which sets it apart from
 * IAspectPoint and ICondition, where descriptions are get-only. U_Completed is a String here,
 * while IChecklist types its U_Completed as YesNoType.
 */
namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem
{
    using System;
    using System.Collections.Generic;
    using CylaLia.AppEngine.DataAnnotations;
    using CylaLia.Core.DI.Database;
    using CylaLia.ProcessForce.API.Core;

    /// <summary>
    /// The child-bean attribute here names no ObjectCode, unlike the attributes on IAspectPoint,
    /// ICondition, IEffectiveMeter and IPoint, which each name one.
    /// </summary>
    [AppEngineUDOChildBean]
    public interface IResult : IUDOChildBean, IEnumerable<IResult>
    {
        #region Properties

        #region AppEngine
        /// <summary>
        /// Header values are settable and tagged AppEnginePropertyIgnore, matching IAspectPoint and
        /// ICondition.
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
        #region PointId
        /// <summary>UDF name: U_PointId</summary>
        String U_PointId { get; set; }
        #endregion

        #region PointDescription
        /// <summary>UDF name: U_PointDescription</summary>
        String U_PointDescription { get; set; }
        #endregion

        #region PointType
        /// <summary>UDF name: U_PointType</summary>
        String U_PointType { get; set; }
        #endregion

        #region PointTypeDescription
        /// <summary>UDF name: U_PointTypeDescription</summary>
        String U_PointTypeDescription { get; set; }
        #endregion

        #region Aspect
        /// <summary>UDF name: U_Aspect</summary>
        String U_Aspect { get; set; }
        #endregion

        #region AspectDescription
        /// <summary>UDF name: U_AspectDescription</summary>
        String U_AspectDescription { get; set; }
        #endregion

        #region Date
        /// <summary>UDF name: U_Date</summary>
        DateTime U_Date { get; set; }
        #endregion

        #region ConfidenceRating
        /// <summary>UDF name: U_ConfidenceRating</summary>
        String U_ConfidenceRating { get; set; }
        #endregion

        #region Result
        /// <summary>UDF name: U_Result</summary>
        Double U_Result { get; set; }
        #endregion

        #region Uom
        /// <summary>UDF name: U_Uom</summary>
        String U_Uom { get; set; }
        #endregion

        #region Finding
        /// <summary>UDF name: U_Finding</summary>
        String U_Finding { get; set; }
        #endregion

        #region WorkOrder
        /// <summary>UDF name: U_WorkOrder</summary>
        String U_WorkOrder { get; set; }
        #endregion

        #region Completed
        /// <summary>UDF name: U_Completed</summary>
        String U_Completed { get; set; }
        #endregion

        #endregion
        #endregion
    }
}
