/*
 * Maps picked-item child rows of a pick order between the document object and a flat model,
 * including the bin-allocation rows that point at each picked item. A bin-allocation row belongs
 * to a picked item when its U_SnAndBnLine equals that item's U_LineNum, and these rows live in a
 * collection on the parent document, not on the item. ToModel reads the item and collects its
 * filled allocation rows. Update edits rows in place, matched by line number. FillNew and
 * FillNewExtended append fresh allocation rows, FillNewExtended also writing the key fields given
 * in the model.
 */
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PickOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickOrder;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.PickOrder
{
    public class PickOrderPickedItemsSerializer : ProcessForceUdoChildBeanSerializer<PickOrderPickedItems, IPickOrderPickedItems>
    {
        /// <summary>
        /// Reaches the parent document through IAdvancedUDOChildBean.Parent because the allocations
        /// are stored on the pick order, not on the picked-item row.
        /// </summary>
        public override PickOrderPickedItems ToModel(IPickOrderPickedItems udoChild)
        {
            var pickOrderUdo = (udoChild as IAdvancedUDOChildBean).Parent as IPickOrder;

            var model = new PickOrderPickedItems
            {
                DocEntry = udoChild.DocEntry,
                U_ItemCode = udoChild.U_ItemCode,
                U_Revision = udoChild.U_Revision,
                U_LicPlateItemCode = udoChild.U_LicPlateItemCode,
                U_Issued = udoChild.U_Issued,
                U_SnSysNumber = udoChild.U_SnSysNumber,
                U_SnDistNumber = udoChild.U_SnDistNumber,
                U_SnMnfNumber = udoChild.U_SnMnfNumber,
                U_SnLotNumber = udoChild.U_SnLotNumber,
                U_BnDistNumber = udoChild.U_BnDistNumber,
                U_Quantity = udoChild.U_Quantity,
                U_LplCode = udoChild.U_LplCode,
                U_LplsPath = udoChild.U_LplsPath,
                U_LineNum = udoChild.U_LineNum
            };
            // Copies user-defined fields after the fixed fields, so the model holds both.
            UDFsToModel(udoChild, model);

            //mapowanie bin allocations
            model.BinAllocations = new List<PickOrderBinAllocations>();
            pickOrderUdo.BinAllocations
                .Where(udoBinAllocations => udoChild.U_LineNum == udoBinAllocations.U_SnAndBnLine && (udoBinAllocations as IAdvancedUDOChildBean).IsRowFilled())
                .ToList()
                .ForEach((udoBinAllocations) =>
                {
                    var binAllocation = new PickOrderBinAllocations();
                    model.BinAllocations.Add(binAllocation);

                    binAllocation.DocEntry = udoBinAllocations.DocEntry;
                    binAllocation.U_BinAbsEntry = udoBinAllocations.U_BinAbsEntry;
                    binAllocation.U_Quantity = udoBinAllocations.U_Quantity;
                    binAllocation.U_LineNum = udoBinAllocations.U_LineNum;

                    UDFsToModel(udoBinAllocations, binAllocation);
                });

            return model;
        }

        /// <summary>
        /// Changes only the fields the model supplies: a null model value leaves the stored value
        /// as it is. Allocation rows are then brought in line with the model, matched by their
        /// U_LineNum.
        /// </summary>
        public override IPickOrderPickedItems Update(IPickOrderPickedItems udoChild, PickOrderPickedItems model)
        {
            var pickOrderUdo = (udoChild as IAdvancedUDOChildBean).Parent as IPickOrder;
            // Takes the line number from the row RequiredItems currently points to, so the caller
            // has to place that cursor on the matching required item before calling.
            udoChild.U_ReqItmLn = pickOrderUdo.RequiredItems.U_LineNum;

            if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_Revision != null) udoChild.U_Revision = model.U_Revision;
            if (model.U_LicPlateItemCode.HasValue) udoChild.U_LicPlateItemCode = model.U_LicPlateItemCode.Value;
            if (model.U_Issued != null) udoChild.U_Issued = model.U_Issued;
            if (model.U_SnSysNumber.HasValue) udoChild.U_SnSysNumber = model.U_SnSysNumber.Value;
            if (model.U_SnDistNumber != null) udoChild.U_SnDistNumber = model.U_SnDistNumber;
            if (model.U_SnMnfNumber != null) udoChild.U_SnMnfNumber = model.U_SnMnfNumber;
            if (model.U_SnLotNumber != null) udoChild.U_SnLotNumber = model.U_SnLotNumber;
            if (model.U_BnDistNumber != null) udoChild.U_BnDistNumber = model.U_BnDistNumber;
            if (model.U_Quantity.HasValue) udoChild.U_Quantity = model.U_Quantity.Value;
            if (model.U_LplCode != null) udoChild.U_LplCode = model.U_LplCode;
            if (model.U_LplsPath != null) udoChild.U_LplsPath = model.U_LplsPath;

            UDFsToUdo(udoChild, model, true);

            // A null list is treated as empty, so the later pass deletes every allocation row
            // linked to this item.
            if (model.BinAllocations == null)
            {
                model.BinAllocations = new List<PickOrderBinAllocations>();
            }

            // Childs holds every allocation row of the document, whatever item it belongs to. It
            // is used to find rows by position and by line number.
            var binAllocationsMasterBean = (pickOrderUdo.BinAllocations as IAdvancedUDOChildBean).IMasterBean.Childs;

            // Picks this item's rows that are either missing from the model (no model allocation
            // with the same U_LineNum) or empty. Positions are sorted highest first, so deleting
            // one row does not shift the positions still waiting to be deleted. With rows at 1 and
            // 3, deleting 1 first would move the old row 3 to position 2.
            var binAllocationsFromModelToRemove = binAllocationsMasterBean
                .Where(childBean =>
                    (childBean as IPickOrderBinAllocations).U_SnAndBnLine == udoChild.U_LineNum
                    && (!model.BinAllocations.Any(binAllocations => (childBean as IPickOrderBinAllocations).U_LineNum == binAllocations.U_LineNum)
                    || !(childBean as IAdvancedUDOChildBean).IsRowFilled()))
                .Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition)
                .OrderByDescending(i => i);

            // OrderByDescending reads the whole source on the first step, so every position is
            // collected before DelRowAtPos changes the collection.
            foreach (var i in binAllocationsFromModelToRemove)
            {
                pickOrderUdo.BinAllocations.DelRowAtPos(i);
            }

            model.BinAllocations.ForEach(binAllocations =>
            {
                IPickOrderBinAllocations binAllocationsUdo = null;
                // A line number of 0 marks a new allocation. The cursor goes to the last row. An
                // empty last row is reused, and a filled one causes a new row to be appended. With
                // three filled rows, Add makes the count 4 and the cursor moves to position 3.
                if (binAllocations.U_LineNum == 0)
                {
                    //przesunięcie kursora nasze na koniec
                    pickOrderUdo.BinAllocations.SetCurrentLine(pickOrderUdo.BinAllocations.Count - 1);
                    //jeżeli bin allocations on not empty to dodaj nowy wiersz

                    if ((pickOrderUdo.BinAllocations as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        pickOrderUdo.BinAllocations.Add();
                        pickOrderUdo.BinAllocations.SetCurrentLine(pickOrderUdo.BinAllocations.Count - 1);
                    }

                    //przypisanie wiersza do aktualnej pozycji
                    binAllocationsUdo = pickOrderUdo.BinAllocations;
                }
                else
                {
                    // A nonzero line number must match an existing row anywhere in the document.
                    // The search is not limited to this item, so the later assignment can move a
                    // row from another item onto this one.
                    binAllocationsUdo = binAllocationsMasterBean.FirstOrDefault(childBean => (childBean as IPickOrderBinAllocations).U_LineNum == binAllocations.U_LineNum) as IPickOrderBinAllocations;
                    if (binAllocationsUdo == null)
                    {
                        // The message names the interface field and the line number that was not
                        // found.
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.PickOrder.IPickOrderBinAllocations.U_LineNum", $"{binAllocations.U_LineNum}");
                    }
                }

                // Links the row, new or existing, to this picked item before its own fields are
                // written.
                binAllocationsUdo.U_SnAndBnLine = udoChild.U_LineNum;
                // Null bin or quantity values keep what the row already holds. On a newly appended
                // row that means whatever defaults it starts with.
                if (binAllocations.U_BinAbsEntry.HasValue) binAllocationsUdo.U_BinAbsEntry = binAllocations.U_BinAbsEntry.Value;
                if (binAllocations.U_Quantity.HasValue) binAllocationsUdo.U_Quantity = binAllocations.U_Quantity.Value;

                UDFsToUdo(binAllocationsUdo, binAllocations, true);
            });

            return udoChild;
        }

        /// <summary>
        /// Fills a newly added picked-item row. Each model allocation is appended as a new row, and
        /// any line numbers the model gives for allocations are ignored.
        /// </summary>
        public override IPickOrderPickedItems FillNew(IPickOrderPickedItems udoChild, PickOrderPickedItems model)
        {
            var pickOrderUdo = (udoChild as IAdvancedUDOChildBean).Parent as IPickOrder;
            udoChild.U_ReqItmLn = pickOrderUdo.RequiredItems.U_LineNum;

            if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_Revision != null) udoChild.U_Revision = model.U_Revision;
            if (model.U_LicPlateItemCode.HasValue) udoChild.U_LicPlateItemCode = model.U_LicPlateItemCode.Value;
            if (model.U_Issued != null) udoChild.U_Issued = model.U_Issued;
            if (model.U_SnSysNumber.HasValue) udoChild.U_SnSysNumber = model.U_SnSysNumber.Value;
            if (model.U_SnDistNumber != null) udoChild.U_SnDistNumber = model.U_SnDistNumber;
            if (model.U_SnMnfNumber != null) udoChild.U_SnMnfNumber = model.U_SnMnfNumber;
            if (model.U_SnLotNumber != null) udoChild.U_SnLotNumber = model.U_SnLotNumber;
            if (model.U_BnDistNumber != null) udoChild.U_BnDistNumber = model.U_BnDistNumber;
            if (model.U_Quantity.HasValue) udoChild.U_Quantity = model.U_Quantity.Value;
            if (model.U_LplCode != null) udoChild.U_LplCode = model.U_LplCode;
            if (model.U_LplsPath != null) udoChild.U_LplsPath = model.U_LplsPath;

            UDFsToUdo(udoChild, model, true);

            // map bin allocations

            if (model.BinAllocations == null)
            {
                model.BinAllocations = new List<PickOrderBinAllocations>();
            }

            var binAllocationsMasterBean = (pickOrderUdo.BinAllocations as IAdvancedUDOChildBean).IMasterBean.Childs;

            // Unless WithDefauls is true, all allocation rows already linked to this item's line
            // number are deleted first, filled or not. When it is true, those rows stay and the
            // model's rows are added after them.
            if (!model.WithDefauls.Value)
            {
                // Rows are removed highest position first, for the same reason as in Update.
                var binAllocationsToRemove = binAllocationsMasterBean
                    .Where(childBean => (childBean as IPickOrderBinAllocations).U_SnAndBnLine == udoChild.U_LineNum)
                    .Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition)
                    .OrderByDescending(i => i);

                foreach (var i in binAllocationsToRemove)
                {
                    pickOrderUdo.BinAllocations.DelRowAtPos(i);
                }
            }

            // Each model allocation goes to the last row if that row is empty, and to a new row
            // otherwise, so rows are only ever added at the end.
            model.BinAllocations.ForEach(binAllocations =>
            {
                //przesunięcie kursora nasze na koniec
                pickOrderUdo.BinAllocations.SetCurrentLine(pickOrderUdo.BinAllocations.Count - 1);
                //jeżeli bin allocations on not empty to dodaj nowy wiersz

                if ((pickOrderUdo.BinAllocations as IAdvancedUDOChildBean).IsRowFilled())
                {
                    pickOrderUdo.BinAllocations.Add();
                    pickOrderUdo.BinAllocations.SetCurrentLine(pickOrderUdo.BinAllocations.Count - 1);
                }

                // Writes straight through the collection's current row, which the cursor steps
                // above have just set.
                pickOrderUdo.BinAllocations.U_SnAndBnLine = udoChild.U_LineNum;
                if (binAllocations.U_BinAbsEntry.HasValue) pickOrderUdo.BinAllocations.U_BinAbsEntry = binAllocations.U_BinAbsEntry.Value;
                if (binAllocations.U_Quantity.HasValue) pickOrderUdo.BinAllocations.U_Quantity = binAllocations.U_Quantity.Value;

                UDFsToUdo(pickOrderUdo.BinAllocations, binAllocations, true);
            });

            return udoChild;
        }

        /// <summary>
        /// Works like FillNew, but also copies DocEntry and U_LineNum from the model through the
        /// string indexer, on the picked item and on each allocation row. The caller therefore
        /// decides those keys.
        /// </summary>
        protected override IPickOrderPickedItems FillNewExtended(IPickOrderPickedItems udoChild, PickOrderPickedItems model)
        {
            var pickOrderUdo = (udoChild as IAdvancedUDOChildBean).Parent as IPickOrder;

            udoChild["DocEntry"] = model.DocEntry;
            // Written before the allocations are handled, because both the removal filter and
            // U_SnAndBnLine below read udoChild.U_LineNum.
            udoChild["U_LineNum"] = model.U_LineNum;
            udoChild.U_ReqItmLn = pickOrderUdo.RequiredItems.U_LineNum;

            if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_Revision != null) udoChild.U_Revision = model.U_Revision;
            if (model.U_LicPlateItemCode.HasValue) udoChild.U_LicPlateItemCode = model.U_LicPlateItemCode.Value;
            if (model.U_Issued != null) udoChild.U_Issued = model.U_Issued;
            if (model.U_SnSysNumber.HasValue) udoChild.U_SnSysNumber = model.U_SnSysNumber.Value;
            if (model.U_SnDistNumber != null) udoChild.U_SnDistNumber = model.U_SnDistNumber;
            if (model.U_SnMnfNumber != null) udoChild.U_SnMnfNumber = model.U_SnMnfNumber;
            if (model.U_SnLotNumber != null) udoChild.U_SnLotNumber = model.U_SnLotNumber;
            if (model.U_BnDistNumber != null) udoChild.U_BnDistNumber = model.U_BnDistNumber;
            if (model.U_Quantity.HasValue) udoChild.U_Quantity = model.U_Quantity.Value;
            if (model.U_LplCode != null) udoChild.U_LplCode = model.U_LplCode;
            if (model.U_LplsPath != null) udoChild.U_LplsPath = model.U_LplsPath;

            UDFsToUdo(udoChild, model, true);

            // map bin allocations

            if (model.BinAllocations == null)
            {
                model.BinAllocations = new List<PickOrderBinAllocations>();
            }

            var binAllocationsMasterBean = (pickOrderUdo.BinAllocations as IAdvancedUDOChildBean).IMasterBean.Childs;

            // With WithDefauls false, rows already linked to the line number just written are
            // cleared before the model's rows are appended.
            if (!model.WithDefauls.Value)
            {
                var binAllocationsToRemove = binAllocationsMasterBean
                    .Where(childBean => (childBean as IPickOrderBinAllocations).U_SnAndBnLine == udoChild.U_LineNum)
                    .Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition)
                    .OrderByDescending(i => i);

                foreach (var i in binAllocationsToRemove)
                {
                    pickOrderUdo.BinAllocations.DelRowAtPos(i);
                }
            }

            model.BinAllocations.ForEach(binAllocations =>
            {
                //przesunięcie kursora nasze na koniec
                pickOrderUdo.BinAllocations.SetCurrentLine(pickOrderUdo.BinAllocations.Count - 1);
                //jeżeli bin allocations on not empty to dodaj nowy wiersz

                if ((pickOrderUdo.BinAllocations as IAdvancedUDOChildBean).IsRowFilled())
                {
                    pickOrderUdo.BinAllocations.Add();
                    pickOrderUdo.BinAllocations.SetCurrentLine(pickOrderUdo.BinAllocations.Count - 1);
                }

                // Keys come from the model as given. A model with no key values set writes their
                // defaults, because no check is made here.
                pickOrderUdo.BinAllocations["DocEntry"] = binAllocations.DocEntry;
                pickOrderUdo.BinAllocations["U_LineNum"] = binAllocations.U_LineNum;
                pickOrderUdo.BinAllocations.U_SnAndBnLine = udoChild.U_LineNum;
                if (binAllocations.U_BinAbsEntry.HasValue) pickOrderUdo.BinAllocations.U_BinAbsEntry = binAllocations.U_BinAbsEntry.Value;
                if (binAllocations.U_Quantity.HasValue) pickOrderUdo.BinAllocations.U_Quantity = binAllocations.U_Quantity.Value;

                UDFsToUdo(pickOrderUdo.BinAllocations, binAllocations, true);
            });

            return udoChild;
        }
    }
}
