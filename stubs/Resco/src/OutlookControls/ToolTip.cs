// Stand-in for Resco.Controls.OutlookControls.ToolTip: a small bordered label control that a form
// shows over its content (it is a Control, placed in the parent's Controls).
using System.Drawing;
using System.Windows.Forms;

namespace Resco.Controls.OutlookControls
{
    public enum ToolTipStyle
    {
        Rectangle,
        Balloon
    }

    public class ToolTip : Label
    {
        public bool ShowTitle { get; set; }
        public string TitleText { get; set; }
        public int TitleHeight { get; set; }
        public ToolTipStyle Style { get; set; }

        /// <summary>Shows the tip at the point (in its parent's coordinates), above its siblings.</summary>
        public void Show(Point location)
        {
            Location = location;
            Visible = true;
            BringToFront();
        }

        /// <summary>Fits the size to the title and text.</summary>
        public void UpdateSize()
        {
            var text = ShowTitle && !string.IsNullOrEmpty(TitleText) ? TitleText + "\r\n" + Text : Text;
            var size = TextRenderer.MeasureText(text ?? "", Font);
            AutoSize = false;
            Size = new Size(size.Width + Padding.Horizontal + 4, size.Height + Padding.Vertical + 4);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (ShowTitle && !string.IsNullOrEmpty(TitleText))
            {
                var titleHeight = TitleHeight > 0 ? TitleHeight : Font.Height;
                using (var bold = new Font(Font, FontStyle.Bold))
                    TextRenderer.DrawText(e.Graphics, TitleText, bold, new Rectangle(2, 2, Width - 4, titleHeight), ForeColor, TextFormatFlags.Left);
                TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(2, titleHeight + 2, Width - 4, Height - titleHeight - 4), ForeColor, TextFormatFlags.Left | TextFormatFlags.WordBreak);
                return;
            }
            base.OnPaint(e);
        }

        public ToolTip()
        {
            BackColor = SystemColors.Info;
            ForeColor = SystemColors.InfoText;
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            AutoSize = true;
            Visible = false;
        }
    }
}
