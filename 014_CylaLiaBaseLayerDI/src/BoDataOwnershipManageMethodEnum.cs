/*
 * Ownership management by document, partner, both, or branch, numbered 0 to 3.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoDataOwnershipManageMethodEnum
    {
        doManageByDocOnly = 0,
        doManageByBPOnly = 1,
        doManageByBPnDoc = 2,
        doManageByBranch = 3,
    }
}
