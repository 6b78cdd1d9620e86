/*
 * Runs a step-by-step workflow. It holds an ordered list of steps, the current step index and a
 * stack of visited indices used for going back. Start and Next move forward, skipping every step
 * whose condition WorkflowTools reports as true against DataBinding.Object, so DataBinding must be
 * set before stepping. Back and Root unwind the history stack. Clone copies the steps, actions,
 * tooltips, binding and history into a separate workflow.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System;
using CylaLia.WebAPI.Model.UI.AppDescription;

namespace CylaLia.WebAPI.Model.UI.Workflows
{
    public class Workflow : ICloneable
    {
        private List<Step> _steps = new List<Step>();

        /// <summary>
        /// History of the indices left by Next, with the most recent on top; Start clears it.
        /// </summary>
        private Stack<int> _lastSteps = new Stack<int>();

        private string _uid = "";

        public Workflow()
        {
            Uid = "";
            Name = "";
        }

        public int CurrentStep { get; set; }

        public int LastStep
        {
            get
            {
                if (_lastSteps.Count > 0)
                    return _lastSteps.Peek();
                else
                    return -1;
            }
        }

        [XmlArray("Steps")]
        [XmlArrayItem("Step")]
        public Step[] Steps
        {
            get
            {
                // Each read builds a new array, so changing its elements' positions does not
                // change the list.
                return _steps.ToArray();
            }
            set
            {
                _steps.Clear();
                _steps.AddRange(value);
            }
        }

        [XmlArray("ScannerActions")]
        [XmlArrayItem("action")]
        public ActionDescription[] ScannerActions { get; set; }
        [XmlArray("ToolTips")]
        [XmlArrayItem("ToolTip")]
        public Tooltip[] ToolTips { get; set; }

        public WorkflowBinding DataBinding { get; set; }

        public string Uid
        {
            get
            {
                // An empty uid falls back to Name and is stored in the field once read.
                if (string.IsNullOrEmpty(_uid))
                    _uid = Name;
                return _uid;
            }
            set
            {
                _uid = value;
            }
        }

        [XmlAttribute("uid")]
        public string Name { get; set; }

        public int Start()
        {
            int start = GetNextStep(0);

            CurrentStep = start;
            _lastSteps.Clear();

            return start;
        }
        /// <summary>
        /// Advances from startStep past each step whose condition holds and returns the first step
        /// whose condition fails, or Steps.Length once the end is passed. Example: with four steps
        /// where steps 0 and 1 hold, GetNextStep(0) returns 2; if only step 3 holds, GetNextStep(3)
        /// returns 4.
        /// </summary>
        private int GetNextStep(int startStep)
        {
            int start = startStep;
            int nextStep = 0;
            if (start >= Steps.Length)
                return start;
            nextStep = CheckStepCondition(start);
            while (start != nextStep && nextStep < Steps.Length)
            {
                start = nextStep;
                nextStep = CheckStepCondition(start);
            }
            start = nextStep;
            return start;
        }

        public int Next()
        {
            int nextStep = CurrentStep + 1;
            nextStep = GetNextStep(nextStep);
            // The step being left is pushed so that Back can return to it.
            _lastSteps.Push(CurrentStep);
            CurrentStep = nextStep;

            return CurrentStep;
        }

        private int CheckStepCondition(int step)
        {
            Step currentStep = Steps[step];
            if (WorkflowTools.CheckStepCondition(DataBinding.Object, currentStep.Condition))
                step++;
            return step;
        }

        public int Back()
        {
            if (_lastSteps.Count != 0)
            {
                CurrentStep = _lastSteps.Pop();
                // Keeps popping while the restored step's condition holds, so steps that would now
                // be skipped are passed over; the last entry popped is kept even if its condition
                // holds.
                while (_lastSteps.Count > 0)
                {
                    if (!WorkflowTools.CheckStepCondition(DataBinding.Object, Steps[CurrentStep].Condition))
                        break;
                    CurrentStep = _lastSteps.Pop();
                }
            }
            return CurrentStep;
        }

        public int Root()
        {
            // Unwinds to the oldest entry, the step that Next first left after Start; with an
            // empty history CurrentStep is unchanged.
            while (_lastSteps.Count > 0)
            {
                CurrentStep = _lastSteps.Pop();
            }

            return CurrentStep;
        }

        #region ICloneable Members

        public object Clone()
        {
            Workflow result = MemberwiseClone() as Workflow;
            // The list is copied before the Steps setter below clears and refills it, so the
            // original's list stays intact.
            result._steps = new List<Step>(_steps);
            // A stack enumerates top first, so reversing before the constructor pushes the items
            // keeps the same top in the copy.
            result._lastSteps = new Stack<int>(_lastSteps.Reverse());
            if (DataBinding != null )
                result.DataBinding = DataBinding.Clone() as WorkflowBinding;
            if (ScannerActions != null)
                result.ScannerActions = ScannerActions.Select(p => p.Clone() as ActionDescription).ToArray();
            if (Steps != null)
                result.Steps = Steps.Select(p => p.Clone() as Step).ToArray();
            if (ToolTips != null)
                result.ToolTips = ToolTips.Select(p => p.Clone() as Tooltip).ToArray();
            return result;
        }

        #endregion
    }
}
