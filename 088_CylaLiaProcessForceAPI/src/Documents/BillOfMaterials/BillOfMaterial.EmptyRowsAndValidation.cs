/*
 * Maintains the routing child tables of a bill of materials and validates the document. The Remove
 * methods delete placeholder rows, which have their parent keys filled but their own code empty.
 * The AddEmpty methods add such a placeholder for each routing, operation or resource that lacks
 * one. Most loops move a shared current-line cursor with SetCurrentLine, so a field read returns
 * whichever row was selected last. The Check and Validate methods either return a bool or throw a
 * translated exception, and AddDimensionsParams builds per-table dimension column settings into
 * dimensionsParams.
 */
namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    using CylaLia.Core.Translations;
    using Core;
    using DistributionRules;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    partial class BillOfMaterial : ExtendedUDO, IBillOfMaterial
    {
        /// <summary>
        /// Deletes operation rows that carry a routing code but no operation code, which are the
        /// placeholders AddEmptyRowToOperations creates. A row with both codes empty is kept.
        /// Example: for rows [R1/OP10, R1/blank, blank/blank] only position 1 is queued.
        /// </summary>
        private void RemoveEmptyRowsFromOperations()
        {
            var rowsToDelete = new List<int>();

            for (var i = 0; i < RoutingOperations.Count; i++)
            {
                // The fields tested below belong to the current line, so the cursor has to be
                // moved before each test.
                RoutingOperations.SetCurrentLine(i);
                if (string.IsNullOrEmpty(RoutingOperations.U_OprCode) && !string.IsNullOrEmpty(RoutingOperations.U_RtgCode))
                {
                    rowsToDelete.Add(i);
                }
            }

            // Rows are deleted from the highest position to the lowest, so if a deletion shifts
            // the rows after it, the lower queued positions still point at the intended rows.
            // Example: queued [1, 3] is deleted as 3, then 1.
            rowsToDelete.Reverse();
            foreach (var row in rowsToDelete)
            {
                RoutingOperations.DelRowAtPos(row);
            }
        }

        /// <summary>
        /// Removes resource rows that have a routing code but no resource code, using the same
        /// collect-then-delete-in-reverse pattern.
        /// </summary>
        private void RemoveEmptyResourcesLines()
        {
            var rowsToDelete = new List<int>();

            for (var i = 0; i < RoutingOperationResources.Count; i++)
            {
                RoutingOperationResources.SetCurrentLine(i);
                if (string.IsNullOrEmpty(RoutingOperationResources.U_RscCode) && !string.IsNullOrEmpty(RoutingOperationResources.U_RtgCode))
                {
                    rowsToDelete.Add(i);
                }
            }

            rowsToDelete.Reverse();
            foreach (var row in rowsToDelete)
            {
                RoutingOperationResources.DelRowAtPos(row);
            }
        }

        /// <summary>
        /// An operation property row is treated as a placeholder only when its property code is
        /// empty and its operation code, routing code and routing-operation code (nonzero) are all
        /// set. Partially keyed rows are kept.
        /// </summary>
        private void RemoveEmptyOperationPropertieRow()
        {
            var rowsToDelete = new List<int>();

            for (var i = 0; i < RoutingOperationProperties.Count; i++)
            {
                RoutingOperationProperties.SetCurrentLine(i);
                if (string.IsNullOrEmpty(RoutingOperationProperties.U_PrpCode) && !string.IsNullOrEmpty(RoutingOperationProperties.U_OprCode)
                    && !string.IsNullOrEmpty(RoutingOperationProperties.U_RtgCode) && RoutingOperationProperties.U_RtgOprCode != 0)
                {
                    rowsToDelete.Add(i);
                }
            }

            rowsToDelete.Reverse();
            foreach (var row in rowsToDelete)
            {
                RoutingOperationProperties.DelRowAtPos(row);
            }
        }

        /// <summary>
        /// Shorthand for string.IsNullOrEmpty, used by RemoveEmptyResourcePropertiesRow.
        /// </summary>
        private bool INOE(string val)
        {
            return string.IsNullOrEmpty(val);
        }

        /// <summary>
        /// A resource property row is removed only when its property code is empty and all four
        /// parent keys are set: operation code, routing code, and nonzero routing-operation and
        /// routing-operation-resource codes.
        /// </summary>
        private void RemoveEmptyResourcePropertiesRow()
        {
            var rowsToDelete = new List<int>();

            for (var i = 0; i < RoutingsOperationResourceProperties.Count; i++)
            {
                RoutingsOperationResourceProperties.SetCurrentLine(i);
                if (INOE(RoutingsOperationResourceProperties.U_PrpCode) && !INOE(RoutingsOperationResourceProperties.U_OprCode)
                    && !INOE(RoutingsOperationResourceProperties.U_RtgCode) && RoutingsOperationResourceProperties.U_RtgOprCode != 0 && RoutingsOperationResourceProperties.U_RtOpRscCode != 0)
                {
                    rowsToDelete.Add(i);
                }
            }

            rowsToDelete.Reverse();
            foreach (var row in rowsToDelete)
            {
                RoutingsOperationResourceProperties.DelRowAtPos(row);
            }
        }

        /// <summary>
        /// Ensures each filled routing has a placeholder operation row, meaning a row with its
        /// routing code and an empty operation code.
        /// </summary>
        private void AddEmptyRowToOperations()
        {
            // Routing codes are collected first, so the loop below only moves the operations
            // cursor and not the routings cursor.
            var rtgCodes = new List<string>();

            for (var i = 0; i < Routings.Count; i++)
            {
                Routings.SetCurrentLine(i);
                if (!string.IsNullOrEmpty(Routings.U_RtgCode))
                {
                    rtgCodes.Add(Routings.U_RtgCode);
                }
            }

            // If a routing code appears twice, the second pass finds the placeholder written for
            // the first occurrence and adds nothing.
            foreach (var rtg in rtgCodes)
            {
                var noEmptyRowFound = true;

                for (var i = 0; i < RoutingOperations.Count; i++)
                {
                    RoutingOperations.SetCurrentLine(i);
                    if (string.IsNullOrEmpty(RoutingOperations.U_OprCode) && rtg == RoutingOperations.U_RtgCode)
                    {
                        noEmptyRowFound = false;
                        break;
                    }
                }

                if (noEmptyRowFound)
                {
                    // The last row is reused when its routing code is the empty string; otherwise
                    // a new row is added. The routing code is then written to whichever line is
                    // current.
                    RoutingOperations.SetCurrentLine(RoutingOperations.Count - 1);
                    if (RoutingOperations.U_RtgCode != "")
                    {
                        RoutingOperations.Add();
                    }

                    // After the routing code is set, every field of the row is marked as changed
                    // through its field dictionary. The cast assumes the collection is a
                    // BillOfMaterialRoutingOperations.
                    RoutingOperations.U_RtgCode = rtg;
                    (RoutingOperations as BillOfMaterialRoutingOperations).FieldDictionary.SetAllFieldsAsChanged();
                }
            }
        }

        /// <summary>
        /// Scratch record for one operation or resource row. It holds the keys being matched and
        /// Count, which tallies matching rows; CheckIfOperationHaseAtLeaseOneResource also fills
        /// Default.
        /// </summary>
        private class Rscinto : IRSCInfo
        {
            public string OprCode { get; set; }

            public string RtgCode { get; set; }

            public int RtgOptrCode { get; set; }

            public int Count { get; set; }

            public int Default { get; set; }
            public int RtgOprRscCode { get; set; }

            public string RscCode { get; set; }
        }

        /// <summary>
        /// For each operation row that has an operation code, adds a placeholder resource row
        /// unless a resource row already exists with the same routing code and routing-operation
        /// code and an empty resource code.
        /// </summary>
        private void AddEmptyRowToResources()
        {
            var operations = new List<Rscinto>();
            for (var i = 0; i < RoutingOperations.Count; i++)
            {
                RoutingOperations.SetCurrentLine(i);
                if (!string.IsNullOrEmpty(RoutingOperations.U_OprCode))
                {
                    var rscinto = new Rscinto
                    {
                        OprCode = RoutingOperations.U_OprCode,
                        RtgCode = RoutingOperations.U_RtgCode,
                        RtgOptrCode = RoutingOperations.U_RtgOprCode,
                        Count = 0
                    };

                    operations.Add(rscinto);
                }
            }

            foreach (var item in operations)
            {
                // Rows are matched on routing code and routing-operation code only; the operation
                // code is not compared.
                if (RoutingOperationResources.Where(p => p.U_RtgCode == item.RtgCode && p.U_RtgOprCode == item.RtgOptrCode && string.IsNullOrEmpty(p.U_RscCode)).Select(p => 1).Count() == 0)
                {
                    // Uses the same reuse-or-add step as for operations. The three keys are then
                    // written to the current line, and Add is called once more.
                    RoutingOperationResources.SetCurrentLine(RoutingOperationResources.Count - 1);
                    if (!string.IsNullOrEmpty(RoutingOperationResources.U_RtgCode))
                    {
                        RoutingOperationResources.Add();
                    }

                    RoutingOperationResources.U_RtgCode = item.RtgCode;
                    RoutingOperationResources.U_OprCode = item.OprCode;
                    RoutingOperationResources.U_RtgOprCode = item.RtgOptrCode;

                    RoutingOperationResources.Add();
                }
            }
        }

        /// <summary>
        /// Ensures each fully keyed resource row has at least one blank property row. A resource
        /// qualifies only with operation, resource and routing codes and nonzero routing-operation
        /// and routing-operation-resource codes.
        /// </summary>
        private void AddEmptyRowToResurceProperties()
        {
            var operations = new List<Rscinto>();
            for (var i = 0; i < RoutingOperationResources.Count; i++)
            {
                RoutingOperationResources.SetCurrentLine(i);
                if (!string.IsNullOrEmpty(RoutingOperationResources.U_OprCode) && !string.IsNullOrEmpty(RoutingOperationResources.U_RscCode) &&
                    !string.IsNullOrEmpty(RoutingOperationResources.U_RtgCode) && RoutingOperationResources.U_RtgOprCode != 0 && RoutingOperationResources.U_RtgOprRscCode != 0)
                {
                    var rscinto = new Rscinto()
                    {
                        Count = 0,
                        OprCode = RoutingOperationResources.U_OprCode,
                        RscCode = RoutingOperationResources.U_RscCode,
                        RtgCode = RoutingOperationResources.U_RtgCode,
                        RtgOprRscCode = RoutingOperationResources.U_RtgOprRscCode,
                        RtgOptrCode = RoutingOperationResources.U_RtgOprCode
                    };

                    operations.Add(rscinto);
                }
            }

            // Counting pass: each blank, fully keyed property row adds one to the first resource
            // entry that matches all four keys. The break stops at that first entry, so any later
            // duplicate entry with the same keys stays at zero.
            for (var i = 0; i < RoutingsOperationResourceProperties.Count; i++)
            {
                RoutingsOperationResourceProperties.SetCurrentLine(i);
                if (!string.IsNullOrEmpty(RoutingsOperationResourceProperties.U_OprCode) &&
                    !string.IsNullOrEmpty(RoutingsOperationResourceProperties.U_RtgCode)
                    && string.IsNullOrEmpty(RoutingsOperationResourceProperties.U_PrpCode) &&
                    RoutingsOperationResourceProperties.U_RtgOprCode != 0 &&
                    RoutingsOperationResourceProperties.U_RtOpRscCode != 0)
                {
                    foreach (
                        var operation in
                        operations.Where(operation => operation.OprCode == RoutingsOperationResourceProperties.U_OprCode &&
                                                      operation.RtgCode == RoutingsOperationResourceProperties.U_RtgCode
                                                      && operation.RtgOprRscCode == RoutingsOperationResourceProperties.U_RtOpRscCode
                                                      && operation.RtgOptrCode == RoutingsOperationResourceProperties.U_RtgOprCode))
                    {
                        operation.Count += 1;

                        break;
                    }
                }
            }

            // If the last property row is filled, a new row is added first, so the key writes
            // below do not land on a row holding real data.
            RoutingsOperationResourceProperties.SetCurrentLine(RoutingsOperationResourceProperties.Count - 1);

            if (((ChildBeans)RoutingsOperationResourceProperties).IsRowFilled())
            {
                RoutingsOperationResourceProperties.Add();
            }

            // For each resource entry still at zero, its keys are written to the current line and
            // then Add is called. Example: with resources A and B and an existing blank row for A
            // only, A.Count is 1 and B.Count is 0, so only B's keys are written.
            foreach (var operation in operations)
            {
                if (operation.Count == 0)
                {
                    RoutingsOperationResourceProperties.U_RtgCode = operation.RtgCode;
                    RoutingsOperationResourceProperties.U_RtgOprCode = operation.RtgOptrCode;
                    RoutingsOperationResourceProperties.U_RtOpRscCode = operation.RtgOprRscCode;
                    RoutingsOperationResourceProperties.U_OprCode = operation.OprCode;

                    RoutingsOperationResourceProperties.Add();
                }
            }
        }

        /// <summary>
        /// Works like AddEmptyRowToResurceProperties, but for operation properties. Operations are
        /// taken from rows with an operation code, and blank property rows are matched on three
        /// keys: operation code, routing code and routing-operation code.
        /// </summary>
        private void AddEmptyRowRoOperationProperties()
        {
            var operations = new List<Rscinto>();

            for (var i = 0; i < RoutingOperations.Count; i++)
            {
                RoutingOperations.SetCurrentLine(i);
                if (!string.IsNullOrEmpty(RoutingOperations.U_OprCode))
                {
                    var rscinto = new Rscinto()
                    {
                        OprCode = RoutingOperations.U_OprCode,
                        RtgCode = RoutingOperations.U_RtgCode,
                        RtgOptrCode = RoutingOperations.U_RtgOprCode,
                        Count = 0
                    };
                    operations.Add(rscinto);
                }
            }

            for (var i = 0; i < RoutingOperationProperties.Count; i++)
            {
                RoutingOperationProperties.SetCurrentLine(i);
                if (!string.IsNullOrEmpty(RoutingOperationProperties.U_OprCode) && !string.IsNullOrEmpty(RoutingOperationProperties.U_RtgCode)
                    && string.IsNullOrEmpty(RoutingOperationProperties.U_PrpCode) && RoutingOperationProperties.U_RtgOprCode != 0)
                {
                    foreach (
                        var operation in
                        operations.Where(operation => operation.OprCode == RoutingOperationProperties.U_OprCode &&
                                                      operation.RtgCode == RoutingOperationProperties.U_RtgCode
                                                      && operation.RtgOptrCode == RoutingOperationProperties.U_RtgOprCode))
                    {
                        operation.Count += 1;

                        break;
                    }
                }
            }

            RoutingOperationProperties.SetCurrentLine(RoutingOperationProperties.Count - 1);

            // The last row is added to only when it is filled, so an existing empty last row
            // receives the first set of keys.
            if (((ChildBeans)RoutingOperationProperties).IsRowFilled())
            {
                RoutingOperationProperties.Add();
            }

            foreach (var operation in operations)
            {
                if (operation.Count == 0)
                {
                    RoutingOperationProperties.U_RtgCode = operation.RtgCode;
                    RoutingOperationProperties.U_RtgOprCode = operation.RtgOptrCode;
                    RoutingOperationProperties.U_OprCode = operation.OprCode;
                    RoutingOperationProperties.Add();
                }
            }
        }

        private void Validate()
        {
        }

        /// <summary>
        /// Checks the header item and every Items, Scraps and CoProducts row against warehouse data
        /// that is fetched in a single call, and throws a UDOException on the first failure.
        /// </summary>
        private void ValidateItemWarehouses()
        {
            // The header item code is included in the union so one lookup covers the header and
            // all three tables. Union already drops duplicate codes.
            var itemCodes = Items
                .Select(p => p.U_ItemCode)
                .Union(CoProducts.Select(p => p.U_ItemCode))
                .Union(Scraps.Select(p => p.U_ItemCode))
                .Union(new[] { U_ItemCode });

            itemCodes = itemCodes.Distinct().Where(p => !string.IsNullOrEmpty(p));

            // The result is keyed by item code. Each value is a sequence of pairs in which Item1
            // is a warehouse code; when Item2 is true for the chosen warehouse, the drop-ship
            // block message is raised.
            var itemWhLock = CylaLia.Core.DI.Tools.ItemUtils.GetItemWarehousesLocked(Token, itemCodes);

            // An empty header item code is filtered out of the lookup above, so it is never a key
            // and this check throws for it.
            if (!itemWhLock.ContainsKey(U_ItemCode))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ItemWarehouseHeader", U_WhsCode, U_ItemCode), UDOCode);
            }

            // Warehouse codes are compared ignoring case. The key is known to exist at this point,
            // so the else branch and its header message is the one that runs.
            if (!itemWhLock[U_ItemCode].Any(p => p.Item1.Equals(U_WhsCode, StringComparison.InvariantCultureIgnoreCase)))
            {
                if (!itemWhLock.ContainsKey(U_ItemCode))
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ItemWarehouseItems", U_WhsCode, U_ItemCode), UDOCode);
                }
                else
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ItemWarehouseHeader", U_WhsCode, U_ItemCode), UDOCode);
                }
            }

            // First cannot fail here, because the Any check above already found a matching
            // warehouse.
            if (itemWhLock[U_ItemCode].First(p => p.Item1.Equals(U_WhsCode, StringComparison.InvariantCultureIgnoreCase)).Item2)
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_DropShipWarehouseBlockBOM", U_ItemCode, U_WhsCode), UDOCode);
            }

            // Rows with empty item codes are skipped. For a missing item key all three loops use
            // the Items message, while a missing warehouse uses the message for that row's table.
            // Note that the drop-ship message takes the item code first and the warehouse second.
            foreach (var item in Items.Where(p => !string.IsNullOrEmpty(p.U_ItemCode)))
            {
                if (!itemWhLock.ContainsKey(item.U_ItemCode))
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ItemWarehouseItems", item.U_WhsCode, item.U_ItemCode), UDOCode);
                }

                if (!itemWhLock[item.U_ItemCode].Any(p => p.Item1.Equals(item.U_WhsCode, StringComparison.InvariantCultureIgnoreCase)))
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ItemWarehouseItems", item.U_WhsCode, item.U_ItemCode), UDOCode);
                }

                if (itemWhLock[item.U_ItemCode].First(p => p.Item1.Equals(item.U_WhsCode, StringComparison.InvariantCultureIgnoreCase)).Item2)
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_DropShipWarehouseBlockBOM", item.U_ItemCode, item.U_WhsCode), UDOCode);
                }
            }

            foreach (var item in Scraps.Where(p => !string.IsNullOrEmpty(p.U_ItemCode)))
            {
                if (!itemWhLock.ContainsKey(item.U_ItemCode))
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ItemWarehouseItems", item.U_WhsCode, item.U_ItemCode), UDOCode);
                }

                if (!itemWhLock[item.U_ItemCode].Any(p => p.Item1.Equals(item.U_WhsCode, StringComparison.InvariantCultureIgnoreCase)))
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ItemWarehouseScrap", item.U_WhsCode, item.U_ItemCode), UDOCode);
                }

                if (itemWhLock[item.U_ItemCode].First(p => p.Item1.Equals(item.U_WhsCode, StringComparison.InvariantCultureIgnoreCase)).Item2)
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_DropShipWarehouseBlockBOM", item.U_ItemCode, item.U_WhsCode), UDOCode);
                }
            }

            foreach (var item in CoProducts.Where(p => !string.IsNullOrEmpty(p.U_ItemCode)))
            {
                if (!itemWhLock.ContainsKey(item.U_ItemCode))
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ItemWarehouseItems", item.U_WhsCode, item.U_ItemCode), UDOCode);
                }

                if (!itemWhLock[item.U_ItemCode].Any(p => p.Item1.Equals(item.U_WhsCode, StringComparison.InvariantCultureIgnoreCase)))
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ItemWarehouseCoproduct", item.U_WhsCode, item.U_ItemCode), UDOCode);
                }

                if (itemWhLock[item.U_ItemCode].First(p => p.Item1.Equals(item.U_WhsCode, StringComparison.InvariantCultureIgnoreCase)).Item2)
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_DropShipWarehouseBlockBOM", item.U_ItemCode, item.U_WhsCode), UDOCode);
                }
            }
        }

        /// <summary>
        /// Rejects the first filled resource row whose number of resources is zero or negative; a
        /// value of exactly zero also fails.
        /// </summary>
        private void CheckIfNumberOfResourcesIsLessThanZero()
        {
            var resLessThanZero = RoutingOperationResources.Where(
                                                                p => ((BillOfMaterialRoutingOperationResources)p).IsRowFilled()
                                                                && p.U_NrOfResources <= 0
                                                                );

            // Throws NumberOfResourceslessZeroException rather than UDOException, with a message
            // naming the routing, operation and resource codes of the first offending row.
            if (resLessThanZero.Count() > 0)
            {
                var res = resLessThanZero.First();
                throw new NumberOfResourceslessZeroException(
                    Translation.GetTranslatedMessage(
                    "CT_PF_OBOM_NrOfResourcesLessZero",
                    res.U_RtgCode,
                    res.U_OprCode,
                    res.U_RscCode)
                    );
            }
        }

        /// <summary>
        /// Returns true when no routing row is filled, or when exactly one filled row has
        /// U_IsDefault equal to "Y". Example: three filled rows with two defaults return false;
        /// three filled rows with one default return true.
        /// </summary>
        private bool CheckIfHasDefaultRouting()
        {
            var rowsWithFilledRouting = 0;
            var defaultRouting = 0;

            for (var i = 0; i < Routings.Count; i++)
            {
                Routings.SetCurrentLine(i);
                if (!string.IsNullOrEmpty(Routings.U_RtgCode))
                {
                    rowsWithFilledRouting++;
                    // Only the exact value "Y" counts as a default; any other value, including a
                    // lowercase one, is not counted.
                    if (Routings.U_IsDefault == "Y")
                    {
                        defaultRouting++;
                    }
                }
            }

            if (rowsWithFilledRouting > 0 && defaultRouting == 1)
                return true;

            if (rowsWithFilledRouting == 0)
                return true;

            return false;
        }

        /// <summary>
        /// Operation rows with an operation code are grouped by their routing code joined to the
        /// sequence as a string. The method returns false if any such key occurs more than once.
        /// Example: two rows for routing R1, both with sequence 10, both give the key "R110".
        /// </summary>
        private bool ValidateOperationUniqueSequence()
        {
            if (RoutingOperations.Where(k => !string.IsNullOrEmpty(k.U_OprCode)).GroupBy(p => p.U_RtgCode + p.U_OprSequence).Select(u => new { u.Key, Count = u.Count() }).Any(p => p.Count > 1))
                return false;

            return true;
        }

        /// <summary>
        /// Returns false when any operation row that has both routing and operation codes is
        /// matched by no resource row that has routing and resource codes.
        /// </summary>
        private bool CheckIfOperationHaseAtLeaseOneResource()
        {
            var operations = new List<Rscinto>();

            for (var i = 0; i < RoutingOperations.Count; i++)
            {
                RoutingOperations.SetCurrentLine(i);
                if (!string.IsNullOrEmpty(RoutingOperations.U_RtgCode) && !string.IsNullOrEmpty(RoutingOperations.U_OprCode))
                {
                    var rscinto = new Rscinto
                    {
                        RtgCode = RoutingOperations.U_RtgCode,
                        RtgOptrCode = RoutingOperations.U_RtgOprCode,
                        Count = 0,
                        OprCode = RoutingOperations.U_OprCode,
                        Default = 0
                    };

                    operations.Add(rscinto);
                }
            }

            for (var i = 0; i < RoutingOperationResources.Count; i++)
            {
                RoutingOperationResources.SetCurrentLine(i);
                if (!string.IsNullOrEmpty(RoutingOperationResources.U_RtgCode) && !string.IsNullOrEmpty(RoutingOperationResources.U_RscCode))
                {
                    // Each resource row counts only toward the first operation entry with the same
                    // routing code and routing-operation code. Its U_IsDefault value of "Y" is
                    // tallied in Default.
                    foreach (
                        var operation in
                        operations.Where(operation => RoutingOperationResources.U_RtgCode == operation.RtgCode &&
                                                      operation.RtgOptrCode == RoutingOperationResources.U_RtgOprCode))
                    {
                        operation.Count += 1;
                        if (RoutingOperationResources.U_IsDefault == "Y")
                        {
                            operation.Default += 1;
                        }

                        break;
                    }
                }
            }

            // Returns false as soon as the first zero-count operation is reached.
            foreach (var t in operations.Where(operation => operation.Count == 0))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds dimension column settings for the Items, CoProducts, Scraps and
        /// routing-operation-resource tables from the company settings loaded with Token.
        /// </summary>
        private void AddDimensionsParams()
        {
            var dimsSettings = Configuration.CompanySettingsManager.GetSettings<Configuration.DimmensionsCompanySettings>(Token).Dimensions;

            // Only positions 1 to 5 of DimensionsList are assigned here; every other position
            // keeps its loaded value.
            dimsSettings.DimensionsList[1].MatrixColumnCFLCode = "CFLOcrCodeI1";
            dimsSettings.DimensionsList[2].MatrixColumnCFLCode = "CFLOcrCodeI2";
            dimsSettings.DimensionsList[3].MatrixColumnCFLCode = "CFLOcrCodeI3";
            dimsSettings.DimensionsList[4].MatrixColumnCFLCode = "CFLOcrCodeI4";
            dimsSettings.DimensionsList[5].MatrixColumnCFLCode = "CFLOcrCodeI5";
            dimsSettings.UDSColumn.MatrixColumnUDSUID = "OcrCodeIDS";
            dimsSettings.UDSColumn.MatrixColumnCFLCode = "CFLOcrCodeI";

            // Inside this method, the locals CoProducts and Scraps hide the class members of the
            // same names. Each clone is taken after the Items codes are set, so any value not
            // overwritten below matches the Items settings.
            var CoProducts = dimsSettings.Clone();
            CoProducts.DimensionsList[1].MatrixColumnCFLCode = "CFLOcrCodeC1";
            CoProducts.DimensionsList[2].MatrixColumnCFLCode = "CFLOcrCodeC2";
            CoProducts.DimensionsList[3].MatrixColumnCFLCode = "CFLOcrCodeC3";
            CoProducts.DimensionsList[4].MatrixColumnCFLCode = "CFLOcrCodeC4";
            CoProducts.DimensionsList[5].MatrixColumnCFLCode = "CFLOcrCodeC5";
            CoProducts.UDSColumn.MatrixColumnUDSUID = "OcrCodeCDS";
            CoProducts.UDSColumn.MatrixColumnCFLCode = "CFLOcrCodeC";

            var Scraps = dimsSettings.Clone();
            Scraps.DimensionsList[1].MatrixColumnCFLCode = "CFLOcrCodeS1";
            Scraps.DimensionsList[2].MatrixColumnCFLCode = "CFLOcrCodeS2";
            Scraps.DimensionsList[3].MatrixColumnCFLCode = "CFLOcrCodeS3";
            Scraps.DimensionsList[4].MatrixColumnCFLCode = "CFLOcrCodeS4";
            Scraps.DimensionsList[5].MatrixColumnCFLCode = "CFLOcrCodeS5";
            Scraps.UDSColumn.MatrixColumnUDSUID = "OcrCodeSDS";
            Scraps.UDSColumn.MatrixColumnCFLCode = "CFLOcrCodeS";

            // Unlike the other three, the resource settings turn MatixStyle off and name the grid
            // OprRscGrd.
            var RtgOprResource = dimsSettings.Clone();
            RtgOprResource.MatixStyle = false;
            RtgOprResource.GridUid = "OprRscGrd";
            RtgOprResource.DimensionsList[1].MatrixColumnCFLCode = "CFL_Dim1";
            RtgOprResource.DimensionsList[2].MatrixColumnCFLCode = "CFL_Dim2";
            RtgOprResource.DimensionsList[3].MatrixColumnCFLCode = "CFL_Dim3";
            RtgOprResource.DimensionsList[4].MatrixColumnCFLCode = "CFL_Dim4";
            RtgOprResource.DimensionsList[5].MatrixColumnCFLCode = "CFL_Dim5";
            RtgOprResource.UDSColumn.MatrixColumnUDSUID = "OccrCode";
            RtgOprResource.UDSColumn.MatrixColumnCFLCode = "CFL_Dim6";

            // Stores the four settings in dimensionsParams, keyed by table name, replacing any
            // earlier dictionary.
            dimensionsParams = new Dictionary<string, IDimensions>()
            {
                {"Items", dimsSettings},
                {"CoProducts", CoProducts},
                {"Scraps", Scraps},
                {"RtgOprResource", RtgOprResource}
            };
        }
    }
}
