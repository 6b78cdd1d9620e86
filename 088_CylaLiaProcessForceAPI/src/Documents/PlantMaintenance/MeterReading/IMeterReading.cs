/*
 * Declares the meter reading document, bound to CT_PF_MeterRead and table @CT_PF_OMRD. Its key is
 * the read-only DocEntry rather than a string Code. It carries the reading, usage totals for the
 * effective and physical meters, links to maintenance orders and checkpoints, and last-reading and
 * turnover data. Two parameterless void methods, CloseCheckPoint and SaveMeterData, are its only
 * operations; the rest are properties, with inheritance rows as the single child collection.
 */
using System;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading
{
    [AppEngineUDOBeanAttribute(Ignore = false, ObjectType = "MeterReading", ObjectCode = "CT_PF_MeterRead", TableName = "@CT_PF_OMRD")]
    public interface IMeterReading : IUDOBean
    {
        /// <summary>
        /// The key here is an Int32 DocEntry, so no new Code declaration is needed; DocNum and
        /// Series remain settable.
        /// </summary>
        [AppEnginePropertyAttribute(IsMasterKey = true)]
        Int32 DocEntry { get; }

        Int32 DocNum { get; set; }

        /// <summary>
        /// Period, Instance and the flag and audit members below that carry the ignore attribute
        /// are get-only, so they can be read but not written.
        /// </summary>
        [AppEnginePropertyIgnoreAttribute]
        Int32 Period { get; }

        [AppEnginePropertyIgnoreAttribute]
        Int32 Instance { get; }

        Int32 Series { get; set; }


        [AppEnginePropertyIgnoreAttribute]
        String Handwrtten { get; }

        [AppEnginePropertyIgnoreAttribute]
        String Canceled { get; }

        [AppEnginePropertyIgnoreAttribute]
        String Object { get; }

        [AppEnginePropertyIgnoreAttribute]
        Int32 LogInst { get; }

        /// <summary>
        /// These three are get-only like the audit fields but lack the ignore attribute.
        /// </summary>
        Int32 UserSign { get; }
        String Transfered { get; }
        String Status { get; }

        [AppEnginePropertyIgnoreAttribute]
        DateTime CreateDate { get; }

        [AppEnginePropertyIgnoreAttribute]
        DateTime CreateTime { get; }

        [AppEnginePropertyIgnoreAttribute]
        DateTime UpdateDate { get; }

        [AppEnginePropertyIgnoreAttribute]
        DateTime UpdateTime { get; }

        [AppEnginePropertyIgnoreAttribute]
        String DataSource { get; }

        String U_MICode { get; set; }
        /// <summary>
        /// EntryType is stored through its code table, so Difference is kept as D.
        /// </summary>
        EntryType U_EntryType { get; set; }

        double U_Reading { get; set; }

        double U_DerivedReading { get; set; }

        double U_TotalUsage { get; set; }

        double U_UsageSinceInstall { get; set; }

        double U_PhysicalMeterCurrentUsage { get; set; }

        double U_PhysicalMeterTotalUsage { get; set; }

        String U_MaintenanceOrder { get; set; }

        Int32 U_MaintenanceOrderCheckpointLineNum { get; set; }

        String U_FollowUpMaintenanceOrder { get; set; }

        DateTime U_Date { get; set; }

        DateTime U_Time { get; set; }

        String U_PhysicalMICode { get; set; }

        /// <summary>
        /// U_Meter takes Effective or Physical, stored as E and P.
        /// </summary>
        Meter U_Meter { get; set; }
        String U_MeterType { get; set; }
        String U_MeterUnit { get; set; }
        MeterReadingStatus U_Status { get; set; }
        String U_CheckCode { get; set; }
        String U_CheckScope { get; set; }
        CheckpointType U_CheckpointType { get; set; }
        String U_FindCode { get; set; }
        YesNoType U_RequiredEntry { get; set; }
        YesNoType U_Done { get; set; }
        YesNoType U_FollowUp { get; set; }
        FollowUpSource U_SourceFollowUp { get; set; }
        YesNoType U_IsCorrection { get; set; }
        String U_TemplateMainOrder { get; set; }
        MaintenanceOrderStatus U_MainOrderStatus { get; set; }
        String U_MainOrderPriority { get; set; }
        String U_Memo { get; set; }
        String U_Remarks { get; set; }
        /// <summary>
        /// Records the origin using the CreatedFromType codes; for example,
        /// MaintenanceOrderCheckPoint is stored as MOC.
        /// </summary>
        CreatedFromType U_CreatedFromType { get; set; }
        double U_LastReading { get; set; }
        String U_LastReadingDocument { get; set; }
        double U_CalculatedCurrentReading { get; set; }
        Int32 U_NumberTurnsOver { get; set; }
        Int32 U_ReadingsOrder { get; set; }
        double U_MaxValue { get; set; }
        /// <summary>
        /// Both methods take no arguments and return nothing, so any outcome shows only through
        /// properties or storage that the implementation changes.
        /// </summary>
        void CloseCheckPoint();
        void SaveMeterData();

        #region UDChilds

        /// <summary>
        /// Iterate this value to visit each IInheritence row.
        /// </summary>
        IInheritence Inheritences { get; set; }

        #endregion
    }
}
