/*
 * Declares one condition row of a maintainable item, bound to child object code CT_PF_MIT7_CODE
 * and reached through IMaintainableItem.Conditions. Each row pairs a settable point type, aspect
 * and condition code with a get-only description of each, plus a settable condition class.
 */
namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem
{
    using System;
    using System.Collections.Generic;
    using CylaLia.AppEngine.DataAnnotations;
    using CylaLia.Core.DI.Database;
    using CylaLia.ProcessForce.API.Core;

    /// <summary>
    /// As IEnumerable&lt;ICondition&gt;, the same object serves as one row and as the sequence of
    /// condition rows.
    /// </summary>
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_MIT7_CODE")]
    public interface ICondition : IUDOChildBean, IEnumerable<ICondition>
    {
        #region Properties

        #region AppEngine
        /// <summary>
        /// Header values are settable here, as in IAspectPoint and IResult, and tagged
        /// AppEnginePropertyIgnore, which keeps them apart from the U_ fields.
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
        #region PointType
        /// <summary>UDF name: U_PointType</summary>
        String U_PointType { get; set; }
        #endregion

        #region PointTypeDescription
        /// <summary>UDF name: U_PointTypeDescription</summary>
        String U_PointTypeDescription { get; }
        #endregion

        #region Aspect
        /// <summary>UDF name: U_Aspect</summary>
        String U_Aspect { get; set; }
        #endregion

        #region AspectDescription
        /// <summary>UDF name: U_AspectDescription</summary>
        String U_AspectDescription { get; }
        #endregion

        #region Condition
        /// <summary>UDF name: U_Condition</summary>
        String U_Condition { get; set; }
        #endregion

        #region ConditionDescription
        /// <summary>UDF name: U_ConditionDescription</summary>
        String U_ConditionDescription { get; }
        #endregion

        #region ConditionClass
        /// <summary>UDF name: U_ConditionClass</summary>
        String U_ConditionClass { get; set; }
        #endregion
        #endregion
        #endregion
    }
}
