// Stand-in for Resco.Controls.OutlookControls.ImageButton: a WinForms Button that shows
// ImageDefault (ImagePressed while pressed), optionally stretched, over an optional gradient.
using System.Drawing;
using System.Windows.Forms;
using Resco.Drawing;

namespace Resco.Controls.OutlookControls
{
    public enum Alignment
    {
        TopLeft,
        TopCenter,
        TopRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        BottomLeft,
        BottomCenter,
        BottomRight
    }

    public class ImageButton : Button, System.ComponentModel.ISupportInitialize
    {
        public enum ButtonType
        {
            Normal,
            GradientBox,
            TopBar,
            ToolButton,
            Push,
            Raise,
            VistaButton
        }

        private bool _pressed;
        private Image _imageDefault;

        public ImageButton()
        {
            ButtonStyle = ButtonType.Normal;
            ImageAlignment = Alignment.MiddleCenter;
            BorderColor = SystemColors.ControlDark;
            FocusedBorderColor = SystemColors.Highlight;
            PressedBorderColor = SystemColors.ControlDarkDark;
            GradientColors = new GradientColor(SystemColors.Control, SystemColors.Control, FillDirection.Vertical);
            GradientColorsPressed = new GradientColor(SystemColors.ControlDark, SystemColors.ControlDark, FillDirection.Vertical);
        }

        /// <summary>Designer initialisation: layout waits until EndInit.</summary>
        public void BeginInit()
        {
            SuspendLayout();
        }

        public void EndInit()
        {
            ResumeLayout();
        }

        public ButtonType ButtonStyle { get; set; }
        public RescoBorderStyle BorderStyle { get; set; }
        public Color BorderColor { get; set; }
        public Color FocusedBorderColor { get; set; }
        public Color PressedBorderColor { get; set; }
        public GradientColor GradientColors { get; set; }
        public GradientColor GradientColorsPressed { get; set; }
        public Alignment ImageAlignment { get; set; }
        public bool StretchImage { get; set; }
        public Size MaxStretchImageSize { get; set; }
        public Size VistaButtonInflate { get; set; }
        public bool AutoTransparent { get; set; }
        public Image ImagePressed { get; set; }
        public Color PressedBackColor { get; set; }

        /// <summary>Index in ImageList of the image shown when ImageDefault is not set.</summary>
        public int ImageIndexDefault { get; set; } = -1;

        /// <summary>Index in ImageList of the image shown while pressed when ImagePressed is not set.</summary>
        public int ImageIndexPressed { get; set; } = -1;

        public Image ImageDefault
        {
            get { return _imageDefault; }
            set { _imageDefault = value; Invalidate(); }
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            _pressed = true;
            Invalidate();
            base.OnMouseDown(mevent);
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            _pressed = false;
            Invalidate();
            base.OnMouseUp(mevent);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            var gradient = _pressed && GradientColorsPressed != null ? GradientColorsPressed : GradientColors;
            if (_pressed && !PressedBackColor.IsEmpty && ButtonStyle == ButtonType.Normal)
                using (var brush = new SolidBrush(PressedBackColor))
                    pevent.Graphics.FillRectangle(brush, ClientRectangle);
            if (gradient != null && ButtonStyle != ButtonType.Normal)
            {
                gradient.DrawGradient(pevent.Graphics, ClientRectangle);
                TextRenderer.DrawText(pevent.Graphics, Text, Font, ClientRectangle, ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
            }
            else
            {
                base.OnPaint(pevent);
            }
            var image = _pressed ? ImagePressed ?? FromList(ImageIndexPressed) ?? ImageDefault ?? FromList(ImageIndexDefault)
                                 : ImageDefault ?? FromList(ImageIndexDefault);
            if (image != null)
                pevent.Graphics.DrawImage(image, ImageBounds(image.Size));
            if (BorderStyle != RescoBorderStyle.None)
            {
                var color = _pressed ? PressedBorderColor : Focused ? FocusedBorderColor : BorderColor;
                using (var pen = new Pen(color))
                    pevent.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }

        private Image FromList(int index)
        {
            return ImageList != null && index >= 0 && index < ImageList.Images.Count ? ImageList.Images[index] : null;
        }

        private Rectangle ImageBounds(Size size)
        {
            if (StretchImage)
            {
                var max = MaxStretchImageSize.IsEmpty ? ClientSize : MaxStretchImageSize;
                float scale = System.Math.Min((float)System.Math.Min(max.Width, ClientSize.Width) / size.Width,
                                              (float)System.Math.Min(max.Height, ClientSize.Height) / size.Height);
                size = new Size((int)(size.Width * scale), (int)(size.Height * scale));
            }
            int column = (int)ImageAlignment % 3, row = (int)ImageAlignment / 3;
            int x = column == 0 ? 0 : column == 1 ? (Width - size.Width) / 2 : Width - size.Width;
            int y = row == 0 ? 0 : row == 1 ? (Height - size.Height) / 2 : Height - size.Height;
            return new Rectangle(x, y, size.Width, size.Height);
        }
    }
}
