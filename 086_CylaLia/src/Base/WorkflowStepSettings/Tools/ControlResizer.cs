/*
 * Keeps an ordered list of form controls for layout; Resize does nothing here and is overridden to
 * reposition them, and the two queries report bottom edges (Top plus Height).
 */
using CylaLia.Base.WorkflowStepSettings.Factory;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.Base.WorkflowStepSettings.Tools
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

        public void RemoveControl(FactoryControl control)
        {
            _listControl.Remove(control);
        }

        public List<FactoryControl> GetListControl()
        {
            return _listControl;
        }

        public virtual void Resize()
        {
        }

        public int GetNextAvailableControlTop()
        {
            // Lowest bottom edge among all controls; Enumerable.Max throws
            // InvalidOperationException on an empty list.
            return _listControl.Max(prp => prp.Top + prp.Height);
        }

        public int GetLastControlTop()
        {
            // Bottom edge of the most recently added control, which may differ from
            // GetNextAvailableControlTop when controls are not added top to bottom; Last throws on
            // an empty list.
            var lastAdded = _listControl.Last();
            return lastAdded.Top + lastAdded.Height;
        }
    }
}
