/*
 * Empty work item that inherits all its behaviour from the OpenNETCF IoC WorkItem.
 */
namespace NewWebAPIClients.WorkItems  {
    public class WorkflowWorkItem : OpenNETCF.IoC.WorkItem {

        public WorkflowWorkItem() :base() {
        }
    }
}
