/*
 * Points a workflow's storage unit detail buttons at a given parent workflow. Edit finds the
 * SuDetails step and each listed image button. On each button it replaces the placeholder return
 * target of the first matching action with the parent id. For PickAndPack, when requested, it also
 * inserts a cloned refresh action second in that button's list.
 */
using CylaLia.Base.Extensions;
using CylaLia.Tools.Documents;
using CylaLia.WebAPI.Model.UI.AppDescription;
using CylaLia.WebAPI.Model.UI.Workflows;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.Base.WorkflowStepSettings.Tools.Transaction.AddExistingSU
{
    public class AddExistingSUWorkflowEditor
    {
        Workflow _workflow;
        string _parentWorkflowID;
        TransactionWMS _transactionWMS;

        private bool _addRefreshAction;
        private const string StorageUnitsDetailsStepName = "SuDetails";

        /// <summary>
        /// Uids of the buttons whose actions are rewired; any button that is absent or not of type
        /// 7 is skipped.
        /// </summary>
        List<string> _buttonsAffectingParentBO = new List<string>()
        {
            "btnSuDetailsAction1",
            "btnSuDetailsAction2",
            "btnRemoveSU"
        };

        public AddExistingSUWorkflowEditor(Workflow w, string parentWorkflowID, TransactionWMS transactionWMS,
            bool addRefreshAction = false)
        {
            _workflow = w;
            _parentWorkflowID = parentWorkflowID;
            _transactionWMS = transactionWMS;
            _addRefreshAction = addRefreshAction;
        }

        public void Edit()
        {
            // Edit expects a step named SuDetails, matched ignoring case; without one, stepToEdit
            // is null and reading its Items throws.
            var stepToEdit = _workflow.Steps.FirstOrDefault(prp =>
                prp.Name.Equals(StorageUnitsDetailsStepName, StringComparison.InvariantCultureIgnoreCase));
            foreach (var buttonName in _buttonsAffectingParentBO)
            {
                var button = stepToEdit.Items.Where(x => x.Type == 7 && x.Uid.EqualsICIC(buttonName))
                    .FirstOrDefault();
                if (button != null)
                {
                    var actionToEdit = button.Specyfic
                        .Actions.Where(x => x.Return.EqualsICIC("Workflow:[{Parent}].Object")).FirstOrDefault();
                    if (actionToEdit != null)
                    {
                        if (_addRefreshAction)
                        {
                            var additionalRefreshAction = GetAdditionalRefreshAction(_transactionWMS, actionToEdit);
                            if (additionalRefreshAction != null)
                            {
                                var actions = button.Specyfic.Actions.ToList();
                                // Index 1 is always valid here because actionToEdit came from this
                                // list, so the list has at least one action; the refresh action
                                // lands second whatever actionToEdit's own position.
                                actions.Insert(1, additionalRefreshAction);
                                button.Specyfic.Actions = actions.ToArray();
                            }
                        }

                        // For example, parent id PickAndPack gives Workflow:PickAndPack.Object.
                        actionToEdit.Return = $"Workflow:{_parentWorkflowID}.Object";
                    }
                }
            }
        }

        /// <summary>
        /// Returns null for any transaction other than PickAndPack, so nothing is inserted.
        /// Starting from a clone, it sets Url, Name and Return and the first parameter's value; at
        /// least one parameter must exist. A lone parameter gets a new second one appended, while
        /// an existing second one is overwritten.
        /// </summary>
        private ActionDescription GetAdditionalRefreshAction(TransactionWMS transactionWMS, ActionDescription actionToEdit)
        {
            ActionDescription result = null;
            if (transactionWMS == TransactionWMS.PickAndPack)
            {
                result = (ActionDescription)actionToEdit.Clone();
                result.Url = "api/pickandpack/refreshItemData";
                result.Name = "Refresh";
                result.Return = "Workflow:transferItem.Object";
                result.Parameters[0].Value = "Workflow:PickAndPack.Object";
                if (result.Parameters.Count() == 1)
                {
                    result.Parameters = result.Parameters.Concat(new[] { new ActionParameter() }).ToArray();
                }

                result.Parameters[1].Name = "p2";
                result.Parameters[1].Type = "content";
                result.Parameters[1].Value = "Workflow:transferItem.Object";
            }

            return result;
        }
    }
}
