/*
 * Sums matched batch or serial quantities from document sub-lines, reads on-hand batch stock from
 * the database, and selects document lines by WMS line number. For a receipt scan,
 * AddSubLineFromScanForReceipt uses the item's manage type to decide which sub-line is created or
 * increased. If the warehouse uses bins, it then allocates the quantity to the item's default bin.
 * Finally, it raises the parent line's Quantity.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CylaLia.Connection;
using CylaLia.Core.DI.Tools;
using CylaLia.WebAPI.Model.BusinessItem;
using System.Data;
using CylaLia.Base.Extensions.Warehouse;
using CylaLia.WebAPI.Model;
using CylaLia.Tools.Documents;
using CylaLia.Base.Tools;


namespace CylaLia.Base.Tools
{
	public partial class BusinessItemTools
	{
		/// <summary>
		/// Takes the sub-lines of all lines whose DistNumber matches batchOrSerial ignoring case
		/// and adds up their Quantity; null lines or no match give 0. The grouping key is
		/// case-sensitive, so "B1" and "b1" form two groups, but both are summed: sub-lines B1=2
		/// and b1=3 searched with "B1" give 5.
		/// </summary>
		public static double GetQuantityFromBatches(IEnumerable<SubBusinessItemContainer> lines, string batchOrSerial)
		{
			double quantity = 0;
			if (lines != null)
			{
				foreach (var distlines in lines.SelectMany(ln => ln.SubLines)
								.Where(sb => sb.Properties["DistNumber"].ToString().Equals(batchOrSerial, StringComparison.InvariantCultureIgnoreCase))
								.GroupBy(p => p.Properties["DistNumber"].ToString()).ToList())
					quantity += distlines.Sum(ln => ln.Properties["Quantity"]);
			}
			return quantity;
		}

		/// <summary>
		/// Matches sub-lines the same way as GetQuantityFromBatches but totals BaseQty instead of
		/// Quantity.
		/// </summary>
		public static double GetQuantityBaseUnitsFromBatches(IEnumerable<SubBusinessItemContainer> lines, string batchOrSerial)
		{
			double quantity = 0;
			if (lines != null)
			{
				foreach (var distlines in lines.SelectMany(ln => ln.SubLines)
							   .Where(sb => sb.Properties["DistNumber"].ToString().Equals(batchOrSerial, StringComparison.InvariantCultureIgnoreCase))
							   .GroupBy(p => p.Properties["DistNumber"].ToString()).ToList())
					quantity += distlines.Sum(ln => ln.Properties["BaseQty"]);
			}
			return quantity;
		}

		/// <summary>
		/// A positive binAbs asks the connection for the batch's on-hand quantity in that bin,
		/// honouring useBatchAllocated; zero or a negative value falls back to the quantity for the
		/// whole warehouse whsCode. numPerMsr is passed to both queries.
		/// </summary>
		public static double GetDbBatchQuantiry(TransactionWMS transactionWMS, WMSConnection conn, string batchOrSerial, string itemCode, string whsCode, int binAbs, double numPerMsr = 1, bool useBatchAllocated = true)
		{
			double quantity = 0;

			if (binAbs > 0)
			{
				quantity = conn.BatchOnHandQuantityForBin(transactionWMS, batchOrSerial, itemCode, binAbs, numPerMsr, -1, useBatchAllocated: useBatchAllocated);
			}
			else
			{
				quantity = conn.BatchOnHandQuantityForWhs(transactionWMS, batchOrSerial, itemCode, whsCode, numPerMsr);
			}

			return quantity;
		}

		/// <summary>
		/// wmsLineNums is a comma-separated list such as "1,3", which selects the first child's
		/// lines whose WMSLineNum is 1 or 3. Null or empty input returns null rather than an empty
		/// sequence, and a non-numeric entry makes int.Parse throw.
		/// </summary>
		public static IEnumerable<SubBusinessItemContainer> GetLinesByLineNums(BusinessItem value, string wmsLineNums)
		{
			List<int> wmsLineNumsList = null;
			IEnumerable<SubBusinessItemContainer> lines = null;
			if (!string.IsNullOrEmpty(wmsLineNums))
			{
				wmsLineNumsList = wmsLineNums.Split(',').Select(int.Parse).ToList();
				if (wmsLineNumsList.Count > 0)
				{
					lines = value.Childs[0].Properties.Where<SubBusinessItemContainer>(p => wmsLineNumsList.Contains((int)p.Properties["WMSLineNum"]));
				}
			}

			return lines;
		}

		/// <summary>
		/// Records one scan on a receipt line and returns whether anything was recorded. Nothing
		/// changes when the manage type is not B, S or N, or the batch or serial is empty. Nothing
		/// changes either when the quantity is not positive for B or N items.
		/// </summary>
		public static bool AddSubLineFromScanForReceipt(WMSConnection conn, SubBusinessItemContainer line, string batchOrSerial, double quantity)
		{
			bool added = false;

			string whsCode = line["WhsCode"];
			string itemCode = line["ItemCode"];

			int binAbs = 0;
			string mangeType = "";
			// Stays -1 when an existing sub-line is increased; it is set to the new sub-line's
			// index only when one is appended.
			int lineIdForAction = -1;
			if (WarehouseExtensions.BinEnabled(conn, whsCode))
			{
				binAbs = ItemUtils.GetDefaultItemBinLocationForWarehouse(conn.Token, whsCode, itemCode);
			}

			// A ManageType property already on the line saves the lookup by item code.
			if (line.Properties.Count<BusinessProperty>(pr => pr.Name.Equals("ManageType", StringComparison.InvariantCultureIgnoreCase)) > 0)
				mangeType = line["ManageType"];
			else
				mangeType = ItemUtils.GetItemManageType(conn.Token, itemCode);

			if (mangeType.Equals("B", StringComparison.InvariantCultureIgnoreCase) && !string.IsNullOrEmpty(batchOrSerial) && quantity > 0)
			{
				// Batches accumulate: a repeated scan of the same batch adds to its sub-line's
				// Quantity instead of adding a second sub-line.
				SubBusinessItemContainer batchLine = line.SubLines.FirstOrDefault((bt) => bt["DistNumber"].Equals(batchOrSerial, StringComparison.InvariantCultureIgnoreCase));

				if (batchLine == null)
				{
					batchLine = new SubBusinessItemContainer();
					batchLine["DistNumber"] = batchOrSerial;
					batchLine["Quantity"] = quantity;
					line.SubLines.Add(batchLine);
					// LineId is the new sub-line's position in SubLines, e.g. 0 for the first one
					// appended.
					lineIdForAction = line.SubLines.Count - 1;
					batchLine["LineId"] = lineIdForAction ;
				}
				else
				{
					batchLine["Quantity"] += quantity;
				}
				added = true;
			}
			else if (mangeType.Equals("S", StringComparison.InvariantCultureIgnoreCase) && !string.IsNullOrEmpty(batchOrSerial))
			{
				// Each serial number may appear once: its sub-line quantity is 1, and a second
				// scan of the same serial throws.
				SubBusinessItemContainer serialLine = line.SubLines.FirstOrDefault((bt) => bt["DistNumber"].Equals(batchOrSerial, StringComparison.InvariantCultureIgnoreCase));

				if (serialLine == null)
				{
					serialLine = new SubBusinessItemContainer();
					serialLine["DistNumber"] = batchOrSerial;
					serialLine["Quantity"] = 1;
					line.SubLines.Add(serialLine);
					lineIdForAction = line.SubLines.Count - 1;
					serialLine["LineId"] = lineIdForAction;
				}
				else
				{
					throw new Exception("This serial number entry already exists");
				}
				added = true;
			}
			else if (mangeType.Equals("N", StringComparison.InvariantCultureIgnoreCase) && quantity > 0)
			{
				// Items with manage type N keep one sub-line with an empty DistNumber, which grows
				// on each scan.
				SubBusinessItemContainer noneBatchLine = line.SubLines.FirstOrDefault();

				if (noneBatchLine == null)
				{
					noneBatchLine = new SubBusinessItemContainer();
					noneBatchLine["DistNumber"] = "";
					noneBatchLine["Quantity"] = quantity;
					line.SubLines.Add(noneBatchLine);
					lineIdForAction = line.SubLines.Count - 1;
					noneBatchLine["LineId"] = lineIdForAction;
				}
				else
				{
					noneBatchLine["Quantity"] += quantity;
				}
				added = true;
			}
			// Bin allocation runs only when the warehouse is bin-enabled and its default bin is
			// above 0.
			if (added && binAbs > 0)
			{
				ModifyLineBinAllocations(line, quantity, binAbs, lineIdForAction, 0);
			}

			// The parent line's Quantity grows by the scanned quantity in every branch; e.g. a
			// line of 4 plus a batch scan of 2 becomes 6.
			if (added)
			{
				double lineQuantity = line.Properties["Quantity"];
				lineQuantity += quantity;
				line["Quantity"] = lineQuantity;
			}
			return added;
		}

		#region Apply Dimensions
		/// <summary>
		/// Copies each dimension onto the line by name, writing an empty string for a null value so
		/// that no earlier value survives. Null dimensions leave the line unchanged.
		/// </summary>
		public static void CopyDimensions(SubBusinessItemContainer line, IEnumerable<BusinessProperty> dimensions)
		{
			if (dimensions == null) return;
			foreach (BusinessProperty dimensionProperty in dimensions)
			{
				if (dimensionProperty.Value != null)
					line[dimensionProperty.Name] = dimensionProperty.Value;
				else
					line[dimensionProperty.Name] = "";
			}
		}
		#endregion
	}
}
