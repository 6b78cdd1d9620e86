/*
 * Eight states for a maintainable item, coded 1 to 8, from AwaitingPurchase to InTransit.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum MaintainableItemStatus
    {
        AwaitingPurchase = 1,

        PurchasedInStore = 2,

        InStore = 3,

        InRepair = 4,

        ToBeRepaired = 5,

        Withdrawn = 6,

        Installed = 7,

        InTransit = 8
    }
}
