/*
 * Reads receipt reevaluation settings from the @CT_PF_CONFIG table and turns their one-letter
 * codes into ReceiptEvaluationType values. Each method builds its own QueryManager, names the
 * table and the fields it needs, runs the query with the caller's token and reads the values
 * inside a using block. No state is shared between calls, so the methods can be called in any
 * order.
 */
namespace CylaLia.ProcessForce.API.Tools
{
    using CylaLia.Core.DI.Database;
    using CylaLia.ProcessForce.API.Enumerators;
    using PostSharp.Patterns.Diagnostics;
    using PostSharp.Extensibility;
    using PostSharp.Aspects;

    /// <summary>
    /// Item Utils
    /// </summary>
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        /// <summary>
        /// Retrieves value of Scrap Reevaluation setting from configuration
        /// </summary>
        /// <param name="Token">Token</param>
        /// <returns>ReceiptEvaluationType</returns>
        public static ReceiptEvaluationType GetScrapReevaluationType(string Token)
        {
            QueryManager manager = new QueryManager();
            manager.SimpleTableName = "@CT_PF_CONFIG";
            manager.SetSimpleResultFields("U_SCEvalType");
            // The using block disposes the dataset even when a return leaves from inside it.
            using (var dataset = manager.ExecuteSimpleParameters(Token))
            {
                string value = dataset.Fields.Item("U_SCEvalType").Value;
                // Only the exact string "I" selects ItemCosting; any other value, such as "D", an
                // empty string or a lower-case "i", falls back to Costing.
                if (value == "I")
                    return ReceiptEvaluationType.ItemCosting;
                return ReceiptEvaluationType.Costing;
            }
        }

        /// <summary>
        /// Reads all three settings with one query. Co-product and scrap use the same mapping as
        /// the single-setting methods, while the final good setting also accepts "D".
        /// </summary>
        public static bool GetReevaluationTypes(string Token, out ReceiptEvaluationType coproduct, out ReceiptEvaluationType scrap, out ReceiptEvaluationType finalGood)
        {
            QueryManager manager = new QueryManager();
            manager.SimpleTableName = "@CT_PF_CONFIG";
            manager.SetSimpleResultFields("U_CPEvalType", "U_SCEvalType", "U_EvalType");
            using (var dataset = manager.ExecuteSimpleParameters(Token))
            {
                string value = dataset.Fields.Item("U_CPEvalType").Value;

                if (value == "I")
                    coproduct = ReceiptEvaluationType.ItemCosting;
                else
                    coproduct = ReceiptEvaluationType.Costing;

                value = dataset.Fields.Item("U_SCEvalType").Value;

                if (value == "I")
                    scrap = ReceiptEvaluationType.ItemCosting;
                else
                    scrap = ReceiptEvaluationType.Costing;

                value = dataset.Fields.Item("U_EvalType").Value;

                // Final goods are the only setting that can be Dynamic: "D" maps to Dynamic, "I"
                // to ItemCosting and anything else to Costing.
                switch (value)
                {
                    case "I":
                        finalGood = ReceiptEvaluationType.ItemCosting;
                        break;
                    case "D":
                        finalGood = ReceiptEvaluationType.Dynamic;
                        break;
                    default:
                        finalGood = ReceiptEvaluationType.Costing;
                        break;
                }

                // No path returns false.
                return true;
            }
        }

        /// <summary>
        /// Retrieves value of Coproduct Reevaluation setting from configuration
        /// </summary>
        /// <param name="Token">Token</param>
        /// <returns>ReceiptEvaluationType</returns>
        public static ReceiptEvaluationType GetCoproductReevaluationType(string Token)
        {
            QueryManager manager = new QueryManager();
            manager.SimpleTableName = "@CT_PF_CONFIG";
            manager.SetSimpleResultFields("U_CPEvalType");
            using (var dataset = manager.ExecuteSimpleParameters(Token))
            {
                // Same rule as scrap: only "I" gives ItemCosting.
                string value = dataset.Fields.Item("U_CPEvalType").Value;
                if (value == "I")
                    return ReceiptEvaluationType.ItemCosting;
                return ReceiptEvaluationType.Costing;

            }
        }
    }
}
