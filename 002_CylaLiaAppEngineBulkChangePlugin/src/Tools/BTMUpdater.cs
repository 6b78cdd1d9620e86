/*
 * Rebuilds each open manufacturing order of a bill of materials from the current bill and merges
 * the differences into the existing order. PropagateBOMChanges first checks the BOM's status
 * field. It then finds the orders and calls ApplyChanges on each one. ApplyChanges builds a
 * temporary order and compares its lines through ApplyChangesToPositions, then repairs the routing
 * input/output bindings and collects related orders and relations. MORUpdateWithAdditionalData
 * saves the result, either order by order or all inside one transaction opened by
 * PropagateBOMChanges. Progress and outcome are written back to the BOM's status fields, and an
 * alert goes to the user whose sign is taken from the BOM's update log.
 */
using CylaLia.AppEngine.BulkChangePlugin.DBInstall;
using CylaLia.AppEngine.BulkChangePlugin.Enumerators;
using CylaLia.AppEngine.BulkChangePlugin.Helper;
using CylaLia.AppEngine.BulkChangePlugin.Models.BTM;
using CylaLia.AppEngine.BulkChangePlugin.Queries;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.AppEngine.Base.Infrastructure.Translations;
using CylaLia.Core2.DI.Database;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Documents.ManufacturingRelations;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace CylaLia.AppEngine.BulkChangePlugin.Tools
{
    /// <summary>
    /// One instance keeps its user caches across calls, so the list overload looks up each update
    /// author once per BOM code and once per user sign.
    /// </summary>
    public class BTMUpdater : IBTMUpdater
    {
        /// <summary>
        /// Its flags choose which order statuses are searched, which line kinds are compared, how
        /// lines with sub-orders are treated, whether all orders share one transaction, and which
        /// alerts are sent.
        /// </summary>
        private BTMConfiguration Configuration;
        private Session Session;
        /// <summary>
        /// Read from the session on every access rather than stored, so it always reflects what the
        /// session currently holds.
        /// </summary>
        string Token
        {
            get
            {
                return Session.Token;
            }
        }
        /// <summary>
        /// Resolved from the session on each use; every CreatePFObject, transaction and error
        /// lookup in this class goes through it.
        /// </summary>
        IProcessForceCompany pfCompany
        {
            get
            {
                return Session.GetCompany<IProcessForceCompany>();
            }
        }

        /// <summary>
        /// The value of this UDF gates PropagateBOMChanges, and UpdateBOMStatus rewrites it
        /// together with the message field below.
        /// </summary>
        string BTMStatusField { get { return CustomUDOFields.MORUpdateStatusFieldName; } }
        string BTMStatusMessageField { get { return CustomUDOFields.MORUpdateLastStatusMsg; } }

        /// <summary>
        /// Keyed by BOM code, and a null sign is stored as well, so a BOM whose update author can't
        /// be found in the log is not queried again.
        /// </summary>
        Dictionary<string, int?> _UsersSigns = new Dictionary<string, int?>();
        /// <summary>
        /// Keyed by user sign and filled by GetUser, so repeated language lookups and alerts for
        /// the same user load the user object once.
        /// </summary>
        Dictionary<int, IUsers> _Users = new Dictionary<int, IUsers>();

        /// <summary>
        /// Decides which line of the existing order corresponds to which line of the temporary
        /// order; every match, deletion and addition in ApplyChangesToPositions rests on it.
        /// </summary>
        Func<IUDOChildBean, IUDOChildBean, bool> MorLinesComparator;

        /// <summary>
        /// Two lines match when their U_Sequence values are equal. For example, sequence 30 in both
        /// orders counts as the same line even if its item code changed, so the change shows up as
        /// differing fields rather than as a delete plus an add.
        /// </summary>
        Func<IUDOChildBean, IUDOChildBean, bool> DefaultMORLinesComparator =
            (IUDOChildBean first, IUDOChildBean second) =>
            {
                var fieldName = "U_Sequence";
                var first_seq = first.GetValue<int>(fieldName);
                var second_seq = second.GetValue<int>(fieldName);
                return first_seq == second_seq;
            };
        /// <summary>
        /// A null comparer falls back to the sequence-based default.
        /// </summary>
        public BTMUpdater(Session session, BTMConfiguration config, Func<IUDOChildBean, IUDOChildBean, bool> LineEqualityComparer)
        {
            Configuration = config;
            Session = session;
            if (LineEqualityComparer != null)
                MorLinesComparator = LineEqualityComparer;
            else
                MorLinesComparator = DefaultMORLinesComparator;
        }
        public BTMUpdater(Session session, BTMConfiguration config) : this(session, config, null) { }

        /// <summary>
        /// Any BOM status other than StartUpdate returns without changes. A BOM that can't be
        /// loaded throws out of this method. Per-order failures are turned into a Failure status
        /// and an alert instead of an exception.
        /// </summary>
        public void PropagateBOMChanges(string BOMCode)
        {
            Dictionary<int, List<IManufacturingOrder>> AdditionalMORSToUpdate;
            Dictionary<int, List<IManufacturingRelations>> AdditionalRelationsToUpdate;

            IBillOfMaterial bom = GetBillOfMaterials(BOMCode);
            var UserLang = GetUserLang(bom);
            // The UDF holds a database value, so the enum is converted with the same helper that
            // UpdateBOMStatus uses to write it.
            if (bom.UDFItems.Item(BTMStatusField).Value == PFTools.GetBTMStatusDBValue(BTMStatus.StartUpdate))
            {
                var MORS = FindAllMORsDocEntries(BOMCode);
                if (MORS.Count > 0)
                {
                    var orderslist = new List<IManufacturingOrder>();
                    AdditionalMORSToUpdate = new Dictionary<int, List<IManufacturingOrder>>();
                    AdditionalRelationsToUpdate = new Dictionary<int, List<IManufacturingRelations>>();

                    // Collects one line per failed order, and only in per-order mode; the shared
                    // mode stops at the first failure.
                    var errors = new StringBuilder();
                    try
                    {

                        // Processing is written before any order is touched, so the BOM leaves
                        // StartUpdate; if this write fails, nothing else runs.
                        UpdateBOMStatus(bom, BTMStatus.Processing, string.Empty);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(
                            TranslationManager.GetTranslatedMessage(Info.PLUGIN_ID, UserLang.ToString(), "failedBOMChangeUpdateStatus",
                             ex.Message
                            ));
                    }
                    try
                    {

                        // ApplyChanges only edits objects in memory; saving happens either right
                        // away for each order or later inside the shared transaction.
                        foreach (int morDocEntry in MORS)
                        {
                            try
                            {
                                var mor = ApplyChanges(morDocEntry, BOMCode, out List<IManufacturingOrder> RelMORsToUpdate, out List<IManufacturingRelations> MORRelationsToRemove);
                                if (Configuration.AllInOneTransaction)
                                {
                                    orderslist.Add(mor);
                                    // Stored under the order's DocEntry so the save loop can
                                    // attach each order's extras. Empty lists are not stored, so
                                    // TryGetValue later yields null, which
                                    // MORUpdateWithAdditionalData treats as nothing to do.
                                    if (RelMORsToUpdate?.Count > 0)
                                        AdditionalMORSToUpdate.Add(morDocEntry, RelMORsToUpdate);
                                    if (MORRelationsToRemove?.Count > 0)
                                        AdditionalRelationsToUpdate.Add(morDocEntry, MORRelationsToRemove);
                                }
                                else
                                {
                                    // Each order is saved in its own transaction here, so orders
                                    // handled before a later failure stay saved.
                                    MORUpdateWithAdditionalData(mor, RelMORsToUpdate, MORRelationsToRemove);
                                }
                            }
                            catch (Exception ex)
                            {

                                // In shared mode the first failure ends the loop before anything
                                // is saved, and the outer catch records Failure. In per-order mode
                                // the message is kept and the remaining orders are still
                                // processed.
                                var message = ex.Message ?? "";
                                if (Configuration.AllInOneTransaction)
                                    throw new Exception(message, ex);
                                else
                                    errors.AppendLine(message);
                            }
                        }
                        var status = BTMStatus.Success;
                        var msg = string.Empty;

                        if (Configuration.AllInOneTransaction)
                        {
                            // A single transaction wraps every order, its related orders and its
                            // relation deletions, so either all are written or none are.
                            pfCompany.StartTransaction();
                            try
                            {
                                // Passing false stops MORUpdateWithAdditionalData from opening or
                                // ending a transaction of its own inside the one opened above.
                                orderslist.ForEach(m =>
                                {
                                    AdditionalMORSToUpdate.TryGetValue(m.DocEntry, out List<IManufacturingOrder> AdditionalMors);
                                    AdditionalRelationsToUpdate.TryGetValue(m.DocEntry, out List<IManufacturingRelations> AdditionalRelations);
                                    MORUpdateWithAdditionalData(m, AdditionalMors, AdditionalRelations, false);
                                });
                                pfCompany.EndTransaction(StopTransactionType.Commit);
                            }
                            catch
                            {
                                // Rolls back and rethrows, so the catch below records Failure and
                                // sends the failure alert.
                                if (pfCompany.InTransaction)
                                    pfCompany.EndTransaction(StopTransactionType.Rollback);
                                throw;
                            }
                        }
                        else
                        {
                            // For example, with three orders where one fails, the status becomes
                            // Failure with that one message, while the other two orders remain
                            // saved.
                            if (errors.Length > 0)
                            {
                                status = BTMStatus.Failure;
                                msg = errors.ToString();
                            }
                            else
                            {
                                status = BTMStatus.Success;
                            }
                        }

                        // Writes the final status and message to the BOM, then sends the matching
                        // alert.
                        UpdateBOMStatus(bom, status, msg);
                        SendAlert(status, msg, bom);
                    }
                    catch (Exception ex)
                    {
                        // Reached for failures in shared mode, for failures while writing the
                        // final status, and for alert failures. If this write or alert throws
                        // again, the exception leaves the method.
                        UpdateBOMStatus(bom, BTMStatus.Failure, ex.Message);
                        SendAlert(BTMStatus.Failure, ex.Message, bom);
                    }
                }
                else
                {
                    // Finding no matching orders counts as success, with a translated note stored
                    // as the status message.
                    var msg = TranslationManager.GetTranslatedMessage(Info.PLUGIN_ID, UserLang.ToString(), "noManufacturingOdersToUpdate");
                    UpdateBOMStatus(bom, BTMStatus.Success, msg);
                    SendAlert(BTMStatus.Success, msg, bom);
                }
            }
        }

        /// <summary>
        /// Writes the message and the status to the BOM object already in hand. If that save fails
        /// or throws, the BOM is reloaded by code and the same values are written once more. Only a
        /// second failure throws, and it carries the first error's text.
        /// </summary>
        private void UpdateBOMStatus(IBillOfMaterial bom, BTMStatus status, string msg)
        {
            // Captured before the try so the retry can reload the BOM by code whatever state the
            // first object is left in.
            string bomCode = bom.Code;
            try
            {

                bom.UDFItems.Item(BTMStatusMessageField).Value = msg;
                bom.UDFItems.Item(BTMStatusField).Value = PFTools.GetBTMStatusDBValue(status);
                if (bom.Update() != 0)
                {
                    var err = pfCompany.getLastErrorDescription();
                    throw new Exception(
                        TranslationManager.GetTranslatedMessage(Info.PLUGIN_ID, GetUserLang(bom).ToString(), "exceptionWhileBOMUpdate",
                         err
                        ));
                }
            }
            catch (Exception ex)
            {
                // A freshly loaded copy is used, so the retry doesn't reuse the object whose
                // update just failed.
                var curBOM = GetBillOfMaterials(bomCode);
                curBOM.UDFItems.Item(BTMStatusMessageField).Value = msg;
                curBOM.UDFItems.Item(BTMStatusField).Value = PFTools.GetBTMStatusDBValue(status);
                if (curBOM.Update() != 0)
                {
                    var _msg = TranslationManager.GetTranslatedMessage(Info.PLUGIN_ID, GetUserLang(bom).ToString(), "couldnotUpdateBOM");
                    throw new Exception($"${_msg}. {ex.Message}");
                }
            }
        }
        /// <summary>
        /// A null BOM returns null, which makes GetUser return null and GetUserLang return English.
        /// The lookups in ApplyChangesToPositions, GetManufacturingOrder and
        /// GetTemporaryManufacturingOrderBaseOnExisiting pass no BOM, so their messages are always
        /// English.
        /// </summary>
        private int? GetUserSign(IBillOfMaterial bom = null)
        {
            if (bom == null)
                return null;
            if (!_UsersSigns.TryGetValue(bom.Code, out int? x))
            {
                // The sign is read from the update log using the BOM's item code and revision,
                // then cached under the BOM code.
                x = PFTools.GetUpdateUserSignFromLog(Token, bom.U_ItemCode, bom.U_Revision);
                _UsersSigns.Add(bom.Code, x);
            }
            return x;
        }
        /// <summary>
        /// Returns null when no sign is known; otherwise the user object is loaded once per sign
        /// and then served from the cache.
        /// </summary>
        private IUsers GetUser(IBillOfMaterial bom = null)
        {
            var userSign = GetUserSign(bom);
            if (!userSign.HasValue)
                return null;
            if (!_Users.TryGetValue(userSign.Value, out IUsers users))
            {
                users = PFTools.GetUser(pfCompany, userSign.Value);
                _Users.Add(userSign.Value, users);
            }

            return users;
        }
        /// <summary>
        /// The second GetUser call is answered from the caches filled by the first.
        /// </summary>
        private BoSuppLangs GetUserLang(IBillOfMaterial bom = null)
        {
            if (GetUser(bom) == null)
                return BoSuppLangs.ln_English;
            return GetUser(bom).LanguageCode;
        }
        /// <summary>
        /// Throws when no update author is known, even when the configuration would have suppressed
        /// the alert. Success and Failure alerts are each sent only when their configuration flag
        /// is on, and the failure text includes the BOM item code, revision and error message.
        /// </summary>
        private void SendAlert(BTMStatus status, string msg, IBillOfMaterial bom)
        {
            bool sendAlert = true;
            var alertHeader = string.Empty;
            var alertMessage = string.Empty;

            var userSign = GetUserSign(bom);
            if (!userSign.HasValue)
            {
                throw new Exception("Unable to get BOM update userId");
            }
            // The language comes straight from the user object, so translations follow the user
            // who last updated the BOM.
            var lang = GetUser(bom).LanguageCode;
            if (status == BTMStatus.Success)
            {
                if (Configuration.AlertForFinishedJobInformation)
                {
                    alertHeader = TranslationManager.GetTranslatedMessage(Info.PLUGIN_ID, lang.ToString(), "successfullProductionOrdersUpdate");
                    alertMessage = TranslationManager.GetTranslatedMessage(Info.PLUGIN_ID, lang.ToString(), "successfullProductionOrdersUpdateForBOM",
                        bom.U_ItemCode, bom.U_Revision);
                }
                else
                    sendAlert = false;
            }

            if (status == BTMStatus.Failure)
            {
                if (Configuration.AlertForFinishedJobErrors)
                {
                    alertHeader = TranslationManager.GetTranslatedMessage(Info.PLUGIN_ID, lang.ToString(), "failedProductionOrdersUpdate");
                    alertMessage = TranslationManager.GetTranslatedMessage(Info.PLUGIN_ID, lang.ToString(), "failedProductionOrdersUpdateForBOM",
                        bom.U_ItemCode, bom.U_Revision, msg);
                }
                else
                    sendAlert = false;
            }
            if(sendAlert)
                Tools.CommonTools.SendUserSAPB1Alert(Session, userSign.Value, alertHeader, alertMessage);
        }
        /// <summary>
        /// BOMs are handled one after another; an exception from one of them, such as a BOM that
        /// isn't found, stops the rest of the list.
        /// </summary>
        public void PropagateBOMChanges(List<string> BOMCodes)
        {
            foreach (var BOMCode in BOMCodes)
            {
                PropagateBOMChanges(BOMCode);
            }
        }


        /// <summary>
        /// Saves in a fixed order: the main order, then the related orders whose parent link was
        /// cleared, then the relation records to delete. With CreateTransaction true these steps
        /// commit or roll back together. With false, the caller's transaction decides.
        /// </summary>
        private void MORUpdateWithAdditionalData(IManufacturingOrder mor, List<IManufacturingOrder> AdditionalMORSToUpdate, List<IManufacturingRelations> AdditionalRelationsToDelete, bool CreateTransaction = true)
        {
            // Read up front so the final error message can name the order even after a failed
            // save.
            int DocEntry = mor.DocEntry;
            int DocNum = mor.DocNum;
            if (CreateTransaction)
                pfCompany.StartTransaction();
            try
            {
                if (mor.Update() != 0)
                    throw new Exception("Update method returned incorrect status. ");
                AdditionalMORSToUpdate?.ForEach(m =>
                {
                    try
                    {
                        if (m.Update() != 0)
                            throw new Exception("Update method returned incorrect staus.");
                    }
                    catch (Exception ex)
                    {
                        // These orders were loaded only to clear their parent link, which is why
                        // the message speaks of removing simple relations.
                        throw new Exception($"Removing simple relations from Manufacturing Order failed. DocNum: {m.DocNum} and DocEntry: {m.DocEntry}. {ex.Message}. ");
                    }
                });
                AdditionalRelationsToDelete?.ForEach(r =>
                {
                    try
                    {
                        if (r.Delete() != 0)
                            throw new Exception("Removal method returned incorrect status.");
                    }
                    catch (Exception e)
                    {
                        throw new Exception($"Removing Manufacturing Order Relation failed. Relation Code: {r.Code}. {e.Message}. ");
                    }
                });
                // Commit runs only when this call opened the transaction; a caller's shared
                // transaction is committed by the caller.
                if (CreateTransaction)
                    pfCompany.EndTransaction(StopTransactionType.Commit);
            }
            catch (Exception ex)
            {
                // Rolls back only a transaction this call opened; in shared mode the rethrown
                // exception lets the caller roll back everything.
                if (CreateTransaction && pfCompany.InTransaction)
                    pfCompany.EndTransaction(StopTransactionType.Rollback);
                throw new Exception($"Exception occured while updating Manufacturing Order with DocNum: {DocNum} and DocEntry: {DocEntry}. {ex.Message}");
            }
        }
        /// <summary>
        /// One child order hanging off a parent order line. Advanced links come from a relation
        /// record identified by AdvancedRelationCode and ChildType. Simple links have IsAdvanced
        /// false: the child order itself stores its parent. ParentLineNum ties the link to the
        /// parent line's U_LineNum.
        /// </summary>
        private class RelationToSubOrder
        {
            public int DocEntry { get; set; }
            public bool IsAdvanced { get; set; } = true;
            public string AdvancedRelationCode { get; set; }
            public int ParentDocEntry { get; set; }
            public int ParentLineNum { get; set; }
            public string ChildType { get; set; }
            public ManufacturingOrderStatus status { get; set; }
        }
        /// <summary>
        /// Outcome for one line. ComponentType is filled in by ApplyChanges after each batch, so
        /// the same LineNum in Items and in Scraps stays distinct when the bindings are matched.
        /// </summary>
        private class ChangeResult
        {
            public int LineNum { get; set; }
            public List<RelationToSubOrder> ExistingSuborders { get; set; }
            public ChangeAction Action { get; set; }
            public ManufacturingComponentType ComponentType { get; set; }
            internal ChangeResult(int lineNum, ChangeAction action, List<RelationToSubOrder> subOrders)
            {
                LineNum = lineNum;
                ExistingSuborders = subOrders;
                Action = action;
            }
        }
        /// <summary>
        /// Working record for one existing line during comparison: the matched temporary line, the
        /// differing fields with old and new values, the line's index for deletion, its sub-orders,
        /// and Skip when the configuration says to leave the line unchanged.
        /// </summary>
        private class PositionChanges
        {
            public IUDOChildBean orginalItem { get; set; }
            public IUDOChildBean TempItem { get; set; }
            public Dictionary<string, (object OldValue, object NewValue)> DiffFields { get; set; }
            public int PositionInCollection { get; set; }
            public List<RelationToSubOrder> ExistingSuborders { get; set; }
            public bool Skip { get; set; }
            public PositionChanges()
            {
                ExistingSuborders = new List<RelationToSubOrder>();
            }
        }
        /// <summary>
        /// Skip is returned by GetChangeActionBaseOnConfiguration but is never stored in a
        /// ChangeResult.
        /// </summary>
        private enum ChangeAction
        {
            Add,
            Replace,
            Delete,
            Skip
        }
        /// <summary>
        /// Returns the loaded order with its lines, routing bindings and formulas changed in memory
        /// only. Related orders and relations to delete come back through the out lists for the
        /// caller to save. Any failure is rethrown with the order's DocNum and DocEntry.
        /// </summary>
        private IManufacturingOrder ApplyChanges(
            int MORDocEntry, string BOMCode,
            out List<IManufacturingOrder> RelMORsToUpdate,
            out List<IManufacturingRelations> MORRelationsToRemove
        )
        {
            var mor = GetManufacturingOrder(MORDocEntry);

            try
            {
                // Its line collections hold what the order would contain if it were created from
                // the BOM now.
                var tmp = GetTemporaryManufacturingOrderBaseOnExisiting(mor, BOMCode);
                // Loaded once per order and shared by all three line kinds.
                var subOrders = GetSubOrders(MORDocEntry);
                var changeResults = new List<ChangeResult>();
                RelMORsToUpdate = new List<IManufacturingOrder>();
                MORRelationsToRemove = new List<IManufacturingRelations>();

                if (Configuration.IncludedChangesOfItem)
                {
                    try
                    {
                        // Each kind is compared separately; the results are then tagged with their
                        // kind so the binding step can tell lines with equal numbers apart.
                        ApplyChangesToPositions(mor.Items, tmp.Items, subOrders, out var changeRes);
                        changeRes.ForEach(r => r.ComponentType = ManufacturingComponentType.Item);
                        changeResults.AddRange(changeRes);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception($"Applying changes to Items Failed: {ex.Message}");
                    }

                }
                if (Configuration.IncludedChangesOfCoproducts)
                {
                    try
                    {
                        ApplyChangesToPositions(mor.Coproducts, tmp.Coproducts, subOrders, out var changeRes);
                        changeRes.ForEach(r => r.ComponentType = ManufacturingComponentType.Cooproduct);
                        changeResults.AddRange(changeRes);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception($"Applying changes to Coproducts Failed: {ex.Message}");
                    }
                }
                if (Configuration.IncludedChangesOfScraps)
                {
                    try
                    {
                        ApplyChangesToPositions(mor.Scraps, tmp.Scraps, subOrders, out var changeRes);
                        changeRes.ForEach(r => r.ComponentType = ManufacturingComponentType.Scrap);
                        changeResults.AddRange(changeRes);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception($"Applying changes to Scraps Failed: {ex.Message}");
                    }
                }
                // Formulas are recalculated after the line edits, and again at the end after the
                // bindings and related objects are handled.
                mor.RecalcFormulasNew();
                //fixing operation bindings because of changes
                try
                {
                    var oprBndgToDel = mor.RoutingOperationInputOutput
                        .Select((io, p) => (io, p))
                        .Where(io => changeResults
                            .Any(r => (r.Action == ChangeAction.Delete || r.Action == ChangeAction.Replace)
                                && r.LineNum == io.io.U_BaseLine
                                && r.ComponentType == io.io.U_ItemType)
                            );

                    // Descending order keeps the indices valid while deleting: for positions [5,
                    // 2], row 5 goes first, so row 2 is still at index 2.
                    var oprBndgPositionsToDel = oprBndgToDel
                        .Select(s => s.p)
                        .OrderByDescending(p => p)
                        .ToList();

                    // A properties row is removed when its U_IOOprCode equals that of a binding
                    // being removed.
                    var oprPropertiesToDel = mor.RoutingOperationInputOutputProperties
                        .Select((iop, p) => (iop, p))
                        .Where(t => oprBndgToDel
                            .Any(io => io.io.U_IOOprCode == t.iop.U_IOOprCode))
                        .Select(t => t.p)
                        .OrderByDescending(p => p).ToList();

                    // A replaced line gets a fresh binding copied from its old one, with item code
                    // and quantity read from the replaced line of that component type. The
                    // old binding is removed in the loop below.
                    changeResults.Where(r => r.Action == ChangeAction.Replace)
                        .ToList()
                        .ForEach(r =>
                        {
                            var existingPos = mor.RoutingOperationInputOutput.FirstOrDefault(io => io.U_BaseLine == r.LineNum && io.U_ItemType == r.ComponentType);
                            if (existingPos != null)
                            {

                                // An unfilled last row is reused; otherwise a new row is added.
                                // The same pattern adds lines in ApplyChangesToPositions.
                                if (mor.RoutingOperationInputOutput.Last().IsRowFilled())
                                    mor.RoutingOperationInputOutput.Add();

                                var last = mor.RoutingOperationInputOutput.Last();
                                last.U_ItemType = existingPos.U_ItemType;
                                // The replaced line keeps its LineNum and was overwritten with the
                                // new values, so the lookup by LineNum returns the new item code
                                // and result.
                                last.U_ItemCode = GetMORLinePropertyValue<string>("U_ItemCode", mor, r.ComponentType, r.LineNum);
                                last.U_BaseLine = r.LineNum;
                                last.U_InTimeCalc = existingPos.U_InTimeCalc;
                                last.U_OprCode = existingPos.U_OprCode;
                                last.U_Quantity = GetMORLinePropertyValue<double>("U_Result", mor, r.ComponentType, r.LineNum);
                                last.U_RtgOprCode = existingPos.U_RtgOprCode;
                                last.U_Ratio = existingPos.U_Ratio;
                            }
                        });

                    // Properties rows are deleted before bindings, each in descending index order;
                    // the appended rows sit past every index being deleted.
                    foreach (var pos in oprPropertiesToDel)
                    {
                        mor.RoutingOperationInputOutputProperties.DelRowAtPos(pos);
                    }
                    foreach (var pos in oprBndgPositionsToDel)
                    {
                        mor.RoutingOperationInputOutput.DelRowAtPos(pos);
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception($"Fixing operation bingding after changes failed: {ex.Message}.");
                }


                var MORsToUpdate = new List<string>();
                var RelsToDel = new List<string>();

                // Only Delete and Replace results carry sub-orders; Add results have none.
                var relsToDel = changeResults.Where(res => res.ExistingSuborders != null).SelectMany(res => res.ExistingSuborders);
                foreach (var r in relsToDel)
                {
                    // Only sub-orders whose status is in the configured list are detached. A
                    // simple link gets its child order loaded so the parent fields can be cleared,
                    // and an advanced link gets its relation record loaded for deletion. All
                    // others are left as they are.
                    if (Configuration.ReplacedSubproductFinishAllSubordersWithStatuses.Contains(r.status))
                    {
                        if (!r.IsAdvanced)
                            MORsToUpdate.Add(r.DocEntry.ToString());
                        else
                            RelsToDel.Add(r.AdvancedRelationCode);
                    }
                }
                if (MORsToUpdate.Count > 0)
                {
                    try
                    {
                        // Loaded in bulk by DocEntry; the parent fields are zeroed only in memory
                        // and saved later by MORUpdateWithAdditionalData.
                        RelMORsToUpdate = BulkUdoConverter.GetBulkObjects<string, IManufacturingOrder>(Token, ObjectTypes.ManufacturingOrder, MORsToUpdate);
                        RelMORsToUpdate.ForEach(o =>
                        {
                            o.U_ParentMorDocEntry = 0;
                            o.U_ParentMorDocNum = 0;
                        });
                    }
                    catch (Exception ex)
                    {
                        throw new Exception($"Loading releated Manufacturing Orders failed: {ex.Message}");
                    }
                }
                if (RelsToDel.Count > 0)
                {
                    try
                    {
                        MORRelationsToRemove = BulkUdoConverter.GetBulkObjects<string, IManufacturingRelations>(Token, ObjectTypes.ManufacturingRelations, RelsToDel);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception($"Loading Relations that should be removed failed: {ex.Message}");
                    }
                }
                mor.RecalcFormulasNew();
                return mor;
            }
            catch (Exception ex)
            {
                // Messages nest, so the text reaching the BOM reads like "Applying changes failed
                // for ... Applying changes to Items Failed: ...".
                throw new Exception($"Applying changes failed for Manufacturing Order DocNum: {mor.DocNum}, DocEntry: {mor.DocEntry}. {ex.Message}");
            }

        }
        /// <summary>
        /// T is a line bean that also enumerates its own rows. Existing rows with no counterpart
        /// are deleted, filled temporary rows with no counterpart are added, and matched rows whose
        /// fields differ are updated, all governed by their sub-orders. positions is edited in
        /// place; newPositions is only read.
        /// </summary>
        private void ApplyChangesToPositions<T>(T positions, T newPositions, List<RelationToSubOrder> subOrders, out List<ChangeResult> changeResults) where T : IUDOChildBean, IEnumerable<T>
        {
            // Called without a BOM, so the messages here are in English.
            var UserLang = GetUserLang();
            changeResults = new List<ChangeResult>();
            // Differences only in start or end date don't count as a change, so rescheduling alone
            // leaves a line untouched.
            var listOfExcludedFieldsFromComparision = new string[]
            {
                "U_StartDate","U_EndDate"
            };
            // Sorted by descending index so that the deletions below remove later rows first and
            // the earlier indices stay valid.
            var positionsToUnselect = positions.Select((i, p) => (i, p))
                .Where(ip => newPositions.All(ti => !MorLinesComparator(ti, ip.i)))
                .Select(ip => new PositionChanges { orginalItem = ip.i, PositionInCollection = ip.p })
                .OrderByDescending(pos => pos.PositionInCollection).ToList();

            // Unfilled rows of the temporary order are ignored, so an empty trailing row is never
            // added.
            var nonExistingPositionsInNewPositions = newPositions.Where(ti => ti.IsRowFilled() && !positions.Any(i => MorLinesComparator(ti, i))).ToList();
            var changedPositions = new List<PositionChanges>();
            foreach (var orgItem in positions)
            {
                if (orgItem.IsRowFilled())
                {
                    var tmpItem = newPositions.Where(ti => MorLinesComparator(ti, orgItem)).FirstOrDefault();
                    if (tmpItem != null)
                    {
                        // Keys are field names and values the old/new pair; only the new values
                        // are applied below.
                        var diffFields = orgItem
                            .GetAllDifferencies(tmpItem)
                            .Where(d => listOfExcludedFieldsFromComparision.All(x => d.Key != x))
                            .ToDictionary(k => k.Key, e => e.Value);
                        if (diffFields.Count > 0)
                        {
                            changedPositions.Add(new PositionChanges { orginalItem = orgItem, TempItem = tmpItem, DiffFields = diffFields });
                        }
                    }
                }
            }
            // Sub-orders are attached to updated and removed lines only, since lines to add are
            // new and have none.
            FillSubproductsInfo(ref changedPositions, subOrders);
            FillSubproductsInfo(ref positionsToUnselect, subOrders);

            if (positionsToUnselect.Count > 0)
            {
                foreach (var pos in positionsToUnselect)
                {
                    // A line with no sub-orders yields Replace and is simply deleted. A line with
                    // sub-orders is deleted only when every status is in the replace list;
                    // otherwise the whole order fails with a message naming the line's index.
                    var subchanges = GetChangeActionBaseOnConfiguration(pos);
                    if (subchanges != ChangeAction.Replace)
                        throw new Exception(TranslationManager.GetTranslatedMessage(Info.PLUGIN_ID, UserLang.ToString(), "postionWithSubordersThatShouldBeRemovedAndCannotBeReplaced", pos.PositionInCollection));
                    changeResults.Add(new ChangeResult(pos.orginalItem.U_LineNum, ChangeAction.Delete, pos.ExistingSuborders));
                    positions.DelRowAtPos(pos.PositionInCollection);
                }
            }
            // Iterates over a copy because the Add branch removes entries from changedPositions.
            foreach (var pos in changedPositions.ToList())
            {
                if (pos.ExistingSuborders.Count > 0)
                {
                    var subchanges = GetChangeActionBaseOnConfiguration(pos);
                    // For Add, the existing line and its sub-orders stay as they are, and the
                    // temporary line is appended as an extra line.
                    if (subchanges == ChangeAction.Add)
                    {
                        nonExistingPositionsInNewPositions.Add((T)pos.TempItem);
                        changedPositions.Remove(pos);
                        continue;
                    }
                    if (subchanges == ChangeAction.Replace)
                    {
                        // Replace is recorded only when the item code or revision changed; other
                        // changes are copied without a ChangeResult. For example, a quantity
                        // change from 2 to 3 updates the line but leaves its bindings and
                        // sub-orders in place.
                        if (pos.DiffFields.ContainsKey("U_ItemCode") || pos.DiffFields.ContainsKey("U_Revision"))
                        {
                            changeResults.Add(new ChangeResult(pos.orginalItem.U_LineNum, ChangeAction.Replace, pos.ExistingSuborders));
                        }
                    }
                    else pos.Skip = true;
                }
                // Skipped lines keep all their old values.
                if (!pos.Skip)
                {
                    var changedFields = pos.DiffFields.ToDictionary(k => k.Key, v => v.Value.NewValue);
                    setValuesForPosition(pos.orginalItem, pos.TempItem, changedFields);
                }
            }
            // Also appends the lines moved here by the Add branch above.
            foreach (var posToAdd in nonExistingPositionsInNewPositions)
            {
                if (positions.Last().IsRowFilled())
                    positions.Add();

                var posToSet = positions.Last();
                setValuesForPosition(posToSet, posToAdd);
                // The line number is read after the copy, so it reflects the row as it was finally
                // written.
                changeResults.Add(new ChangeResult(posToSet.U_LineNum, ChangeAction.Add, null));
            }
        }
        /// <summary>
        /// Replace wins when every sub-order status is in the replace list, which is also true when
        /// there are none; otherwise Add, when every status is in the add list; otherwise Skip. For
        /// example, with statuses Scheduled and Released, a replace list holding only Scheduled and
        /// an add list holding both give Add.
        /// </summary>
        private ChangeAction GetChangeActionBaseOnConfiguration(PositionChanges itm)
        {
            bool replace = true;
            bool add = true;
            foreach (var sub in itm.ExistingSuborders)
            {
                if (!Configuration.SubproductMORExistsReplaceActionStatuses.Contains(sub.status))
                {
                    replace = false;
                    break;
                }
            }
            if (!replace)
            {
                foreach (var sub in itm.ExistingSuborders)
                {
                    if (!Configuration.SubproductMORExistsAddActionStatuses.Contains(sub.status))
                    {
                        add = false;
                        break;
                    }
                }
            }
            if (replace) return ChangeAction.Replace;
            if (add) return ChangeAction.Add;

            return ChangeAction.Skip;
        }
        /// <summary>
        /// With no dictionary, it copies every writable U_ property from the temporary line, which
        /// is used for new lines. With a dictionary, it sets only the listed properties to the
        /// given values.
        /// </summary>
        private void setValuesForPosition(IUDOChildBean orgPos, IUDOChildBean tempPos, Dictionary<string, object> changedProperties = null)
        {
            var newpos = changedProperties is null;
            var properties = (newpos ? orgPos.GetType().GetProperties()
                            .Where(p => p.CanWrite && p.Name.StartsWith("U_"))
                            .Select(p => p.Name)
                            .ToList()
                            : changedProperties.Keys.ToList());
            foreach (var prop in properties)
            {
                // Properties are found by name on each object's own runtime type, so both lines
                // are expected to expose the same U_ names.
                var value = newpos ? tempPos.GetType().GetProperty(prop).GetValue(tempPos) : changedProperties[prop];
                orgPos.GetType().GetProperty(prop).SetValue(orgPos, value);
            }
        }

        /// <summary>
        /// Builds one list in two passes: advanced links from relation records, then simple links
        /// where a child order stores this order as its parent. Field values come back as dynamic
        /// and are converted by assigning them to the typed locals.
        /// </summary>
        private List<RelationToSubOrder> GetSubOrders(int MORDocEntry)
        {
            Func<CTRecordset, string, dynamic> GetFieldValue = (CTRecordset r, string Key) => r.Fields.Item(Key).Value;
            var subOrders = new List<RelationToSubOrder>();
            using (var r = Queries.Query.Queries.GetAdvancedRelationsForMORs(Token, MORDocEntry))
            {
                while (!r.EoF)
                {
                    string Code = GetFieldValue(r, "Code");
                    int ParentDocEntry = GetFieldValue(r, "U_ParentDocEntry");
                    int ParentLineNum = GetFieldValue(r, "U_ParentLineNum");
                    int ChildDocEntry = GetFieldValue(r, "U_ChildDocEntry");
                    string ChildType = GetFieldValue(r, "U_ChildType");
                    ManufacturingOrderStatus status = PFTools.GetMORStatusFromDBValue(GetFieldValue(r, "U_Status"));
                    subOrders.Add(new RelationToSubOrder
                    {
                        DocEntry = ChildDocEntry,
                        ParentDocEntry = ParentDocEntry,
                        ParentLineNum = ParentLineNum,
                        AdvancedRelationCode = Code,
                        ChildType = ChildType,
                        status = status
                    });
                    // Without MoveNext the loop would never reach EoF.
                    r.MoveNext();
                }
            }


            using (var r = Queries.Query.Queries.GetSimpleRelationsForMORs(Token, MORDocEntry))
            {
                while (!r.EoF)
                {
                    int ParentDocEntry = GetFieldValue(r, "U_ParentMorDocEntry");
                    int ChildDocEntry = GetFieldValue(r, "DocEntry");
                    int ParentLineNum = GetFieldValue(r, "ParentLineNum");
                    ManufacturingOrderStatus status = PFTools.GetMORStatusFromDBValue(GetFieldValue(r, "U_Status"));
                    subOrders.Add(new RelationToSubOrder
                    {
                        DocEntry = ChildDocEntry,
                        ParentDocEntry = ParentDocEntry,
                        ParentLineNum = ParentLineNum,
                        IsAdvanced = false,
                        status = status
                    });
                    r.MoveNext();
                }
            }
            return subOrders;
        }
        /// <summary>
        /// Item lines match advanced links whose ChildType is "HR", and other line kinds match
        /// those with an empty ChildType. Simple links match on line number alone, whatever the
        /// line kind.
        /// </summary>
        private void FillSubproductsInfo(ref List<PositionChanges> changedPositions, List<RelationToSubOrder> subOrders, bool fullTree = false)
        {
            foreach (var pos in changedPositions)
            {
                string relChildType = pos.orginalItem is IManufacturingOrderItems ? "HR" : String.Empty;
                var advancedExistingRes = subOrders.Where(so =>
                    so.IsAdvanced
                    && so.ParentLineNum == pos.orginalItem.U_LineNum
                    && so.ChildType == relChildType
                );
                var simpleExistingRes = subOrders.Where(so =>
                    !so.IsAdvanced
                    && so.ParentLineNum == pos.orginalItem.U_LineNum
                );
                pos.ExistingSuborders.AddRange(advancedExistingRes);
                pos.ExistingSuborders.AddRange(simpleExistingRes);

            }
        }
        /// <summary>
        /// The status filter holds one database value per enabled flag, from none to three.
        /// </summary>
        private List<int> FindAllMORsDocEntries(string BOMCode)
        {
            var MORS = new List<int>();
            var statuses = new List<string>();
            if (Configuration.IncludedMORStatusNotScheduled)
                statuses.Add(GetMORStatusDBValue(ManufacturingOrderStatus.NotScheduled));
            if (Configuration.IncludedMORStatusScheduled)
                statuses.Add(GetMORStatusDBValue(ManufacturingOrderStatus.Scheduled));
            if (Configuration.IncludedMORStatusReleased)
                statuses.Add(GetMORStatusDBValue(ManufacturingOrderStatus.Released));
            using (var r = Queries.Query.Queries.GetMORDocEntriesForBOMCodeAndStatuses(Token, BOMCode, statuses))
            {
                while (!r.EoF)
                {
                    MORS.Add(r.Fields.Item("DocEntry").Value);
                    r.MoveNext();
                }
            }
            return MORS;
        }
        /// <summary>
        /// Reads from the collection's current row without choosing a line.
        /// </summary>
        private T GetMORLinePropertyValue<T>(string PropertyKey, IManufacturingOrder mor, ManufacturingComponentType componentType)
        {
            IUDOChildBean c = null;
            switch (componentType)
            {
                case ManufacturingComponentType.Item: c = mor.Items; break;
                case ManufacturingComponentType.Cooproduct: c = mor.Coproducts; break;
                case ManufacturingComponentType.Scrap: c = mor.Scraps; break;
            }
            return c.GetValue<T>(PropertyKey);
        }
        /// <summary>
        /// Picks the line whose U_LineNum equals lineNum within the collection of the given kind.
        /// </summary>
        private T GetMORLinePropertyValue<T>(string PropertyKey, IManufacturingOrder mor, ManufacturingComponentType componentType, int lineNum)
        {
            IUDOChildBean c = null;
            switch (componentType)
            {
                case ManufacturingComponentType.Item: c = mor.Items.FirstOrDefault(l => l.U_LineNum == lineNum); break;
                case ManufacturingComponentType.Cooproduct: c = mor.Coproducts.FirstOrDefault(l => l.U_LineNum == lineNum); break;
                case ManufacturingComponentType.Scrap: c = mor.Scraps.FirstOrDefault(l => l.U_LineNum == lineNum); break;
            }
            return c.GetValue<T>(PropertyKey);
        }
        private string GetMORStatusDBValue(ManufacturingOrderStatus status)
        {
            return PFTools.GetMORStatusDBValue(status);
        }
        /// <summary>
        /// A non-zero result from GetByKey means the code wasn't found, which is reported as a
        /// translated KeyNotFoundException.
        /// </summary>
        private IBillOfMaterial GetBillOfMaterials(string BOMCode)
        {
            IBillOfMaterial bom = pfCompany.CreatePFObject(CylaLia.ProcessForce.API.Core.ObjectTypes.BillOfMaterial);
            if (bom.GetByKey(BOMCode) != 0)
            {
                var lang = GetUserLang(bom);
                throw new KeyNotFoundException(TranslationManager.GetTranslatedMessage(Info.PLUGIN_ID, lang.ToString(), "billOfMaterialsNotFound", BOMCode));
            }
            return bom;
        }

        /// <summary>
        /// Same load pattern as GetBillOfMaterials, keyed by DocEntry as a string; its message is
        /// always English.
        /// </summary>
        private IManufacturingOrder GetManufacturingOrder(int DocEntry)
        {
            IManufacturingOrder mor = pfCompany.CreatePFObject(CylaLia.ProcessForce.API.Core.ObjectTypes.ManufacturingOrder);

            if (mor.GetByKey(DocEntry.ToString()) != 0)
            {
                var lang = GetUserLang();
                throw new KeyNotFoundException(TranslationManager.GetTranslatedMessage(Info.PLUGIN_ID, lang.ToString(), "manufacturingOrderNotFound", DocEntry));
            }
            return mor;
        }

        /// <summary>
        /// A new order object that is never saved here, given the target BOM code plus the existing
        /// order's quantity, warehouse, routing, production type, scheduling method and priority.
        /// Recalculating it fills the line collections that ApplyChanges compares against.
        /// </summary>
        private IManufacturingOrder GetTemporaryManufacturingOrderBaseOnExisiting(IManufacturingOrder mor, string BOMCode)
        {
            try
            {
                IManufacturingOrder tmp_mor = pfCompany.CreatePFObject(CylaLia.ProcessForce.API.Core.ObjectTypes.ManufacturingOrder);
                tmp_mor.U_BOMCode = BOMCode;
                tmp_mor.U_Quantity = mor.U_Quantity;
                tmp_mor.U_Warehouse = mor.U_Warehouse;
                tmp_mor.U_RtgCode = mor.U_RtgCode;
                tmp_mor.U_ProdType = mor.U_ProdType;
                tmp_mor.U_SchedulingMtd = mor.U_SchedulingMtd;
                tmp_mor.U_Priority = mor.U_Priority;
                tmp_mor.RecalcFormulasNew();
                return tmp_mor;
            }
            catch (Exception ex)
            {
                var lang = GetUserLang();
                throw new Exception(TranslationManager.GetTranslatedMessage(Info.PLUGIN_ID, lang.ToString(), "exceptionWhilePreparingTemporaryMOR", ex.Message));
            }
        }
    }
}
