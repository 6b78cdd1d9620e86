/*
 * Recalculates bill-of-material formulas and then splits each component's full quantity across its
 * routing operation input/output rows by their ratios. It also adjusts item code and name fields
 * after the object is loaded into a form. RecalculateQuantity takes each component's full quantity
 * from GetFullQuantityOfMOComponent and writes the shares into U_Quantity.
 */
#region using
using System;
using System.Linq;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.UI;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Services;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Patterns.Threading;
using SAPbobsCOM;
using SAPbouiCOM;
using Application = SAPbouiCOM.Framework.Application;
using Action = System.Action;
using CylaLia.ProcessForce.API.Exceptions;
using System.Data;
using CylaLia.ProcessForce.Scheduling.Task;
#endregion
namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
	internal partial class BillOfMaterial : ExtendedUDO, IBillOfMaterial
	{
		public void LoadToFormDistibutionRules(Form form)
		{

		}

		public override void AfterLoadToForm(Form frm)
		{
			// Runs only for the "CT_PF_OBOMCode" form type, and only while UI operations are not
			// cancelled.
			if (frm.TypeEx == "CT_PF_OBOMCode" && !cancelUIOperations)
			{
				this.EnableDisableItemCodeANDItemName(frm);

			}
		}

		public override void RecalcFormulasNew()
		{
			base.RecalcFormulasNew();
			// Runs after the base recalculation, so component results are refreshed before they
			// are distributed.
			this.RecalculateQuantity();
		}

		private void RecalculateQuantity()
		{
			foreach (var rtgCode in this.RoutingsOperationInputOutput.Where(q => ((IBillOfMaterialRoutingOperationInputOutput)q as BillOfMaterialRoutingOperationInputOutput).IsRowFilled()).Select(x => x.U_RtgCode).Distinct())
			{
				// Within one routing, rows are grouped by item type plus base line, so each group
				// shares one component's full quantity.
				var rowss = this.RoutingsOperationInputOutput.Where(q => ((IBillOfMaterialRoutingOperationInputOutput)q as BillOfMaterialRoutingOperationInputOutput).IsRowFilled() && q.U_RtgCode == rtgCode).GroupBy(x => $"{x.U_ItemType}%%{x.U_BaseLine}").ToList();
				for (int i = 0; i < rowss.Count; i++)
				{
					var grp = rowss[i];
					var rowCount = grp.Count();
					if (rowCount == 0)
						continue;
					var firstRow = grp.FirstOrDefault();
					if (firstRow == null)
						continue;

					var rounding = ItemUtils.GetQuantity_Precision(this.Token);
					decimal fullQuantity = (decimal)GetFullQuantityOfMOComponent(firstRow.U_ItemType.ToString(), firstRow.U_BaseLine);
					decimal remainingQuantity = fullQuantity;
					var tmpCounter = 0;
					// Ordering by operation code decides which row is last and absorbs the
					// leftover.
					foreach (var row in grp.OrderBy(x => x.U_RtgOprCode))
					{
						tmpCounter++;
						var isLastRow = tmpCounter == rowCount;
						decimal roundedQuantity = ItemUtils.FloorValueToPrecision((decimal)row.U_Ratio * fullQuantity, rounding);
						remainingQuantity -= roundedQuantity;

						// The last row takes the remainder so the group sums to the full quantity.
						// For example, with three ratios of 1/3, a full quantity of 10 and two
						// decimals, the rows get 3.33, 3.33 and 3.34.
						var lastRowQte = isLastRow ? remainingQuantity : decimal.Zero;
						decimal response = roundedQuantity + lastRowQte;
						row.U_Quantity = Math.Round((double)response, rounding);

					}
				}

			}

		}

		public double GetFullQuantityOfMOComponent(string itemType, int baseLine)
		{
			// Both the short and long type codes are matched. An unknown type or a missing line
			// number returns 0, which gives every row in that group a quantity of zero.
			switch (itemType)
			{
				case "IT":
				case "Item":
					if (Items.Any(x => x.U_LineNum == baseLine))
						return Items.First(x => x.U_LineNum == baseLine).U_Result;
					break;
				case "CP":
				case "Cooproduct":
					if (CoProducts.Any(x => x.U_LineNum == baseLine))
						return CoProducts.First(x => x.U_LineNum == baseLine).U_Result;
					break;
				case "SC":
				case "Scrap":
					if (Scraps.Any(x => x.U_LineNum == baseLine))
						return Scraps.First(x => x.U_LineNum == baseLine).U_Result;
					break;
				case "PH":
				case "Phantom":
					if (Phantoms.Any(x => x.U_LineNum == baseLine))
						return Phantoms.First(x => x.U_LineNum == baseLine).U_Result;
					break;
			}
			return 0;
		}
	}
}
