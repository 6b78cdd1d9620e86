/*
 * Parses "x,y,width,height" text into a System.Drawing.Rectangle scaled by the width and height
 * factors.
 */
using System;
using System.Drawing;

namespace CylaLia.WebAPI.Model
{
    public static class RectangleTools
    {
        public static Rectangle GetRectangle(this string bounds, double widthFactor, double heightFactor)
        {
            if (string.IsNullOrEmpty(bounds)) throw new ArgumentException("Bounds parameter cannot be null or empty.");
            string[] tab = bounds.Split(',');
            if (tab.Length != 4) throw new ArgumentException("Incorrect bounds value. Must be 4 integers, separated by comma");
            // Each part must be an integer, or int.Parse throws FormatException; each scaled
            // product is truncated toward zero by the int cast.
            int x = (int)(int.Parse(tab[0]) * widthFactor);
            int y = (int)(int.Parse(tab[1]) * heightFactor);
            int w = int.Parse(tab[2]);
            int h = int.Parse(tab[3]);

            // Width and height are scaled only when positive, while x and y always are:
            // "10,20,100,-1" with factors 1.5 and 2 gives (15,40,150,-1).
            if (w > 0) w = (int)(w * widthFactor);
            if (h > 0) h = (int)(h * heightFactor);
            Rectangle r = new Rectangle(x, y, w, h);
            return r;
        }
    }
}
