/*
 * Collects factory controls in the order they are added and places them vertically. The base class
 * only stores the controls and reports bottom edges (Top + Height). ControlTopResizer stacks each
 * control below the one before it, starting from a fixed position and separated by a margin.
 * Positions come from list order and each control's current Height, so every control must be added
 * and sized before Resize is called.
 */
using CylaLia.Tools.WorkflowStepSettings.Factory;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.Tools.WorkflowStepSettings.Tools
{
    public class ControlResizer
    {
        protected List<FactoryControl> _listControl { get; set; }

        public ControlResizer()
        {
            _listControl = new List<FactoryControl>();
        }
        public void AddControl(FactoryControl control)
        {
            _listControl.Add(control);
        }
        public List<FactoryControl> GetListControl()
        {
            return _listControl;
        }
        public virtual void Resize() {}
        public int GetNextAvailableControlTop()
        {
            // Takes the largest bottom edge over all controls, whatever their order; LINQ Max
            // throws on an empty list.
            return _listControl.Max(prp => prp.Top + prp.Height);
        }
        public int GetLastControlTop()
        {
            // Uses the last added control, which can differ from GetNextAvailableControlTop when
            // list order does not match vertical order; Last throws on an empty list.
            FactoryControl control = _listControl.Last();
            return control.Top + control.Height;
        }
    }
    public class ControlTopResizer : ControlResizer
    {
        public int StartPosition { get; private set; }
        public int Margin { get; private set; }
        private int _actualTopPosition { get; set; } 
        public ControlTopResizer(int startPosition, int margin): base()
        {
            StartPosition = startPosition;
            // A margin of 0 is stored as -1. With start 10, margin 0 and heights of 20, the tops
            // come out as 10 and then 10+20-1 = 29.
            Margin = margin == 0 ? -1 : margin;
        }
        public override void Resize()
        {
            InitActualTopPosition();
            int listControlCount = _listControl.Count();
            // Starts at 1 because InitActualTopPosition has already placed the control at index 0.
            for (int i = 1; i < listControlCount; i++)
            {
                ResizeControl(i);
            }
        }
        private void InitActualTopPosition()
        {
            if (_listControl.Count > 0)
            {
                int marginTopPosition = Margin > 0 ? Margin : 0;
                _listControl[0].Top = _actualTopPosition = StartPosition + marginTopPosition;
            }
        }
        private void ResizeControl(int index)
        {
            FactoryControl lastControl = _listControl[index - 1];
            _listControl[index].Top = lastControl.Top + lastControl.Height + Margin;
        }
    }
}
