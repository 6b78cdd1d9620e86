// Stand-in for Resco.Drawing.GradientColor / FillDirection: a two-colour gradient (optionally with
// a middle colour) that the stand-in controls paint as their background.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Resco.Drawing
{
    public enum FillDirection
    {
        Vertical,
        Horizontal,
        LeftToRight,
        RightToLeft,
        TopToBottom,
        BottomToTop
    }

    public class GradientColor
    {
        public GradientColor(Color startColor, Color endColor, FillDirection fillDirection)
            : this(startColor, startColor, endColor, endColor, fillDirection)
        {
        }

        public GradientColor(Color startColor, Color middleColor1, Color middleColor2, Color endColor, FillDirection fillDirection)
        {
            StartColor = startColor;
            MiddleColor1 = middleColor1;
            MiddleColor2 = middleColor2;
            EndColor = endColor;
            FillDirection = fillDirection;
        }

        public Color StartColor { get; set; }
        public Color MiddleColor1 { get; set; }
        public Color MiddleColor2 { get; set; }
        public Color EndColor { get; set; }
        public FillDirection FillDirection { get; set; }

        /// <summary>Fills the rectangle with this gradient.</summary>
        public void DrawGradient(Graphics graphics, Rectangle bounds)
        {
            if (bounds.Width <= 0 || bounds.Height <= 0) return;
            Color from = StartColor, to = EndColor;
            float angle = 90f;
            switch (FillDirection)
            {
                case FillDirection.Horizontal:
                case FillDirection.LeftToRight: angle = 0f; break;
                case FillDirection.RightToLeft: angle = 0f; from = EndColor; to = StartColor; break;
                case FillDirection.BottomToTop: from = EndColor; to = StartColor; break;
            }
            using (var brush = new LinearGradientBrush(bounds, from, to, angle))
                graphics.FillRectangle(brush, bounds);
        }
    }
}
