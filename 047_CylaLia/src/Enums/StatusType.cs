/*
 * The status values are numbered explicitly from 1 to 5, so the default value 0 matches none of
 * them.
 */
namespace Enums
{
    public enum StatusType
    {
        New=1,
        Started=2,
        Draft=3,
        Finished=4,
        Closed=5
    }

}
