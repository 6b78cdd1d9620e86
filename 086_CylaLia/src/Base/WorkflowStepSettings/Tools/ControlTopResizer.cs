/*
 * Stacks the controls vertically in list order, placing each one Margin below the bottom edge of
 * the one before it.
 */
using System.Linq;

namespace CylaLia.Base.WorkflowStepSettings.Tools
{
    public class ControlTopResizer : ControlResizer
    {
        public int StartPosition { get; private set; }
        public int Margin { get; private set; }

        private int _actualTopPosition { get; set; }

        public ControlTopResizer(int startPosition, int margin = 0)
        {
            StartPosition = startPosition;
            // A margin of 0 is stored as -1, so each control after the first overlaps the previous
            // one by one unit.
            this.Margin = (margin == 0 ? -1 : margin);
        }

        public override void Resize()
        {
            InitActualTopPosition();
            var count = _listControl.Count();
            // Index 0 is placed by InitActualTopPosition. Example: with StartPosition 10, Margin 5
            // and heights of 20, the tops become 15, 40 and 65.
            for (int index = 1; index < count; index++)
            {
                ResizeControl(index);
            }
        }

        private void InitActualTopPosition()
        {
            if (_listControl.Count > 0)
            {
                int margin = Margin > 0 ? Margin : 0;
                _listControl[0].Top = _actualTopPosition = StartPosition + margin;
            }
        }

        private void ResizeControl(int index)
        {
            var prevItem = _listControl[index - 1];
            _listControl[index].Top = ((prevItem.Top + prevItem.Height) + Margin);
        }
    }
}
