/*
 * Declares one effective-meter row of a maintainable item, bound to child object code
 * CT_PF_MIT1_CODE and reached through IMaintainableItem.EffectiveMeters. Only three fields can be
 * assigned through it: the meter type U_EMType, the YesNoType flag U_Inherited, and
 * U_AspectPointId, which shares its name with the identifier on IAspectPoint. Every other field is
 * get-only, so callers can read but not write it here. These fields are the type name, meter unit,
 * physical item code, entry type, reading, derived reading, the two usage totals, reading
 * document, maintenance order and last reading date.
 */
namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem
{
    using System;
    using System.Collections.Generic;
    using CylaLia.AppEngine.DataAnnotations;
    using CylaLia.Core.DI.Database;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading;
    using CylaLia.ProcessForce.API.Enumerators;

    /// <summary>
    /// Extends IEnumerable&lt;IEffectiveMeter&gt;, so one object is both a row and the sequence of
    /// meter rows.
    /// </summary>
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_MIT1_CODE")]
    public interface IEffectiveMeter : IUDOChildBean, IEnumerable<IEffectiveMeter>
    {
        #region Properties

        #region AppEngine
        /// <summary>
        /// Unlike IAspectPoint, the header values Code, LineId, Object and LogInst are get-only, so
        /// code working through this interface cannot reassign a row's identity.
        /// </summary>
        [AppEnginePropertyIgnore]
        String Code { get; }

        [AppEnginePropertyIgnore]
        Int32 LineId { get; }

        [AppEnginePropertyIgnore]
        String Object { get; }

        [AppEnginePropertyIgnore]
        Int32 LogInst { get; }
        #endregion

        #region UDF
        #region EMType
        /// <summary>UDF name: U_EMType</summary>
        String U_EMType { get; set; }
        #endregion

        #region TypeName
        /// <summary>UDF name: U_TypeName</summary>
        String U_TypeName { get; }
        #endregion

        #region MeterUnit
        /// <summary>UDF name: U_MeterUnit</summary>

        String U_MeterUnit { get; }
        #endregion

        #region Inherited
        /// <summary>UDF name: U_Inherited</summary>
        YesNoType U_Inherited { get; set; }
        #endregion

        #region PhysicalMICode
        /// <summary>UDF name: U_PhysicalMICode</summary>
        String U_PhysicalMICode { get; }
        #endregion

        #region EntryType
        /// <summary>UDF name: U_EntryType</summary>
        EntryType U_EntryType { get; }
        #endregion

        #region Reading
        /// <summary>UDF name: U_Reading</summary>
        Double U_Reading { get; }
        #endregion

        #region DerivedReading
        /// <summary>UDF name: U_DerivedReading</summary>
        Double U_DerivedReading { get; }
        #endregion

        #region TotalUsageSinceInstall
        /// <summary>UDF name: U_TotalUsage</summary>
        Double U_TotalUsage { get; }
        #endregion

        #region UsageSinceInstall
        /// <summary>UDF name: U_UsageSinceInstall</summary>
        Double U_UsageSinceInstall { get; }
        #endregion

        #region AspectPointId
        /// <summary>UDF name: U_AspectPointId</summary>
        String U_AspectPointId { get; set; }
        #endregion

        #region AspectPointDescription
        /// <summary>UDF name: U_AspectPointDescription</summary>
        String U_AspectPointDescription { get; }
        #endregion

        #region ReadingDocNo
        /// <summary>UDF name: U_ReadingDocNo</summary>
        String U_ReadingDocNo { get; }
        #endregion

        #region MaintenanceOrder
        /// <summary>UDF name: U_MaintenanceOrder</summary>
        String U_MaintenanceOrder { get; }
        #endregion

        #region LastReadingDate
        /// <summary>UDF name: U_LastReadingDate</summary>
        DateTime U_LastReadingDate { get; }
        #endregion
        #endregion
        #endregion
    }
}
