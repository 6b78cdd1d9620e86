/*
 * Zero-based label action: no action, add, or on change.
 */
namespace CylaLia.ProcessForce.API.PrintLabels.Data
{
    public enum ActionEnum
    {
        NoAction=0,
        Add=1,
        OnChange=2
    }
}
