/*
 * Works out the lot quantities to produce for an item and reads a bill of materials header's item
 * code and revision. The short GetSubChildQty overload reads two "Y"/other flags from
 * @CT_PF_CONFIG and passes them to the full overload. The full overload fetches the item's min,
 * max and multiple through GetMinMaxQty, then returns one or more lot quantities.
 * GetBomHeaderItemInfo is a separate lookup in @CT_PF_OBOM.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Tools
{
	public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
	{
		public partial class ItemDetails
		{
		}

		public partial class Technology
		{
			public static List<double> GetSubChildQty(string token, string itemcode, double quantity)
			{
				// Only "Y", in any letter case, turns either setting on.
				var includeMRPsetting = CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(token, "@CT_PF_CONFIG", "U_MrpInSemiCr").Equals("Y", StringComparison.InvariantCultureIgnoreCase);
				var includeMaxQty = CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(token, "@CT_PF_CONFIG", "U_MrpInSemiMx").Equals("Y", StringComparison.InvariantCultureIgnoreCase);
				return GetSubChildQty(token, itemcode, quantity, includeMRPsetting, includeMaxQty);
			}

			public static List<double> GetSubChildQty(string token, string itemcode, double quantity, bool includeMRPsetting, bool includeMaxQty)
			{
				var quantities = new List<double>();
				// With the MRP setting off, the requested quantity comes back unchanged as its
				// only element.
				if (includeMRPsetting == false)
				{
					quantities.Add(quantity);
					return quantities;
				}
				double min = 0;
				double max = 0;
				double multip = 0;
				GetMinMaxQty(token, itemcode, ref min, ref max, ref multip);

				// A quantity below a nonzero min becomes one lot of min, and max and multiple are
				// not applied.
				if (min != 0 && quantity < min)
				{
					quantities.Add(min);
					return quantities;
				}
				// Example: max 40, min 10, multip 5, quantity 97 yields 40, 40, then 17 rounded up
				// to 20.
				if (max > 0 & includeMaxQty)
				{
					var quantityToDivide = quantity;
					while (quantityToDivide > 0)
					{
						if (max <= quantityToDivide)
						{
							quantityToDivide -= max;
							quantities.Add(max);
						}
						else if (min > quantityToDivide)
						{
							quantities.Add(min);
							quantityToDivide = 0;
						}
						else if (multip != 0 && (quantityToDivide % multip) != 0)
						{
							quantities.Add(quantityToDivide + (multip - (quantityToDivide % multip)));
							quantityToDivide = 0;
						}
						else
						{
							quantities.Add(quantityToDivide);
							quantityToDivide = 0;
						}
					}
					return quantities;
				}
				// Without max splitting, the quantity rounds up to the next multiple, so 17 with
				// multip 5 becomes 20.
				if (multip != 0 && (quantity % multip) != 0)
				{
					quantities.Add(quantity + (multip - (quantity % multip)));
					return quantities;
				}
				quantities.Add(quantity);
				return quantities;
			}
			public static bool GetBomHeaderItemInfo(string Token, string Code, out string ItemCode, out string Revision)
			{
				ItemCode = string.Empty;
				Revision = string.Empty;
				QueryManager oQoM = new QueryManager();
				oQoM.SimpleTableName = "@CT_PF_OBOM";
				oQoM.SetSimpleWhereFields(new[] { "Code" });
				oQoM.SetSimpleResultFields(new[] { "U_ItemCode", "U_Revision" });
				using (var oRs = oQoM.ExecuteSimpleParameters(Token, new object[] { Code }))
				{
					// With no matching Code, it returns false and both outputs stay empty.
					if (oRs.RecordCount == 0)
					{
						return false;
					}
					else
					{
						ItemCode = oRs.Fields.Item("U_ItemCode").Value;
						Revision = oRs.Fields.Item("U_Revision").Value;
						return true;
					}
				}
			}
		}

	}

}
