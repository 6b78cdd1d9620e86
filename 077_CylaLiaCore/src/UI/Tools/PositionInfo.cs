/*
 * Plain holder for an item's or form's width, height, top and left.
 */
namespace CylaLia.Core.UI.Tools
{
    public class PositionInfo
    {
        public int Width { get; set; }
        public int Height { get; set; }

        public int Top { get; set; }

        public int Left { get; set; }
    }
}
