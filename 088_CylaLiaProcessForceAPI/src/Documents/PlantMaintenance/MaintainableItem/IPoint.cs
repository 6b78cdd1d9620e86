/*
 * Declares one point row of a maintainable item, bound to child object code CT_PF_MIT4_CODE and
 * reached through IMaintainableItem.Points. A caller can set the point id, description and type, a
 * class code, U_MESIPCode, a technological set-up and three linked-item fields. The type
 * description, class description, U_MESIPDescription and U_MESIPCategory are get-only.
 * U_PointDescription and U_PointType have setters here, whereas IAspectPoint exposes both for
 * reading only.
 */
namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem
{
    using System;
    using System.Collections.Generic;
    using CylaLia.AppEngine.DataAnnotations;
    using CylaLia.Core.DI.Database;
    using CylaLia.ProcessForce.API.Core;

    /// <summary>
    /// As IEnumerable&lt;IPoint&gt;, the same reference also iterates over point rows.
    /// </summary>
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_MIT4_CODE")]
    public interface IPoint : IUDOChildBean, IEnumerable<IPoint>
    {
        /// <summary>
        /// Header values use the lowercase string and int aliases, which name the same types as
        /// String and Int32 elsewhere. All four are get-only and tagged AppEnginePropertyIgnore.
        /// </summary>
        [AppEnginePropertyIgnore]
        string Code { get; }

        [AppEnginePropertyIgnore]
        int LineId { get; }

        [AppEnginePropertyIgnore]
        string Object { get; }

        [AppEnginePropertyIgnore]
        int LogInst { get; }

        #region Properties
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
        String U_PointTypeDescription { get; }
        #endregion
        #region ClassCode
        /// <summary>UDF name: U_ClassCode</summary>
        String U_ClassCode { get; set; }
        #endregion
        #region ClassDescription
        /// <summary>UDF name: U_ClassDescription</summary>
        String U_ClassDescription { get; }
        #endregion
        #region MESIPCode
        /// <summary>UDF name: U_MESIPCode</summary>
        String U_MESIPCode { get; set; }
        #endregion
        #region MESIPDescription
        /// <summary>UDF name: U_MESIPDescription</summary>
        String U_MESIPDescription { get; }
        #endregion
        #region MESIPCategory
        /// <summary>UDF name: U_MESIPCategory</summary>
        String U_MESIPCategory { get; }
        #endregion
        #region TechnologicalSetUp
        /// <summary>UDF name: U_TechnologicalSetUp</summary>
        String U_TechnologicalSetUp { get; set; }
        #endregion
        #region LinkedMICode
        /// <summary>UDF name: U_LinkedMICode</summary>
        String U_LinkedMICode { get; set; }
        #endregion
        #region LinkedMIClassCode
        /// <summary>UDF name: U_LinkedMIClassCode</summary>
        String U_LinkedMIClassCode { get; set; }
        #endregion
        #region LinkedMICategory
        /// <summary>UDF name: U_LinkedMICategory</summary>
        String U_LinkedMICategory { get; set; }
        #endregion
        #endregion
    }
}
