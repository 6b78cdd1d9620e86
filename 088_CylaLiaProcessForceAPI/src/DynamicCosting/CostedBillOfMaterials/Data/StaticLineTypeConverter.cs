/*
 * Maps between StaticLineType values and twelve short text codes, in both directions. The two
 * overloads mirror each other, so each known code converts to its enum value and back to the same
 * code. Anything unrecognised collapses to Undefined in one direction and to "UNDEFINED" in the
 * other.
 */
namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data
{
    public class StaticLineTypeConverter
    {
        /// <summary>
        /// Matching is exact and case-sensitive, so "fg" is not "FG". A null value falls through to
        /// the default case rather than throwing.
        /// </summary>
        public static StaticLineType Convert(string value)
        {
            switch (value)
            {
                case "FG":
                    return StaticLineType.FinalGood;
                case "SG":
                    return StaticLineType.SemiGood;
                case "RM":
                    return StaticLineType.RawMaterial;
                case "CPR":
                    return StaticLineType.Coproduct;
                case "SCR":
                    return StaticLineType.Scrap;
                case "RTG":
                    return StaticLineType.Routing;
                case "OPR":
                    return StaticLineType.Operation;
                case "RSC":
                    return StaticLineType.Resource;
                case "QUEUE":
                    return StaticLineType.ResourceQueueTime;
                case "SETUP":
                    return StaticLineType.ResourceSetupTime;
                case "RUN":
                    return StaticLineType.ResourceRunTime;
                case "STOCK":
                    return StaticLineType.ResourceStockTime;
                // The original text is lost here: "fg" becomes Undefined, and converting that back
                // gives "UNDEFINED", not "fg".
                default:
                    return StaticLineType.Undefined;
            }
        }
        /// <summary>
        /// A new StaticLineType member needs a case in both overloads. Without the reverse case
        /// here, it would be written out as "UNDEFINED".
        /// </summary>
        public static string Convert(StaticLineType type)
        {
            switch (type)
            {
                case StaticLineType.FinalGood:
                    return "FG";
                case StaticLineType.SemiGood:
                    return "SG";
                case StaticLineType.RawMaterial:
                    return "RM";
                case StaticLineType.Coproduct:
                    return "CPR";
                case StaticLineType.Scrap:
                    return "SCR";
                case StaticLineType.Routing:
                    return "RTG";
                case StaticLineType.Operation:
                    return "OPR";
                case StaticLineType.Resource:
                    return "RSC";
                case StaticLineType.ResourceQueueTime:
                    return "QUEUE";
                case StaticLineType.ResourceSetupTime:
                    return "SETUP";
                case StaticLineType.ResourceRunTime:
                    return "RUN";
                case StaticLineType.ResourceStockTime:
                    return "STOCK";
                // Undefined itself lands here. Because "UNDEFINED" is not a case in the string
                // overload, it still reads back as Undefined through that overload's default.
                default:
                    return "UNDEFINED";
            }
        }
    }
}
