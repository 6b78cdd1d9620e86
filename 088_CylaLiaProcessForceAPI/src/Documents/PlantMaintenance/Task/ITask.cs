/*
 * Declares the Task document header, tagged with object type Task, object code CT_PF_Task and
 * table @CT_PF_OTSK, with Code as master key. Its child lines are Checklists, typed as the Task
 * IChecklist from this namespace, and Attachments, which alone is marked AppEnginePropertyIgnore.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Threading.Tasks;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Task
{
    [AppEngineUDOBeanAttribute(ObjectType = "Task", ObjectCode = "CT_PF_Task", TableName = "@CT_PF_OTSK")]
    public interface ITask:IUDOBean
    {
        //HEADER
        #region Properties
        [AppEngineProperty(IsMasterKey = true)]
        string Code {  get; set;}
        string U_Description { get; set; }
        string U_Class { get; set; }
        string U_Trade { get; set; }
        TimeSpan U_EstimatedDuration { get; set; }
        /// <summary>
        /// This string sits beside the TimeSpan U_EstimatedDuration, and nothing in this contract
        /// keeps the two in step.
        /// </summary>
        string DS_EstimatedDurationString { get; set; }
        int U_PeopleRequired { get; set; }


        YesNoType U_OutOfService { get; set; }
        string U_Language { get; set; }
        YesNoType U_PrintWithDocument { get; set; }
        string U_Instructions { get; set; }
        string U_Remarks { get; set; }
        #endregion

        //ROWS
        IChecklist Checklists  { get; set; }

        [AppEnginePropertyIgnore()]
        IAttachment Attachments { get; set; }





    }
}
