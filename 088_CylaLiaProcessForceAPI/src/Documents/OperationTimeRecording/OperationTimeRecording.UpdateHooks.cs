/*
 * Hooks an operation time recording document into the add, update and form-load events. After an
 * add it posts quantity entries and refreshes the configuration cached for the connection token.
 * For documents that are not backflushed, it then updates the flagged manufacturing orders and
 * commits or rolls back the open transaction. After both add and update, costing is recalculated
 * once per referenced manufacturing order. Updates from outside are refused unless InternalUpdate
 * is set, and a private routine moves quantities off lines tied to inactive resources.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Configuration;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Tools;
using NLog;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using SAPbouiCOM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
    internal partial class OperationTimeRecording : UDOBean, IOperationTimeRecording
    {
        #region Methods

        [Log]
        public override void AfterAdd(bool sucess)
        {
            try
            {
                if (sucess)
                {
                    // Quantity entries are posted only for a successful add.
                    PostQuantityEntires();
                }
                // The refresh runs whether or not the add succeeded.
                Configuration.ConfigurationHolder.Configuration[Token].Refresh();
                if (U_Backflushed == YesNoType.No)
                {
                    if (sucess)
                    {
                        // Only orders whose flag is true are saved, so orders added to the
                        // dictionary with false are skipped.
                        foreach (KeyValuePair<IManufacturingOrder, bool> d in documentsToUpdate.Where(d => d.Value))
                        {
                            d.Key.Update();
                        }
                        // When WasTransaction is true, the open transaction is left to be ended
                        // elsewhere.
                        if (!WasTransaction & ConnectionHolder.InTransaction(Token))
                        {
                            ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_Commit);
                        }
                    }
                    else
                    {
                        // A failed add rolls back, so order updates made in the same transaction
                        // are discarded too.
                        if (!WasTransaction & ConnectionHolder.InTransaction(Token))
                        {
                            ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_RollBack);
                        }
                    }
                }
                // Lines with a base entry of zero or less are skipped, and Distinct means three
                // lines on order 12 and one on order 15 give two costing calls. This also runs
                // after a failed add.
                foreach (var docEntry in Lines.Where(p => p.U_BaseEntry > 0).Select(k => k.U_BaseEntry).Distinct())
                {
                    Queries.Query.CostingQueries.UpdateAccountCostingOnSpecificMOR(Token, docEntry);
                }
            }
            finally
            {
                // Clearing and nulling in finally means an exception above still leaves no stale
                // orders for the next add; the null check covers an add that never filled the
                // dictionary.
                if (documentsToUpdate != null)
                {
                    documentsToUpdate.Clear();
                    documentsToUpdate = null;
                }
            }
        }

        [Log]
        public override void AfterUpdate(bool sucess)
        {
            // Costing is recalculated regardless of the success flag, before the base handler
            // runs.
            foreach (var docEntry in Lines.Where(p => p.U_BaseEntry > 0).Select(k => k.U_BaseEntry).Distinct())
            {
                Queries.Query.CostingQueries.UpdateAccountCostingOnSpecificMOR(Token, docEntry);
            }
            base.AfterUpdate(sucess);
        }

        [Log]
        public override void AfterLoadToForm(Form frm)
        {
            try
            {
                // Any failure here, such as a missing item, is swallowed so the form still
                // finishes loading.
                frm.Items.Item("CpyTo").Enabled = U_Backflushed == YesNoType.No;
            }
            catch
            { }
            base.AfterLoadToForm(frm);
        }

        [Log]
        protected override bool BeforeUpdate()
        {
            // Only code that sets InternalUpdate may update the document; any other update throws.
            if (!InternalUpdate)
            {
                throw new UDOException("Operation Not Allowed", this.Object);
            }
            return true;
        }

        /// <summary>
        /// Moves the quantities of lines based on inactive resources into temporary fields and
        /// zeroes the recorded ones, pointing them at the active resource line.
        /// </summary>
        private void ValidateIfThereIsActiveResourcesOnlyAtMor16()
        {
            var docEntries = Lines.Select(p => p.U_BaseEntry).ToList().Distinct().ToList();
            // After Distinct, zero can appear at most once, so a single Remove drops it.
            if (docEntries.Contains(0))
            {
                docEntries.Remove(0);
            }

            if (docEntries.Count == 0)
            {
                return;
            }
            // Item1 is a manufacturing order DocEntry and Item2 a resource line number, as matched
            // against the lines below.
            List<Tuple<int, int>> entries = Queries.Query.SystemQueries.GetAllResourcesFromMOR16ThatAreInactive(Token, docEntries);
            // Each order is loaded once, then looked up per entry.
            List<IUDOBean> mors = Tools.BulkUdoConverter.GetBulkObjects(Token, ObjectTypes.ManufacturingOrder, entries.Select(p => p.Item1).Distinct());


            foreach (var entry in entries)
            {
                if (Lines.Any(p => p.U_BaseEntry == entry.Item1 && p.U_BaseLineNum == entry.Item2))
                {
                    // First throws if the order was not among the loaded objects.
                    var manufacturingOrder = (IManufacturingOrder)mors.First(p => ((IManufacturingOrder)p).DocEntry == entry.Item1);
                    var baseRsc = manufacturingOrder.RoutingOperationResources.First(p => p.U_LineNum == entry.Item2);
                    // Applies only when a pool entry with U_MachineLineNum 0 and another with a
                    // non-zero machine line link to the base resource. The first linked resource
                    // with a non-zero machine line is taken as the active one.
                    if (manufacturingOrder.RoutingOperationResources.Any(p => p.U_MachineCode == baseRsc.U_RscCode && p.U_MachineLineNum == 0)
                        && manufacturingOrder.RoutingOperationResources.Any(p => p.U_MachineCode == baseRsc.U_RscCode && p.U_MachineLineNum != 0))
                    {
                        var activeRsc = manufacturingOrder.RoutingOperationResources.First(p => p.U_MachineCode == baseRsc.U_RscCode && p.U_MachineLineNum != 0);
                        var linesWithBaseRsc = Lines.Where(p => p.U_BaseEntry == entry.Item1 && p.U_BaseLineNum == entry.Item2);
                        foreach (var line in linesWithBaseRsc)
                        {
                            ((OperationTimeRecordingLines)line).TempNetQty = line.U_NetQty;
                            ((OperationTimeRecordingLines)line).TempReceiptedQty = line.U_ReceiptedQty;
                            ((OperationTimeRecordingLines)line).TempScrapQty = line.U_ScrapQty;
                            ((OperationTimeRecordingLines)line).TempReworkQty = line.U_ReworkQty;
                            ((OperationTimeRecordingLines)line).TempBaseLineNum = activeRsc.U_LineNum;
                            ((OperationTimeRecordingLines)line).TempBaseMachineLineNum = activeRsc.U_MachineLineNum;
                            // The originals are kept in the Temp fields before zeroing.
                            line.U_NetQty = 0;
                            line.U_ReceiptedQty = 0;
                            line.U_ScrapQty = 0;
                            line.U_ReworkQty = 0;

                            // Reasons belong to a line when their U_BaseLine equals that line's
                            // U_LineNum.
                            foreach (var reason in Reasons.Where(p => p.U_BaseLine == line.U_LineNum))
                            {
                                ((OperationTimeRecordingReasons)reason).TempQty = reason.U_Qty;
                                reason.U_Qty = 0;
                            }
                        }
                    }
                  
                }
            }
        }

#endregion Methods
    }
}
