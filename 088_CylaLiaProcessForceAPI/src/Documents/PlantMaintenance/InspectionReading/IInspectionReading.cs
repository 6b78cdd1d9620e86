/*
 * Defines an inspection reading: one checkpoint result linked through U_MICode, a maintenance
 * order line and, optionally, U_MESIPCode. Unlike the code-keyed master records it is a numbered
 * document keyed by DocEntry, and most of its system header fields are read-only. A reading
 * records a value with date, time and unit, the checkpoint's type, scope and finding, follow-up
 * settings and the order's status. CloseCheckPoint acts on the reading, while U_Status tracks
 * Started or Closed.
 */
using System;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Enumerators;


namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.InspectionReading
{
    /// <summary>
    /// Reading object.
    /// </summary>
    [AppEngineUDOBean(Ignore = false, ObjectType = "InspectionReading", ObjectCode = "CT_PF_InspectionRead", TableName = "@CT_PF_OIRD")]
    public interface IInspectionReading : IUDOBean
    {
        [AppEngineProperty(IsMasterKey = true)]
        int DocEntry { get; }
        int DocNum { get; set; }

        int Period { get; }
        int Instance { get; }
        int Series { get; set; }
        string Handwrtten { get; }
        string Canceled { get; }
        string Object { get; }
        int LogInst { get; }
        int UserSign { get; }
        string Transfered { get; }
        string Status { get; }

        /// <summary>
        /// Creation and update stamps and the data source can be read but are kept out of property
        /// mapping.
        /// </summary>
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

        string U_MICode { get; set; }

        double U_Value { get; set; }

        YesNoType U_ConfirmZero { get; set; }

        string U_MaintenanceOrder { get; set; }

        string U_MESIPCode { get; set; }

        int U_MaintenanceOrderCheckpointLineNum { get; set; }

        string U_FollowUpMaintenanceOrder { get; set; }

        /// <summary>
        /// Date and time are separate fields, each typed as DateTime.
        /// </summary>
        DateTime U_Date { get; set; }

        DateTime U_Time { get; set; }

        string U_AspectPointId { get; set; }

        string U_UoM { get; set; }

        InspectionReadingStatus U_Status { get; set; }

        string U_CheckCode { get; set; }

        string U_CheckScope { get; set; }

        CheckpointType U_CheckpointType { get; set; }

        string U_FindCode { get; set; }


        YesNoType U_RequiredEntry { get; set; }

        YesNoType U_Done { get; set; }

        YesNoType U_FollowUp { get; set; }

        FollowUpSource U_SourceFollowUp { get; set; }

        string U_Critical { get; set; }

        string U_TemplateMainOrder { get; set; }

        MaintenanceOrderStatus U_MainOrderStatus { get; set; }

        /// <summary>
        /// Held as a plain string, not as the MaintenanceOrderPriority enum.
        /// </summary>
        string U_MainOrderPriority { get; set; }

        string U_Memo { get; set; }

        string U_Remarks { get; set; }

        void CloseCheckPoint();
    }
}
