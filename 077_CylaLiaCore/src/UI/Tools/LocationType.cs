/*
 * Two placement modes; Fixed has the value 0, the default for unset fields.
 */
namespace CylaLia.Core.UI.Tools
{
    public enum LocationType
    {
        Fixed,
        Automatic
    }
}
