/*
 * Pairs each add, update and delete action in a completed form (even values) and an in-progress
 * form (odd values).
 */
namespace CylaLia.Core2
{
    public enum ActionType
    {
        Added = 0,
        Adding = 1,
        Updated = 2,
        Updating = 3,
        Deleted = 4,
        Deleting = 5
    }
}
