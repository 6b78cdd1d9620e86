/*
 * Fixed has the value 0, so an unassigned ResizeType field reads as Fixed.
 */
namespace CylaLia.Core.UI.Tools
{
    public enum ResizeType
    {
        Fixed,
        Automatic_Fixed,
        Automatic_Scaled
    }
}
