// Stand-in for Resco.Drawing.GradientColor / FillDirection: a two-colour gradient that the stand-in
// controls paint as their background (the middle colours of the four-colour form are not drawn).
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Resco.Drawing
{
    public enum FillDirection
    {
        Vertical,
        RightToLeft
    }

    public class GradientColor
    {
        public GradientColor(Color startColor, Color endColor, FillDirection fillDirection)
        {
            StartColor = startColor;
            EndColor = endColor;
            FillDirection = fillDirection;
        }

        public GradientColor(Color startColor, Color middleColor1, Color middleColor2, Color endColor, FillDirection fillDirection)
            : this(startColor, endColor, fillDirection)
        {
        }

        public Color StartColor { get; set; }
        public Color EndColor { get; set; }
        public FillDirection FillDirection { get; set; }

        /// <summary>Fills the rectangle with this gradient.</summary>
        public void DrawGradient(Graphics graphics, Rectangle bounds)
        {
            if (bounds.Width <= 0 || bounds.Height <= 0) return;
            Color from = StartColor, to = EndColor;
            float angle = 90f;
            if (FillDirection == FillDirection.RightToLeft)
            {
                angle = 0f; from = EndColor; to = StartColor;
            }
            using (var brush = new LinearGradientBrush(bounds, from, to, angle))
                graphics.FillRectangle(brush, bounds);
        }
    }
}
