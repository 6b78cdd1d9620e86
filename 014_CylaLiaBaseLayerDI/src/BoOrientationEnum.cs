/*
 * Orientation: vertical 0 or horizontal 1.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoOrientationEnum
    {
        ortVertical = 0,
        ortHorizontal = 1,
    }
}
