/*
 * Holds a transaction number and two names; WMSFormId combines the names as "[A][B]", and a null
 * name gives empty brackets.
 */
namespace CylaLia.WebAPI.Client.Model.FormData
{
    public class CurrentFormData
    {
        public int WMSTransaction { get; set; }

        public string WMSFormId
        {
            get
            {
                return "[" + WorkflowName + "][" + WorkflowStepName + "]";
            }
        }

        public string WorkflowName { get; set; }

        public string WorkflowStepName { get; set; }
    }
}
