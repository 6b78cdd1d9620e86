/*
 * Splits one workflow step into a chain of pages, one per FactoryView, and adds a matching scanner
 * action for each extra page. Execute first rebuilds the Steps array through
 * PreparingPaginationView, then extends ScannerActions through PreparingPaginationViewScanner.
 * Both mutate the Workflow passed to the constructor, which GetResult returns afterwards. Page 0
 * keeps the original step's name and position. Page n gets the suffix "_n" and is appended after
 * all existing steps, and the navigation buttons and scanner actions refer to pages by these
 * names.
 */
using CylaLia.Base.Extensions;
using CylaLia.Base.WorkflowStepSettings.Factory;
using CylaLia.Tools.Documents;
using System.Linq;
using System.Collections.Generic;
using System;
using CylaLia.WebAPI.Model.UI.Workflows;
using CylaLia.WebAPI.Model.UI.AppDescription;

namespace CylaLia.Base.WorkflowStepSettings.Tools
{
    public class BuilderPagination : Factory.ICommand
    {
        private Workflow _workflow { get; set; }
        private List<FactoryView> _factoryViews { get; set; }
        private string _stepName { get; set; }

        public BuilderPagination(Workflow workflow, List<FactoryView> factoryViews, string stepName)
        {
            this._workflow = workflow;
            this._factoryViews = factoryViews;
            this._stepName = stepName;
        }

        public bool CanExecute()
        {
            return true;
        }

        public void Execute()
        {
            PreparingPaginationView();
            PreparingPaginationViewScanner();
        }

        public Workflow GetResult()
        {
            return _workflow;
        }
        private void PreparingPaginationView()
        {
            var countCreate = _factoryViews.Count;
            var step = GetStep(_stepName);
            // A single view fills the existing step in place, with no navigation buttons and no
            // extra scanner actions.
            if (countCreate == 1)
            {
                _workflow.Steps[step.Key] = _factoryViews[0].AddControlsToView(step.Value);
            }
            else
            {
                var steps = new List<Step>();
                // The template is cloned before page 0 adds its controls to the original step, and
                // each later page clones it again, so pages 1 onward start from this clone rather
                // than from the step page 0 filled.
                var stepClone = (step.Value as Step).Clone();
                // Example for step "Items" and three views: page 0 "Items" gets Next to "Items_1";
                // page 1 "Items_1" gets Next to "Items_2" and Back to "Items"; page 2 "Items_2"
                // gets only Back to "Items_1".
                for (int cnt = 0; cnt < countCreate; cnt++)
                {
                    if (cnt == 0)
                    {
                        _factoryViews[cnt].AddControls(TemplateControl.GoodsReceipt.Manager.GetBtnNextLocalNext(_stepName + "_" + (cnt + 1).ToString(), 146));
                        _workflow.Steps[step.Key] = _factoryViews[cnt].AddControlsToView(step.Value);
                        // The snapshot is taken after page 0 is written, so later pages are
                        // appended behind every existing step rather than next to the original.
                        steps = _workflow.Steps.ToList();
                        continue;
                    }

                    if (cnt < countCreate - 1)
                    {
                        _factoryViews[cnt].AddControls(TemplateControl.GoodsReceipt.Manager.GetBtnNextLocalNext(_stepName + "_" + (cnt + 1).ToString(), 193));
                    }
                    if (cnt == 1)
                    {
                        _factoryViews[cnt].AddControls(TemplateControl.GoodsReceipt.Manager.GetBtnBackLocalBack(_stepName, 146));
                    }
                    else
                    {
                        _factoryViews[cnt].AddControls(TemplateControl.GoodsReceipt.Manager.GetBtnBackLocalBack(_stepName + "_" + (cnt - 1).ToString(), 146));
                    }
                    var result = _factoryViews[cnt].AddControlsToView((stepClone as Step).Clone() as Step);
                    result.Name = result.Name + "_" + cnt.ToString();
                    steps.Add(result);
                }
                _workflow.Steps = steps.ToArray();
            }
        }
        private void PreparingPaginationViewScanner()
        {
            var countCreate = _factoryViews.Count;
            var scanners = _workflow.ScannerActions.ToList();

            var scanner = GetScanner(_stepName);
            // Starts at 1 because page 0 reuses the existing scanner action named after the step;
            // each clone takes its page's "_n" name.
            for (int cnt = 1; cnt < countCreate; cnt++)
            {
                var result = scanner.Value.Clone() as ActionDescription;
                result.Name = _stepName + "_" + cnt.ToString();
                scanners.Add(result);
            }
            _workflow.ScannerActions = scanners.ToArray();
        }
        private KeyValuePair<int, Step> GetStep(string stepName)
        {
            // The name match ignores case; the returned key is the step's array index, which
            // PreparingPaginationView uses to replace the step in place.
            var result = _workflow.Steps.FirstOrDefault(prp => prp.Name.Equals(stepName, StringComparison.InvariantCultureIgnoreCase));
            return new KeyValuePair<int, Step>(
                                    Array.IndexOf(_workflow.Steps, result), result
                                    );
        }
        private KeyValuePair<int, ActionDescription> GetScanner(string stepName)
        {
            var result = _workflow.ScannerActions.FirstOrDefault(prp => prp.Name.Equals(stepName, StringComparison.InvariantCultureIgnoreCase));
            return new KeyValuePair<int, ActionDescription>(
                                    Array.IndexOf(_workflow.ScannerActions, result), result
                                    );
        }
    }
}
