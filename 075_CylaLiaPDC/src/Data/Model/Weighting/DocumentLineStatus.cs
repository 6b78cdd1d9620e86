/*
 * Two line states; Active is value 0, the default.
 */
namespace CylaLia.PDC.Data.Model.Weighting
{
    public enum DocumentLineStatus
    {
        Active,
        Removed
    }
}
