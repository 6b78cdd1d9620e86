/*
 * Checks a manufacturing order's item, coproduct and scrap lines for issue methods, and cleans up
 * and validates operation overlay links on routing lines. The two Has methods move each line
 * collection with SetCurrentLine and stop at the first match in that collection. They report one
 * flag per collection and whether any flag is set. The backflush check asks the company's item
 * master about every item code it tests, creating one business object per call.
 */
using System.Linq;
using System.Runtime.InteropServices;
using CylaLia.Core.Connection;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using SAPbobsCOM;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
	internal partial class ManufacturingOrder
	{
		public bool HasBackflush(out bool items, out bool coprod,out bool scraps)
		{
			// All three flags start false, so an empty collection reports false.
			items = coprod = scraps = false;
			for (int i = 0; i <= Items.Count-1 ; i++)
			{
				Items.SetCurrentLine(i);
				// A line counts only if its item is an inventory item and its issue type is
				// anything except "M". An unknown item code counts as non-inventory.
				if(IsInventoryItem(Items.U_ItemCode) && Items.U_IssueType != "M")
				{
					items = true;
					break;
				}
			}
			for (int i = 0; i <= Coproducts.Count - 1; i++)
			{
				Coproducts.SetCurrentLine(i);
				if (IsInventoryItem(Coproducts.U_ItemCode) && Coproducts.U_IssueType != "M")
				{
					coprod = true;
					break;
				}
			}
			for (int i = 0; i <= Scraps.Count - 1; i++)
			{
				Scraps.SetCurrentLine(i);
				if (IsInventoryItem(Scraps.U_ItemCode) && Scraps.U_IssueType != "M")
				{
					scraps = true;
					break;
				}
			}
			if (items | coprod | scraps) return true;
			return false;
		}

		public bool IsInventoryItem(string itemCode)
		{
			Items item = ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oItems);
			try
			{
				if (item.GetByKey(itemCode))
				{
					if (item.InventoryItem == BoYesNoEnum.tYES) return true;
					return false;
				}
				return false;
			}
			finally
			{
				// The release sits in finally, so the COM object is freed even when GetByKey
				// throws.
				Marshal.FinalReleaseComObject(item);
			}
		}

		public bool HasManualIssueMethod(out bool items, out bool coprod, out bool scraps)
		{
			items = coprod = scraps = false;
			for (int i = 0; i <= Items.Count - 1; i++)
			{
				Items.SetCurrentLine(i);
				if (Items.U_IssueType =="M")
				{
					items = true;
					break;
				}
			}
			for (int i = 0; i <= Coproducts.Count - 1; i++)
			{
				Coproducts.SetCurrentLine(i);
				if (Coproducts.U_IssueType == "M")
				{
					coprod = true;
					break;
				}
			}
			for (int i = 0; i <= Scraps.Count - 1; i++)
			{
				Scraps.SetCurrentLine(i);
				if (Scraps.U_IssueType == "M")
				{
					scraps = true;
					break;
				}
			}
			if (items | coprod | scraps) return true;
			return false;
		}

		public bool OperationOverlayIDValidation()
		{
			// A line with no overlay code loses its overlay id and quantity. A line whose overlay
			// id matches no line number loses its id, quantity and code.
			foreach(var OprOverlayID in RoutingOperations.Where(p=>p.U_OprOverlayId > 1 || !string.IsNullOrEmpty(p.U_OprOverlayCode))){
				if (string.IsNullOrEmpty(OprOverlayID.U_OprOverlayCode))
				{
					OprOverlayID.U_OprOverlayId = 0;
					OprOverlayID.U_OprOverlayQty = 0;
				}
				else if (RoutingOperations.Count(p=>p.U_LineNum==OprOverlayID.U_OprOverlayId) <= 0)
				{
					OprOverlayID.U_OprOverlayId = 0;
					OprOverlayID.U_OprOverlayQty = 0;
					OprOverlayID.U_OprOverlayCode = string.Empty;
				}
			}

			foreach (var OprOverlayID in RoutingOperations.Where(p=> !string.IsNullOrEmpty(p.U_OprCode) && !string.IsNullOrEmpty(p.U_OprOverlayCode)))
			{

				if (RoutingOperations.Where(p=>p.U_OprCode==OprOverlayID.U_OprOverlayCode && p.U_LineNum == OprOverlayID.U_OprOverlayId).Count() == 0)
				{
					throw new ExtendedUDOException(Translation.GetTranslatedMessage("CT_PF_MOR_OperationOverlayValidationError",OprOverlayID.U_OprOverlayCode, OprOverlayID.U_OprOverlayId), "ManufacturingOrder", "Operation", "U_OprOverlayID", (OprOverlayID as ManufacturingOrderRoutingOperations).CurrentPos);

				}
			}
			// True is reached only when no line failed the check above.
			return true;
		}
	}
}
