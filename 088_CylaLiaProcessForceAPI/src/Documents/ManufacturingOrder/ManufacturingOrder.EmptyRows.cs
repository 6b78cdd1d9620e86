/*
 * Keeps blank placeholder rows in the order's child collections in step with their parent rows,
 * and strips them out again. The Add methods give each filled operation a blank resource row and a
 * property row, and each filled input/output line a blank I/O property row, and they skip parents
 * that already have one. The Remove methods delete blank rows that carry a routing code. All
 * collections work through a cursor: SetCurrentLine picks a row, and later field reads, writes and
 * Add calls act on that row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder
    {
        /// <summary>
        /// Increments the shared routingOperationCode field and returns the new value, so
        /// successive calls yield consecutive numbers (a field holding 5 returns 6, then 7).
        /// </summary>
        private int GetCustomRoutingOperationCode()
        {
            routingOperationCode++;
            return routingOperationCode;
        }

        /// <summary>
        /// A row counts as an I/O property placeholder when its routing and operation codes are set
        /// but its property code is empty; rows without a routing code are kept.
        /// </summary>
        private void RemoveEmptyRowsFromIOProperties()
        {
            var rows = new List<int>();
            for (var i = 0; i < RoutingOperationInputOutputProperties.Count; i++)
            {
                RoutingOperationInputOutputProperties.SetCurrentLine(i);
                if (string.IsNullOrEmpty(RoutingOperationInputOutputProperties.U_RtgCode) == false)
                {
                    if (string.IsNullOrEmpty(RoutingOperationInputOutputProperties.U_PrpCode))
                    {
                        if (string.IsNullOrEmpty(RoutingOperationInputOutputProperties.U_OprCode) == false)
                        {
                             rows.Add(i);
                        }
                    }
                }
            }
            // Indices were gathered in ascending order, so reversing deletes from the highest
            // index down; deleting row 2 before row 5 would shift the old row 5 to position 4 and
            // remove the wrong row.
            rows.Reverse();
            foreach (var rowToBeRemoved in rows)
            {
                RoutingOperationInputOutputProperties.DelRowAtPos(rowToBeRemoved);
            }
        }
        /// <summary>
        /// Builds one tally entry per I/O line that has both a routing code and an item code. It
        /// counts the existing blank property rows that match each entry, then writes a new blank
        /// property row for every entry left at zero.
        /// </summary>
        internal void AddEmptyRowToIOProperties()
        {
            
            try
            {
                var rscinto = new List<Rscinto>();
                for (var i = 0; i < RoutingOperationInputOutput.Count; i++)
                {
                    RoutingOperationInputOutput.SetCurrentLine(i);
                    if (!INOE(RoutingOperationInputOutput.U_RtgCode) && !INOE(RoutingOperationInputOutput.U_ItemCode))
                    {
                        var rscinfo = new Rscinto();
                        rscinfo.OprCode = RoutingOperationInputOutput.U_OprCode;
                        rscinfo.RtgCode = RoutingOperationInputOutput.U_RtgCode;
                        rscinfo.RscCode = RoutingOperationInputOutput.U_ItemCode;
                        rscinfo.RtgOprRscCode = RoutingOperationInputOutput.U_IOOprCode;
                        rscinfo.RtgOptrCode = RoutingOperationInputOutput.U_RtgOprCode;
                        // Count only decides zero versus non-zero below; one matching blank row is
                        // enough to suppress a new one.
                        rscinfo.Count = 0;
                        rscinto.Add(rscinfo);
                    }
                }
                for (var i = 0; i < RoutingOperationInputOutputProperties.Count; i++)
                {
                    RoutingOperationInputOutputProperties.SetCurrentLine(i);
                    if (!INOE(RoutingOperationInputOutputProperties.U_RtgCode) 
                        && !INOE(RoutingOperationInputOutputProperties.U_OprCode) 
                        && string.IsNullOrEmpty(RoutingOperationInputOutputProperties.U_PrpCode))
                    {
                        foreach (var rsicinfo in rscinto)
                        {
                            // An entry matches on all four keys together; the break credits each
                            // blank row to the first matching entry only, so two I/O lines with
                            // identical keys need two blank rows before both are covered.
                            if (rsicinfo.OprCode == RoutingOperationInputOutputProperties.U_OprCode && rsicinfo.RtgCode == RoutingOperationInputOutputProperties.U_RtgCode && rsicinfo.RtgOprRscCode == RoutingOperationInputOutputProperties.U_IOOprCode && rsicinfo.RtgOptrCode==RoutingOperationInputOutputProperties.U_RtgOprCode)
                            {
                                rsicinfo.Count++;
                                break;
                            }
                        }
                    }
                }
                // Add is called first only when the last row already has a routing code, so a last
                // row without one is reused for the first entry's values.
                RoutingOperationInputOutputProperties.SetCurrentLine(RoutingOperationInputOutputProperties.Count - 1);
                if (!string.IsNullOrEmpty(RoutingOperationInputOutputProperties.U_RtgCode))
                {
                    RoutingOperationInputOutputProperties.Add();
                }
                foreach (var rsicinfo in rscinto)
                {
                    // Each unmatched entry writes its keys to the current row and then calls Add,
                    // so the next entry writes to the row that follows.
                    if (rsicinfo.Count==0)
                    {
                        RoutingOperationInputOutputProperties.U_RtgOprCode = rsicinfo.RtgOptrCode; 
                        RoutingOperationInputOutputProperties.U_OprCode = rsicinfo.OprCode;
                        RoutingOperationInputOutputProperties.U_IOOprCode = rsicinfo.RtgOprRscCode; 
                        RoutingOperationInputOutputProperties.Add();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Shorthand for string.IsNullOrEmpty, used by the I/O property logic above.
        /// </summary>
        private bool INOE(string val)
        {
            return string.IsNullOrEmpty(val);
        }
        /// <summary>
        /// Adds a row only when no operation row exists with an empty operation code and a routing
        /// code equal to the header's U_RtgCode. Even then, it adds one only when the last row's
        /// routing code differs from "". A null routing code on that row therefore counts as set.
        /// </summary>
        private void AddEmptyRowToOperations()
        {
            var operation = U_RtgCode;
            var add = true;
            for (var i = 0; i < RoutingOperations.Count; i++)
            {
                RoutingOperations.SetCurrentLine(i);
                if (string.IsNullOrEmpty(RoutingOperations.U_OprCode) && operation == RoutingOperations.U_RtgCode)
                {
                    add = false;
                    break;
                }
            }
            if (add)
            {
                RoutingOperations.SetCurrentLine(RoutingOperations.Count - 1);
                if (RoutingOperations.U_RtgCode != "")
                {
                    RoutingOperations.Add();
                }
            }
        }
        /// <summary>
        /// Gives every operation with an operation code a blank resource row, unless the resources
        /// already hold a row with the same routing and routing-operation codes and no resource
        /// code.
        /// </summary>
        internal void AddEmptyRowToResources()
        {
            try
            {
                var rscinto = new List<Rscinto>();
                for (var i = 0; i < RoutingOperations.Count; i++)
                {
                    RoutingOperations.SetCurrentLine(i);
                    if (!string.IsNullOrEmpty(RoutingOperations.U_OprCode))
                    {
                        var rscinfo = new Rscinto();
                        rscinfo.OprCode = RoutingOperations.U_OprCode;
                        rscinfo.RtgCode = RoutingOperations.U_RtgCode;
                        rscinfo.RtgOptrCode = RoutingOperations.U_RtgOprCode;
                        rscinfo.Count = 0;
                        rscinto.Add(rscinfo);
                    }

                }
                foreach (var item in rscinto)
                {
                    // The match ignores the operation code; only routing code, routing-operation
                    // code and an empty resource code matter.
                    if (RoutingOperationResources.Where(p => p.U_RtgCode == item.RtgCode && p.U_RtgOprCode == item.RtgOptrCode && string.IsNullOrEmpty(p.U_RscCode)).Select(p => 1).Count() == 0)
                    {
                        RoutingOperationResources.SetCurrentLine(RoutingOperationResources.Count - 1);
                        // A filled last row is kept and a fresh one is added; an unfilled last row
                        // is reused for the placeholder's values.
                        if ((RoutingOperationResources as ChildBeans).IsRowFilled())
                        {
                            RoutingOperationResources.Add();
                        }
                        RoutingOperationResources.U_OprCode = item.OprCode;
                        RoutingOperationResources.U_RtgOprCode = item.RtgOptrCode;
                        RoutingOperationResources.Add();
                    }
                }
                // Set only after every placeholder is written; an exception rethrown from the loop
                // leaves the flag unchanged.
                ResLinesLoaded = "Y";
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Deletes the resource placeholders written by AddEmptyRowToResources: rows with a routing
        /// code but no resource code. Rows with both codes empty stay.
        /// </summary>
        internal void RemoveEmptyResourcesLines()
        {
            try
            {
                var resLinesToDelete = new List<int>();
                for (var i = 0; i < RoutingOperationResources.Count; i++)
                {
                    RoutingOperationResources.SetCurrentLine(i);
                    if (string.IsNullOrEmpty(RoutingOperationResources.U_RscCode) && !string.IsNullOrEmpty(RoutingOperationResources.U_RtgCode))
                    {
                        resLinesToDelete.Add(i);
                    }
                }
                resLinesToDelete.Reverse();
                foreach (var item in resLinesToDelete)
                {
                    RoutingOperationResources.DelRowAtPos(item);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Same rule for operations: a row is deleted only when its operation code is empty and its
        /// routing code is not, so a fully blank row survives.
        /// </summary>
        private void RemoveEmptyRowsFromOperations()
        {
            var rows = new List<int>();
            for (var i = 0; i < RoutingOperations.Count; i++)
            {
                RoutingOperations.SetCurrentLine(i);
                if (string.IsNullOrEmpty(RoutingOperations.U_OprCode))
                {
                    if (!string.IsNullOrEmpty(RoutingOperations.U_RtgCode))
                        rows.Add(i);
                }
            }
            rows.Reverse();
            foreach (var rowToBeRemoved in rows)
            {
                RoutingOperations.DelRowAtPos(rowToBeRemoved);
            }
        }

        /// <summary>
        /// Gives every operation that has an operation code a property row, matched on operation
        /// code and routing-operation code, and adds one only where no property row matches.
        /// </summary>
        internal void AddEmptyRowToOperationProperty()
        {
            try
            { 
            foreach (var item in RoutingOperations.Where(p => string.IsNullOrEmpty(p.U_OprCode) == false).Select(p => new { p.U_OprCode, p.U_RtgOprCode }))
            {  
                if (RoutingOperationProperties.Where(p => p.U_OprCode == item.U_OprCode && p.U_RtgOprCode == item.U_RtgOprCode).Select(p => 1).Count() ==  0)
                {
                    RoutingOperationProperties.SetCurrentLine(RoutingOperationProperties.Count - 1);
                    // U_RtgOprCode is numeric here, so zero marks a last row that no operation has
                    // claimed yet; that row is reused instead of adding another.
                    if (RoutingOperationProperties.U_RtgOprCode != 0)
                    {
                        RoutingOperationProperties.Add();
                    }
                    RoutingOperationProperties.U_OprCode = item.U_OprCode;
                    RoutingOperationProperties.U_RtgOprCode = item.U_RtgOprCode;
                    RoutingOperationProperties.Add();
                }
            }
            // Reached only when every missing property row was added without an exception.
            OperPrpLoaded = "Y";
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
