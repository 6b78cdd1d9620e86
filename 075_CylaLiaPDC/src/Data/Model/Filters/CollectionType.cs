/*
 * Single-member enum; TimeEntry is its only value and the default.
 */
namespace CylaLia.PDC.Data.Model.Filters
{
    public enum CollectionType
    {
        TimeEntry
    }
}
