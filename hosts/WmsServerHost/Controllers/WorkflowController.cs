using System;
using System.Web.Http;
using CylaLia.Base;
using CylaLia.Base.Managers;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.UI.AppDescription;
using CylaLia.WebAPI.Model.UI.Workflows;

namespace CylaLia.Service.Host.Controllers
{
    /// <summary>
    /// The workflows that the start menu's remote actions fetch (the client's WorkflowManager.GetFromController: GET,
    /// the action's uri parameters as the query).
    /// </summary>
    public class WorkflowController : BaseController
    {
        /// <summary>
        /// A container's sub-menu: the TransactionContainerButton of WorkflowManager/XMLFiles/OtherControlFromXML.xml
        /// (type=Container, name = the button's Uid, which the configuration tool sets) opens the workflow stored under
        /// Container_{name} in the user's workflow template, as 087 saves it. Its object is the workflow's own
        /// (WorkflowID its Uid), which the client's stack and quit actions read.
        /// </summary>
        [HttpGet, Route("api/Workflow")]
        public Workflow Get(string type, string name)
        {
            if (!"Container".Equals(type, StringComparison.InvariantCultureIgnoreCase))
                throw new Exception("Workflow not found");
            var templateName = WorkflowTemplateManager.Manager.GetTemplateNameForUser(Connection);
            var workflow = WorkflowTemplateManager.Manager.GetContainer(Connection, templateName, name);
            if (workflow.DataBinding == null)
                workflow.DataBinding = new WorkflowBinding();
            if (workflow.DataBinding.Object == null)
                workflow.DataBinding.Object = new BusinessItem { WorkflowID = workflow.Uid };
            return workflow;
        }
    }
}
