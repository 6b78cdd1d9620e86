/*
 * Translates between the MaintainableItemStatus enum and short status codes in both directions.
 * The two Convert overloads mirror each other but are not exact inverses: two codes collapse into
 * one status, and unmatched input on either side falls to a default.
 */
namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem
{
    internal class MaintainableItemStatusConverter
    {
        internal static string Convert(MaintainableItemStatus status)
        {
            switch (status)
            {
                case MaintainableItemStatus.PurchasedInStore:
                    return "B";

                case MaintainableItemStatus.InStore:
                    return "C";

                case MaintainableItemStatus.InRepair:
                    return "CIR";

                case MaintainableItemStatus.ToBeRepaired:
                    return "CRR";

                case MaintainableItemStatus.Withdrawn:
                    return "D";

                case MaintainableItemStatus.Installed:
                    return "I";

                case MaintainableItemStatus.InTransit:
                    return "T";

                // Any status not listed above, including AwaitingPurchase, becomes "A", so reading
                // "A" back yields AwaitingPurchase.
                default:
                    return "A";
            }
        }

        internal static MaintainableItemStatus Convert(string status)
        {
            switch (status)
            {
                case "B":
                    return MaintainableItemStatus.PurchasedInStore;

                case "C":
                    return MaintainableItemStatus.InStore;

                case "CIR":
                    return MaintainableItemStatus.InRepair;

                // Both codes give ToBeRepaired, which converts back only to "CRR", so a round trip
                // turns "CCR" into "CRR".
                case "CCR":
                case "CRR":
                    return MaintainableItemStatus.ToBeRepaired;

                case "D":
                    return MaintainableItemStatus.Withdrawn;

                case "I":
                    return MaintainableItemStatus.Installed;

                case "T":
                    return MaintainableItemStatus.InTransit;

                // Null, empty, lowercase or unknown codes all land here, since string case
                // matching is exact and case-sensitive.
                default:
                    return MaintainableItemStatus.AwaitingPurchase;
            }
        }
    }
}
