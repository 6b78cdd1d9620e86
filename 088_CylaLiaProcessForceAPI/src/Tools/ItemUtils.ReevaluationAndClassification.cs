/*
 * Reads production settings from the @CT_PF_CONFIG table for a token and turns their one-letter
 * codes into evaluation types or a yes/no flag. Each method builds its own QueryManager, requests
 * only the columns it reads, runs the query with the token and disposes the result set inside a
 * using block. The methods share no state, so they can be called in any order.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Tools
{
	public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
	{
		/// <summary>
		/// Gets the reevaluation types.
		/// </summary>
		/// <param name="Token">The token.</param>
		/// <param name="coproduct">The coproduct.</param>
		/// <param name="scrap">The scrap.</param>
		/// <param name="finalGood">The final good.</param>
		public static bool GetReevaluationTypes(string Token, out ReceiptEvaluationType coproduct,
			out ReceiptEvaluationType scrap, out ReceiptEvaluationType finalGood)
		{
			var r = false;
			QueryManager qm = null;

			qm = new QueryManager();
			qm.SimpleTableName = "@CT_PF_CONFIG";
			qm.SetSimpleResultFields(new[] {"U_CPEvalType", "U_SCEvalType", "U_EvalType"});
			using (var rs = qm.ExecuteSimpleParameters(Token))
			{
				// Only "I" maps to ItemCosting; any other value, including empty, falls back to
				// Costing.
				switch (rs.Fields.Item("U_CPEvalType").Value)
				{
					case "I":
						coproduct = ReceiptEvaluationType.ItemCosting;
						break;
					default:
						coproduct = ReceiptEvaluationType.Costing;
						break;
				}

				switch (rs.Fields.Item("U_SCEvalType").Value)
				{
					case "I":
						scrap = ReceiptEvaluationType.ItemCosting;
						break;
					default:
						scrap = ReceiptEvaluationType.Costing;
						break;
				}

				// Final goods alone also accept "D" for Dynamic, so "D" gives Dynamic here but
				// Costing for coproducts and scrap.
				switch (rs.Fields.Item("U_EvalType").Value)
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
			}

			// r is set only after all three out values are assigned; an exception from the query
			// propagates instead of returning false.
			r = true;

			return r;
		}

		/// <summary>
		/// Gets the coproduct reevaluation type.
		/// </summary>
		/// <param name="Token">The token.</param>
		public static ReceiptEvaluationType GetCoproductReevaluationType(string Token)
		{
			QueryManager qm = null;

			ReceiptEvaluationType ret;
			qm = new QueryManager();
			qm.SimpleTableName = "@CT_PF_CONFIG";
			qm.SetSimpleResultFields(new[] {"U_CPEvalType"});
			using (var rs = qm.ExecuteSimpleParameters(Token))
			{
				// This mapping matches the coproduct case in GetReevaluationTypes, so both must
				// change together.
				switch (rs.Fields.Item("U_CPEvalType").Value)
				{
					case "I":
						ret = ReceiptEvaluationType.ItemCosting;
						break;
					default:
						ret = ReceiptEvaluationType.Costing;
						break;
				}
			}

			return ret;
		}


		/// <summary>
		/// Copy Material Classification to Receipt
		/// </summary>
		public static bool CopyClassificationFromManufacturingOrder(string token)
		{
			QueryManager qm = null;

			bool ret;
			qm = new QueryManager();
			qm.SimpleTableName = "@CT_PF_CONFIG";
			qm.SetSimpleResultFields(new[] {"U_CopyClsfPickRcpt"});
			using (var rs = qm.ExecuteSimpleParameters(token))
			{
				string cfg = rs.Fields.Item("U_CopyClsfPickRcpt").Value.ToString();
				// The comparison is exact and case-sensitive: "Y" gives true, while "y", "N" or
				// empty give false.
				ret = cfg == "Y";
			}

			return ret;
		}
	}
}
