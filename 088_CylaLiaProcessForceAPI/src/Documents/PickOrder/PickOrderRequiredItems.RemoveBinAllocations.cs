/*
 * Deletes the pick order's bin allocation rows that point at this required line's unissued picked
 * items, then calls SetBinAllocations.
 */
using CylaLia.ProcessForce.API.Assigners;
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections.Generic;
using System.Linq;


namespace CylaLia.ProcessForce.API.Documents.PickOrder
{
	internal partial class PickOrderRequiredItems : ChildBeans, IPickOrderRequiredItems
	{
		private void RemoveBinAllocations()
		{
			IPickOrder po = (IPickOrder)BaseUdo;
			// Only picked items for this required line whose U_Issued is not "Y" are collected.
			List<int> pickedItemsLines = po.PickedItems.Where(pi => pi.U_Issued != "Y" && pi.U_ReqItmLn == U_LineNum).Select(pii => pii.U_LineNum).ToList();

			// Walks backwards so that deleting a row doesn't shift the rows still to be checked.
			for (int i = po.BinAllocations.Count - 1; i >= 0; i--)
			{
				po.BinAllocations.SetCurrentLine(i);
				if (pickedItemsLines.Contains(po.BinAllocations.U_SnAndBnLine))
				{
					po.BinAllocations.DelRowAtPos(i);
				}

			}
			SetBinAllocations();
		}

	}
}
