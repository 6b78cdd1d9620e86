/*
 * Reads the running workflow's name and current step name into a CurrentFormData object. It also
 * copies the bound BusinessItem's TransactionWMS value when that property exists. The workflow
 * comes from the WorkflowsService registered with the root work item.
 */
using CylaLia.WebAPI.Client.Model.FormData;
using NewWebAPIClients.Actions;
using OpenNETCF.IoC;
using CylaLia.WebAPI.Model.BusinessItem;
namespace CylaLia.WebAPI.Client.Service
{
    public class WMSFormDetailsService
    {
        public CurrentFormData GetCurrentWMSFormDetails()
        {
            var workflowsService = RootWorkItem.Services.Get<WorkflowsService>();
            // Without a registered service, the caller gets an empty form data object.
            if (workflowsService == null)
                return new CurrentFormData();
            var workflow = workflowsService.Workflow;

            var formData = new CurrentFormData();

            formData.WorkflowName = workflow.Name;
            formData.WorkflowStepName = workflow.Steps[workflow.CurrentStep].Name;

            var dataBindingObject = workflow.DataBinding.Object;
            if (dataBindingObject is BusinessItem)
            {
                // Checking the header first means the indexer below only runs when the property
                // exists.
                if (dataBindingObject.Header.Exists(pr => pr.Name.Equals("TransactionWMS")))
                {
                    formData.WMSTransaction = (int)dataBindingObject["TransactionWMS"];
                }
            }

            return formData;
        }
    }
}
