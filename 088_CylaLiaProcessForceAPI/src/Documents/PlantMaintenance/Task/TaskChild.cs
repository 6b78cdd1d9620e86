/*
 * Defines the codes for a task's two child record kinds: checklists and attachments.
 */
namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Task
{
    internal class TaskChild
    {
        public const string Checklists = "CT_PF_TSK1";
        public const string Attachments = "CT_PF_TSK4";
    }
}
