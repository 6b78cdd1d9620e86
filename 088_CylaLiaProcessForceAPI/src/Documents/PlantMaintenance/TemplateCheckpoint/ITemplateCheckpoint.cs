/*
 * Declares the data contract for a template checkpoint record. It is a master-keyed row described
 * by the attribute on the interface, with flat U_ fields, two child collections for findings and
 * checkpoint values, three DS_ properties and one parameterless update method. This interface only
 * fixes the shape that implementations and callers share.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.TemplateCheckpoint
{
    [AppEngineUDOBean(Ignore = false, ObjectType = "TemplateCheckpoint", ObjectCode = "CT_PF_TempCheck", TableName = "@CT_PF_OTCH")]
    public interface ITemplateCheckpoint : IUDOBean
    {
        /// <summary>
        /// Code is the master key and is settable, while Name below is read-only through this
        /// interface.
        /// </summary>
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; set; }
        
        string Name { get; }
        
        string U_CheckScope { get; set; }

        CheckpointType U_Type { get; set; }

        string U_MIClass { get; set; }

        string U_MICategory { get; set; }

        string U_MICode { get; set; }

        string U_MIName { get; set; }

        string U_MeterType { get; set; }

        string U_Aspect { get; set; }

        string U_AspectDescription { get; set; }

        string U_PointType { get; set; }

        string U_PointTypeDescription { get; set; }
        
        string U_UoM  { get; set; }

        string U_Remarks { get; set; }

        YesNoType U_RequiredEntry { get; set; }

        YesNoType U_Done { get; set; }

        YesNoType U_FollowUp { get; set; }

        FollowUpSource U_SourceFollowUp { get; set; }

        string U_TemplateMainOrder { get; set; }

        MaintenanceOrderStatus U_MainOrderStatus { get; set; }

        string U_MainOrderPriority { get; set; }

        string U_Memo { get; set; }

        /// <summary>
        /// Findings and CheckPointValues each hold a whole child collection as a single object of
        /// the child interface type.
        /// </summary>
        IFindings Findings { get; set; }

        ICheckPointValues CheckPointValues { get; set; }

        EntryType DS_EntryType { get; set; }

        string DS_PhysicalMICode { get; set; }

        string DS_MeterUnit { get; set; }

        /// <summary>
        /// Takes no arguments and returns nothing, so its effect is visible only through the
        /// instance's state.
        /// </summary>
        void UpdateDatasourcesEntryTypeAndUoM();
    }
}
