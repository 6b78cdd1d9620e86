/*
 * Creates manufacturing orders from the wizard's lines, one line at a time, with lower levels
 * first. CreateManufacturingOrders checks the wizard status and marks it Running. It then fetches
 * the prebuilt orders keyed by line number and asks CheckCreationOrdersOrder which lines still
 * lack created parents. CreateManufacturingOrder then adds each order, links it to parents added
 * earlier and to MRP recommendations in two committed transactions, and records the result on the
 * line. A failing line is rolled back and marked Failure, and the loop moves on. The addedMors map
 * is shared across the loop so that children can find parents created earlier in the same run.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Documents.ManufacturingRelations;
using CylaLia.ProcessForce.API.Documents.MRPOrderRecomendations;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Scheduling;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard
{
    internal partial class ManufacturingOrderWizard : UDOBean, IManufacturingOrderWizard
    {
        #region Document
        public void CreateManufacturingOrders(string Token)
        {
            // Kept so the outer catch can put the wizard back in its starting state if anything
            // outside the per-line handling throws.
            MORWizardStatus oldStatus = U_Status;
            int progressCount = 0;

            try
            {
                // A run is refused while another generation or creation holds the wizard, or while
                // a reschedule is still pending.
                if (U_Status == MORWizardStatus.Generating)
                    throw new Exception("Wizard is currently generating orders. Operation forbidden.");
                if (U_Status == MORWizardStatus.Running)
                    throw new Exception("Wizard is currently adding orders. Operation forbidden.");
                if (this.RescheduleOfMorRequired)
                    throw new Exception("Before creating Manufacturing Orders please run Reschedule");

                bForceUpdate = true;

                // Saving Running before any work makes a second call fail the guard above while
                // this run is in progress.
                U_Status = MORWizardStatus.Running;
                Update();

                Dictionary<int, CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrder> manufacturingOrders;
                CylaLia.ProcessForce.API.Scheduling.MultiScheduleParameters scheduleParameters;
                this.GetManufacturingOrders(Token, out manufacturingOrders, out scheduleParameters);

                // Sorting by U_Level puts parents ahead of their children.
                // CheckCreationOrdersOrder depends on this order, and the creation loop below
                // inherits it.
                var orders = this.Orders.OrderBy(o => o.U_Level).ToList();

                //filter orders for MOR creation
                var ordersForCreation = orders.Where(o => o.U_Create == YesNoType.Yes && o.U_Status != MORWizardOrderStatus.Created).ToList();

                // The total is one more than the number of lines: each line adds one step, and the
                // final SetProgress fills the last step.
                InitializeProgress("CreateManufacturingOrders", this.Code, ordersForCreation.Count + 1);
                progressCount = ordersForCreation.Count + 1;
                //set status for creation to running
                ordersForCreation.ForEach(o => o.U_Status = MORWizardOrderStatus.Running);
                this.Update();

                //order list of IDs for creation checking
                var ordersToCreateRelation = this.CheckCreationOrdersOrder(orders);

                var failedOrdersLineNums = new List<int>();
                var addedMors = new Dictionary<int, IManufacturingOrder>();
                // Lines created by earlier runs are seeded into addedMors so that new children can
                // link to them and copy their sales orders. A created line with no entry in
                // manufacturingOrders is skipped.
                this.Orders.Where(o => o.U_Status == MORWizardOrderStatus.Created)
                    .ToList()
                        .ForEach(o => {
                            IManufacturingOrder assignedMor;
                            if (manufacturingOrders.TryGetValue(o.U_LineNum, out assignedMor))
                            {
                                addedMors.Add(o.U_LineNum, assignedMor);
                            }
                        });
                foreach (var order in ordersForCreation)
                {
                    try
                    {
                        try
                        {
                            // Failures are handled per line, so one failing line marks only itself
                            // and the loop goes on with the rest.
                            this.CreateManufacturingOrder(Token, order, failedOrdersLineNums, manufacturingOrders, ordersToCreateRelation, addedMors);
                        }
                        catch (Exception ex)
                        {
                            // The failure may come before a transaction was started or after one
                            // was committed, so a rollback is attempted only when one is still
                            // open.
                            if (ConnectionHolder.InTransaction(Token))
                                ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_RollBack);
                            // Recording the failed line number makes any later line that has it as
                            // a parent throw at the start of CreateManufacturingOrder.
                            failedOrdersLineNums.Add(order.U_LineNum);
                            var message = Translation.GetTranslatedMessage("CT_PF_CreateMorOrdersError", order.U_LineNum, order.U_ItemCode, order.U_Revision, ex.Message);
                            order.U_LastErrorMsg = message;
                            order.U_Status = MORWizardOrderStatus.Failure;
                            this.Update();
                        }
                    }
                    finally
                    {
                        // Runs whether the line succeeded or failed, so the bar advances once per
                        // line.
                        SetProgress(GetActualProgressValue() + 1);
                    }
                }
                // All created gives Completed, some created gives
                // PartiallyCompleted, and none gives Generated, so failed lines leave the
                // wizard ready for another run.
                if (this.Orders.Any(o => o.U_Status == MORWizardOrderStatus.Created))
                {
                    U_Status = this.Orders.All(o => o.U_Status == MORWizardOrderStatus.Created) ? MORWizardStatus.Completed : MORWizardStatus.PartiallyCompleted;
                }
                else
                {
                    U_Status = MORWizardStatus.Generated;
                }
                this.Update();
            }
            catch (Exception)
            {
                // Only the wizard status is restored here. The exception is rethrown to the
                // caller.
                U_Status = oldStatus;
                this.Update();
                throw;
            }
            finally
            {
                SetProgress(progressCount);
            }
        }

        private void CreateManufacturingOrder(string Token, IManufacturingOrderWizardOrders order, List<int> failedOrdersLineNums, Dictionary<int, IManufacturingOrder> results, Dictionary<int, List<int>> missingParentsLineNums, Dictionary<int, IManufacturingOrder> addedMors)
        {
            var relationsSubset = this.Relations.Where(r => r.U_FromLineNum == order.U_LineNum);
            var relationToLineNums = relationsSubset.Select(r => r.U_ToLineNum).Distinct().ToList();
            if (relationToLineNums.Count > 0 && relationToLineNums.Intersect(failedOrdersLineNums).Count() > 0)
            {
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_CreateMorOrdersParentAddingError"));
            }
            IManufacturingOrder mor;
            // The order to add must already exist in the graph built by GetManufacturingOrders.
            // This method only saves it, it does not build it.
            if (!results.TryGetValue(order.U_LineNum, out mor))
            {
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_CreateMorOrdersNotFoundMOROnGeneratedGraph"));
            }
            List<int> missingInLines;
            // The message lists each missing parent's item, revision and level on its own line.
            if (missingParentsLineNums.TryGetValue(order.U_LineNum, out missingInLines))
            {
                var exceptionMessageBuilder = new StringBuilder(Translation.GetTranslatedMessage("CT_PF_CreateMorOrdersChildBeforeParentError"));

                foreach (var pLineNum in missingInLines)
                {
                    var parentLine = Orders.FirstOrDefault(o => o.U_LineNum == pLineNum);
                    exceptionMessageBuilder.AppendLine(Translation.GetTranslatedMessage("CT_PF_CreateMorOrdersParentDetailsError", parentLine.U_ItemCode, parentLine.U_Revision, parentLine.U_Level));
                }
                throw new Exception(exceptionMessageBuilder.ToString());
            }

            if (this.U_LinkSOToAllMORs == YesNoType.Yes)
            {

                // Only parents already in addedMors can give their sales order rows.
                relationsSubset.ToList().ForEach(rel =>
                {
                    IManufacturingOrder relatedOrder;
                    if (addedMors.TryGetValue(rel.U_ToLineNum, out relatedOrder))
                    {

                        var orgOrderSales = relatedOrder.SalesOrders.Select(pr => new { pr.U_DocEntry, pr.U_LineNo, pr.U_Quantity, pr.U_ItemCode, pr.U_DocNo }).ToList();
                        var currentOrderSales = mor.SalesOrders.Select(cr => new { cr.U_DocEntry, cr.U_LineNo, cr.U_Quantity, cr.U_ItemCode, cr.U_DocNo }).ToList();

                        // The anonymous types compare by value on all five fields, so Except skips
                        // rows already on this order and drops duplicates from the parent's rows.
                        foreach (var item in orgOrderSales.Except(currentOrderSales))
                        {
                            // An empty first row is filled in place. A new row is appended only
                            // once the current row holds data.
                            if (mor.SalesOrders.IsRowFilled())
                            {
                                mor.SalesOrders.Add();
                            }

                            mor.SalesOrders.U_DocEntry = item.U_DocEntry;
                            mor.SalesOrders.U_LineNo = item.U_LineNo;
                            mor.SalesOrders.U_Quantity = item.U_Quantity;
                            mor.SalesOrders.U_ItemCode = item.U_ItemCode;
                            mor.SalesOrders.U_DocNo = item.U_DocNo;
                        }
                    }
                });

            }

            // The order and its relation records are committed together, so a failed relation
            // rolls back the order as well.
            ConnectionHolder.StartTransaction(Token);
            mor.Add();
            mor.RefreshHeaderData();
            // The order is registered before its relations are written. Later lines in the same
            // run can then use it as a parent.
            addedMors.Add(order.U_LineNum, mor);
            //add relations

            relationsSubset.ToList().ForEach(r =>
            {
                IManufacturingOrder relatedMor;
                // Relations to parents not yet added are skipped, so no relation record is written
                // for them.
                if (addedMors.TryGetValue(r.U_ToLineNum, out relatedMor))
                {
                    IManufacturingRelations rels = CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateDocument(Token, CylaLia.ProcessForce.API.Core.ObjectTypes.ManufacturingRelations);
                    rels.U_ChildDocEntry = mor.DocEntry;
                    rels.U_ChildLineNum = 0;
                    rels.U_ChildType = "HR";//hardcode
                    rels.U_ItemCode = r.U_ItemCode;
                    rels.U_Revision = r.U_Revision;
                    rels.U_ParentDocEntry = relatedMor.DocEntry;
                    rels.U_ParentLineNum = r.U_ToMORLineNum;
                    rels.U_Quantity = r.U_Quantity;
                    rels.Add();
                }
            });
            
            ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_Commit);

            // The order and its relations are already committed by this point, so a failure in
            // this block rolls back only the recommendation updates.
            ConnectionHolder.StartTransaction(Token);
            var rcmsLinks = RcmsLinks
                .Where(rl => rl.U_BaseLineNum == order.U_LineNum)
                .ToList();
            rcmsLinks.ForEach(rl =>
            {
                IMRPOrderRecomendations mrpOrderRecomendation = UdoFactoryClass.CreateDocument(Token, ObjectTypes.MRPOrderRecomendation);
                // GetByKey returns non-zero when the recommendation cannot be loaded. The
                // KeyNotFoundException then fails this line in the caller's catch.
                if (mrpOrderRecomendation.GetByKey(rl.U_OrderRcmCode) != 0)
                {
                    throw new KeyNotFoundException($"MRP Order Recommendation not found {rl.U_OrderRcmCode}");
                }

                mrpOrderRecomendation.U_SelectedQty = rl.U_Qty;
                mrpOrderRecomendation.CreateMRPLink(mor.DocEntry, mor.DocNum, mor.U_ItemCode, mor.U_Revision, 0, "HR");
                mrpOrderRecomendation.UpdateRecommendationQuantities();
                mrpOrderRecomendation.Update();
            });

            ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_Commit);

            //update creation table
            order.U_TargetEntry = mor.DocEntry;
            order.U_TargetDocNum = mor.DocNum;
            order.U_Series = mor.Series;
            // Adds to any quantity created earlier rather than replacing it.
            order.U_CreatedQty += order.U_Quantity;
            order.U_Status = MORWizardOrderStatus.Created;
            this.Update();
        }

        /// <summary>
        /// Order created based on generation graph
        /// </summary>
        private Dictionary<int, List<int>> CheckCreationOrdersOrder(List<IManufacturingOrderWizardOrders> Orders)
        {
            // Lines in missingAddedLineNums count as parents that are available. The list grows as
            // the loop walks the level-sorted input.
            var res = new Dictionary<int, List<int>>();
            var missingAddedLineNums = new List<int>();

            foreach (var order in Orders)
            {
                // Parent lines, indirect parents and lines already created are treated as
                // available without further checks.
                if (order.U_IsParent == YesNoType.Yes || order.U_IsIndirectParent == YesNoType.Yes || order.U_Status == MORWizardOrderStatus.Created)
                {
                    missingAddedLineNums.Add(order.U_LineNum);
                    continue;
                }
                if (order.U_Create == YesNoType.Yes)
                {
                    //create missing list
                    var notCreatedParentsLineNums = Relations.Where(r => r.U_FromLineNum == order.U_LineNum).Select(r => r.U_ToLineNum).Distinct().Except(missingAddedLineNums).ToList();
                    if (notCreatedParentsLineNums.Count == 0)
                        missingAddedLineNums.Add(order.U_LineNum);
                    else
                        res.Add(order.U_LineNum, notCreatedParentsLineNums);
                }
            }

            return res;
        }
        #endregion Document
    }
}
