/*
 * Database operation kinds; None is the zero value, so it is the default.
 */
namespace CylaLia.WMS.API.Base
{
    public enum BaseDbAction
    {
        None,
        Add,
        Update,
        Delete
    }
}
