/*
 * Chooses whether an action selects or deselects lines, with Select as zero.
 */
namespace CylaLia.Base.Enums
{
    public enum LineSelectionModeEnum
    {
        Select = 0,
        Deselect = 1
    }
}
