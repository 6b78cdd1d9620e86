// Stand-in for Resco.Controls.NumericUpDown: the WinForms NumericUpDown with the touch-style
// properties the client sets (plus/minus buttons, their width and placement, visual style).
using System.Windows.Forms;

namespace Resco.Controls.NumericUpDown
{
    public enum VisualStyle
    {
        Default,
        Touch
    }

    public enum UpDownAlignment
    {
        Left,
        Right,
        TouchRightVert
    }

    public enum AdornmentType
    {
        None,
        TouchImage
    }

    public enum RescoBorderStyle
    {
        None,
        FixedSingle,
        TouchRound,
        TouchImageOnlyPressed
    }

    /// <summary>One of the up/down buttons: its size, style, images and border.</summary>
    public class UpDownButton : Button
    {
        public VisualStyle VisualStyle { get; set; }
        public AdornmentType AdornmentType { get; set; }
        public new RescoBorderStyle BorderStyle { get; set; }
        public System.Drawing.Image ImageDefault { get; set; }
        public System.Drawing.Image ImagePressed { get; set; }
        public System.Drawing.Image ImageVgaDefault { get; set; }
        public System.Drawing.Image ImageVgaPressed { get; set; }
    }

    public class NumericUpDown : System.Windows.Forms.NumericUpDown
    {
        private UpDownAlignment _upDownAlign = UpDownAlignment.Right;

        public NumericUpDown()
        {
            PlusButton = new UpDownButton();
            MinusButton = new UpDownButton();
        }

        public VisualStyle VisualStyle { get; set; }
        public int UpDownWidth { get; set; }
        public UpDownButton PlusButton { get; private set; }
        public UpDownButton MinusButton { get; private set; }

        public UpDownAlignment UpDownAlign
        {
            get { return _upDownAlign; }
            set
            {
                _upDownAlign = value;
                base.UpDownAlign = value == UpDownAlignment.Left ? LeftRightAlignment.Left : LeftRightAlignment.Right;
            }
        }
    }
}
