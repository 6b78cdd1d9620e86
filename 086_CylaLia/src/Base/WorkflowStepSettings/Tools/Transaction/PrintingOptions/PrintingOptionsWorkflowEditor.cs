/*
 * Adds a remote print action to the print button of a workflow's Options step. `Edit` finds the
 * step by name case-insensitively, then the item of `Type` 7 whose `Uid` matches `btnPrint`. It
 * builds one action named A1 from the URL and parameters given to the constructor and places it
 * ahead of the button's existing actions.
 */
using CylaLia.Base.Extensions;
using CylaLia.WebAPI.Model.UI.AppDescription;
using CylaLia.WebAPI.Model.UI.Workflows;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.Base.WorkflowStepSettings.Tools.Transaction.PrintingOptions
{
    public class PrintingOptionsWorkflowEditor
    {
        private CylaLia.WebAPI.Model.UI.Workflows.Workflow _workflow;
        private string _printingURL;
        private IEnumerable<ActionParameter> _printingActionParameters;
        private const string PrintingOptionsStepName = "Options";
        private const string PrintingButtonName = "btnPrint";

        public PrintingOptionsWorkflowEditor(CylaLia.WebAPI.Model.UI.Workflows.Workflow w, string printingURL, IEnumerable<ActionParameter> printingActionParameters)
        {
            _workflow = w;
            _printingURL = printingURL;
            _printingActionParameters = printingActionParameters;
        }

        public void Edit()
        {
            // Both lookups use `FirstOrDefault`, so only the first matching step and the first
            // matching button are edited.
            Item itm = _workflow.Steps.FirstOrDefault(
                     prp => prp.Name.Equals(PrintingOptionsStepName, System.StringComparison.InvariantCultureIgnoreCase))
                 .Items.FirstOrDefault(x => x.Type == 7 && x.Uid.EqualsICIC(PrintingButtonName));

            List<ActionDescription> actionDescriptions = new List<ActionDescription>();

            ActionDescription desc = new ActionDescription();
            desc.Type = "remote";
            desc.Name = "A1";
            desc.OnEvent = "3";
            desc.Url = _printingURL;
            List<ActionParameter> actionParameters = new List<ActionParameter>();
            // The parameters are copied into a new list, so later changes to the source enumerable
            // do not affect the stored array.
            foreach (var item in _printingActionParameters)
            {
                actionParameters.Add(item);
            }
            desc.Parameters = actionParameters.ToArray();

            // The new action goes first and the existing `Specyfic.Actions` follow in their
            // original order. Calling `Edit` twice therefore adds a second A1.
            actionDescriptions.Add(desc);
            actionDescriptions.AddRange(itm.Specyfic.Actions);

            itm.Specyfic.Actions = actionDescriptions.ToArray();

        }

    }
}
