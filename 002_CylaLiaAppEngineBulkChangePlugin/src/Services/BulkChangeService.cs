/*
 * Prepares and then executes bulk changes to ProcessForce bills of material, as described by a
 * bulk change scenario. CalculateBulkChangeProposedChanges loads each selected bill and applies
 * the scenario's item, routing, operation and resource edits to it in memory through
 * PrepareChanges, ApplyChanges and the ApplyChangesTo methods. FindAllChanges then turns the
 * edited bills into a ProposedChanges report, which is written as a JSON file; the file path and
 * an MD5 sign of the JSON are stored on the scenario. ExecuteBulkChangeProposedChanges must run
 * after that step. It repeats the preparation and stops unless the fresh JSON matches the stored
 * sign, then saves each bill in its own transaction and records each outcome in a new result file.
 * GetProposedChanges reads the stored report back.
 */
namespace CylaLia.AppEngine.BulkChangePlugin.Services
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Security.Cryptography;
    using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
    using CylaLia.AppEngine.Base.Infrastructure.Security;
    using CylaLia.AppEngine.Base.Infrastructure.Services;
    using CylaLia.AppEngine.BulkChangePlugin.Exceptions;
    using CylaLia.AppEngine.BulkChangePlugin.Helper;
    using CylaLia.AppEngine.BulkChangePlugin.Models.BulkChange;
    using static CylaLia.AppEngine.BulkChangePlugin.Tools.Tools;
    using CylaLia.ProcessForce.API;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
    using CylaLia.ProcessForce.API.Documents.BulkChangeScenario;
    using CylaLia.ProcessForce.API.Documents.ItemDetails;
    using CylaLia.ProcessForce.API.Enumerators;
    using Newtonsoft.Json;
    using StructureMap;
    using Action = CylaLia.AppEngine.BulkChangePlugin.Models.BulkChange.Action;

    /// <summary>
    /// Service bound to one session. It keeps no fields of its own, so the scenario record and the
    /// result file it points to are the only hand-off between preparing and executing.
    /// </summary>
    public class BulkChangeService : BaseSecureService, IBulkChangeService
    {
        /// <summary>
        /// Read from the session on every use. The object factory calls and the transaction calls
        /// in the execution loop all go through this property.
        /// </summary>
        protected IProcessForceCompany Company => this.Session.GetCompany<IProcessForceCompany>();

        public BulkChangeService(Session session, IContainer container) : base(session, container)
        {
        }

        // Execution
        public void ExecuteBulkChangeProposedChanges(string ScenarioCode)
        {
            // base on ScenarioCode get Proposed Change
            IBulkChangeScenario bulkChangeScenario = this.GetBulkChangeScenario(ScenarioCode);

            // update user and stats (IN Progres)
            bulkChangeScenario.U_LastExecutedBy = this.Session.Company.UserSignature;
            // Execution runs in three stages. It marks the scenario as executing, rebuilds the
            // proposed changes from the current data and checks them against the sign stored by
            // preparation, then writes each bill and records its outcome in a new result file.
            bulkChangeScenario.U_LastExecutedDate = DateTime.Now;
            bulkChangeScenario.U_Status = BulkChangeScenarioStatus.Executing;
            // Saved before any bill is prepared or written, so the Executing status and the
            // executor stamp are stored even if a later step throws.
            bulkChangeScenario.Update();

            // Read Proposed Changes
            ProposedChanges proposedChanges = this.PrepareChanges(bulkChangeScenario, out Dictionary<string, IBillOfMaterial> billOfMaterials, true);

            // Preparation is repeated with ReturnBOMInfo set, so billOfMaterials holds the edited
            // bill objects keyed by code. Those objects are what gets written below; the JSON
            // built here is only used for the sign check.
            string serializedProposedChanged = CreateJSONForProposedChanges(proposedChanges, out string proposedChangesMD5Hash);

            // Compute MD5 sign from Proposed Changes
            MD5 md5Hash = CommonTools.CreateMd5Hash();

            // The fresh JSON is checked against U_ResultSign, the MD5 sign stored by
            // CalculateBulkChangeProposedChanges. Any difference in the bills, in the scenario or
            // in the order of entries changes the JSON text, and execution stops.
            if (!(CommonTools.VerifyMd5Hash(md5Hash, serializedProposedChanged, bulkChangeScenario.U_ResultSign)))
            {
                // This throw comes before the try block, so the finally that writes the result
                // file and the Executed status does not run on this path.
                throw new Exception("There are changes between previously prepared changes and current onces. Please Run Prepare one more time before Executing Changes");
            }

            // Exceptions raised while handling one bill are caught inside the loop, so this outer
            // catch only sees failures outside that per-bill handling.
            try
            {
                // Execute changes
                foreach (BCBillOfMaterials pcBOM in proposedChanges.BillOfMaterials)
                {
                    // Skip BillOfMaterial if any exceptions occure at Prepare (se BOM should be skipped)
                    if (pcBOM.HasErrors)
                    {
                        // Bills whose edits could not be applied are not in billOfMaterials, so
                        // they have to be skipped before the lookup below. They are marked
                        // NotRunned.
                        pcBOM.UpdateStatus = CylaLia.AppEngine.BulkChangePlugin.Models.BulkChange.UpdateStatus.NotRunned;
                        continue;
                    }

                    // Each bill gets its own transaction. A failure rolls back that bill only, and
                    // the loop goes on with the next one.
                    try
                    {
                        // Skip if there are no changes
                        if (!this.CheckIfAnyAction(pcBOM))
                        {
                            // Marked Skipped when neither the revision nor any line carries an
                            // action, so no transaction is started for this bill.
                            pcBOM.UpdateStatus = CylaLia.AppEngine.BulkChangePlugin.Models.BulkChange.UpdateStatus.Skipped;
                            continue;
                        }

                        // start transaction (for every Bill Of Material)
                        this.Company.StartTransaction();

                        // get Bill Of Material to update
                        if (!billOfMaterials.TryGetValue(pcBOM.BOMCode, out IBillOfMaterial billOfMaterial))
                        {
                            // billOfMaterials holds every bill that PrepareChanges edited without
                            // an exception. The throw is caught below, where the transaction that
                            // was already started is rolled back.
                            throw new Exception($"Unexpected exception. BOM with Code {pcBOM.BOMCode} is not presented in list of Bill Of Materials for change");
                        }

                        //// if there si Version then we will add new Bill Of Material
                        if (pcBOM.Action == Action.Add)
                        {
                            // check if BOM baseon on current version (if there are Item Details for given revision)
                            IItemDetails itemDetails = this.Company.CreatePFObject(ObjectTypes.ItemDetails);
                            // Action is Add only when the scenario changed the bill's revision.
                            // The item's details record must exist, because the new revision is
                            // registered there before the bill is added.
                            if (!itemDetails.GetByItemCode(billOfMaterial.U_ItemCode))
                            {
                                throw new Exception($"Item Details for {billOfMaterial.U_ItemCode} don't exists");
                            }

                            // Add revision if required
                            try
                            {
                                // A revision line is added only if none with the bill's new
                                // revision code exists yet, so bills that share the new code use
                                // one revision line.
                                if (itemDetails.Revisions.Where(r => r.U_Code == pcBOM.BOMRevision).Count() == 0)
                                {
                                    // The cursor moves to the last revision line. If that line is
                                    // not filled it is reused; otherwise a new line is appended
                                    // and then filled.
                                    itemDetails.Revisions.SetCurrentLine(itemDetails.Revisions.Count - 1);

                                    if (ProcessForceAPIFieldDictionaryFacade.IsRowFilled(itemDetails.Revisions))
                                    {
                                        itemDetails.Revisions.Add();
                                    }

                                    itemDetails.Revisions.U_Code = pcBOM.BOMRevision;
                                    itemDetails.Revisions.U_Description = pcBOM.BOMRevision;
                                    // NewBOMRevisionStatus was copied from the scenario's
                                    // U_NewRevStatus during PrepareChanges, for bills whose
                                    // revision changed.
                                    itemDetails.Revisions.U_Status = pcBOM.NewBOMRevisionStatus.Value;

                                    // A negative return is how these API calls signal failure. The
                                    // message text comes from the company's last error.
                                    if (itemDetails.Update() < 0)
                                    {
                                        throw new Exception(this.Company.getLastErrorDescription());
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                // The original exception is kept as the inner exception. The catch
                                // below then rolls back the transaction for this bill.
                                throw new Exception($"Exception occured while adding new revision: {e.Message}", e);
                            }

                            // clone current BOM
                            IBillOfMaterial billOfMaterialToUpdate = PFTools.DuplicateBOM(this.Company, billOfMaterial);

                            // Add Bill Of Material
                            if (billOfMaterialToUpdate.Add() < 0)
                            {
                                // In the Add branch, the edited bill is duplicated and the copy is
                                // added as a new document. This branch does not call Update on the
                                // edited bill itself.
                                throw new Exception(this.Company.getLastErrorDescription());
                            }
                        }
                        else
                        {
                            // Bills marked Change are written in place, which saves the edits that
                            // ApplyChanges made to this loaded object.
                            if (billOfMaterial.Update() < 0)
                            {
                                throw new Exception(this.Company.getLastErrorDescription());
                            }
                        }

                        if (this.Company.InTransaction)
                        {
                            this.Company.EndTransaction(StopTransactionType.Commit);
                        }

                        // Success is stored on the report entry, which the finally block writes to
                        // the result file.
                        pcBOM.UpdateStatus = UpdateStatus.Success;
                    }
                    catch (Exception e)
                    {
                        // Undoes this bill's open transaction, which was started before both the
                        // item details update and the bill write.
                        if (this.Company.InTransaction)
                        {
                            this.Company.EndTransaction(StopTransactionType.Rollback);
                        }

                        // The failure is stored on the report entry instead of being rethrown, so
                        // one bad bill does not stop the remaining ones.
                        string message = "Update/Add of Bill of Material failed. " + e.Message;

                        pcBOM.UpdateStatus = UpdateStatus.Failure;
                        pcBOM.UpdateMessage = message;
                    }
                }

                // Overall Success only means the loop completed. Individual bills can still be
                // marked Failure, NotRunned or Skipped.
                proposedChanges.UpdateStatus = UpdateStatus.Success;
            }
            catch (Exception e)
            {
                proposedChanges.UpdateStatus = UpdateStatus.Failure;
                proposedChanges.UpdateMessage = e.Message;
            }
            finally
            {
                // The result is saved whatever happened in the loop, including after the outer
                // catch above.
                try
                {
                    // Save Proposed Changed
                    bulkChangeScenario = this.GetBulkChangeScenario(ScenarioCode);

                    // A new result file is written with the execution outcome, and its path
                    // replaces U_Result. U_ResultSign keeps the sign written during preparation.
                    bulkChangeScenario.U_Result = this.SaveProposedChanges(proposedChanges, out string hash);
                    // Executed is set even when the report's overall status is Failure.
                    bulkChangeScenario.U_Status = BulkChangeScenarioStatus.Executed;

                    // Writing the scenario is the last step. A failure here is rolled back and
                    // then wrapped and rethrown below.
                    bulkChangeScenario.Update();
                }
                catch (Exception e)
                {
                    // If saving fails, any transaction still open is rolled back before the
                    // exception is passed up.
                    if (this.Company.InTransaction)
                    {
                        this.Company.EndTransaction(StopTransactionType.Rollback);
                    }

                    throw new Exception("Exception while saving info to bulk change. " + e.Message, e);
                }
            }
        }

        /// <summary>
        /// Reports whether a report entry would change anything. It is true if the revision changed
        /// or if any line in any row has an action other than NoAction. For example, a bill whose
        /// Items row has only NoAction lines but whose Routings row has one Change line returns
        /// true. The execution loop uses it to skip unchanged bills, and FindAllChanges uses it to
        /// mark edited bills as Change.
        /// </summary>
        protected bool CheckIfAnyAction(BCBillOfMaterials pcBOM)
        {
            // Version
            if (pcBOM.BOMRevision_IsChanged)
            {
                return true;
            }

            foreach (BCBOMRow row in pcBOM.Rows)
            {
                // Items, co-products and scraps all use a row's Items list; routings, operations
                // and resources each have their own list.
                switch (row.Type)
                {
                    case RowType.Items:
                    case RowType.CoProducts:
                    case RowType.Scraps:
                        if (row.Items.Where(i => i.Action != Action.NoAction).Count() > 0)
                        {
                            return true;
                        }

                        break;
                    case RowType.Routings:
                        if (row.Routings.Where(r => r.Action != Action.NoAction).Count() > 0)
                        {
                            return true;
                        }

                        break;
                    case RowType.Operations:
                        if (row.Operations.Where(o => o.Action != Action.NoAction).Count() > 0)
                        {
                            return true;
                        }

                        break;
                    case RowType.Resources:
                        if (row.Resources.Where(r => r.Action != Action.NoAction).Count() > 0)
                        {
                            return true;
                        }

                        break;
                    // Any other row type throws, so a new RowType also needs a case here.
                    default: throw new Exception($"Unsuported proposed changes row type: {row.Type}");
                }
            }

            // Also reached for a bill that has no rows at all.
            return false;
        }

        // Proposed Changes
        public ProposedChanges GetProposedChanges(string ScenarioCode)
        {
            // Reads back the report written by the last preparation or execution. U_Result holds
            // the path of the JSON file, not the JSON itself.
            IBulkChangeScenario bulkChangeScenario = this.GetBulkChangeScenario(ScenarioCode);

            // A scenario with no result path throws AppEngineException. A path whose file is
            // missing throws a plain Exception below.
            if (string.IsNullOrEmpty(bulkChangeScenario.U_Result))
            {
                throw new AppEngineException("Proposed Changes don't exists");
            }

            ProposedChanges result = null;
            string serializedResult = string.Empty;
            string proposedChangesFilePath = bulkChangeScenario.U_Result;
            if (File.Exists(proposedChangesFilePath))
            {
                using (StreamReader sr = new StreamReader(proposedChangesFilePath))
                {
                    serializedResult = sr.ReadToEnd();
                }
                // Deserialized with Json.NET default settings, the same settings used when the
                // file was written.
                result = JsonConvert.DeserializeObject<ProposedChanges>(serializedResult);
            }
            else
            {
                throw new Exception($"Proposed Changes don't exists: {proposedChangesFilePath}");
            }

            return result;
        }

        /// <summary>
        /// Preparation step. It applies the scenario to the selected bills in memory, stores the
        /// resulting report as a JSON file, and records the file path and MD5 sign on the scenario
        /// for ExecuteBulkChangeProposedChanges to check. This method saves no bill.
        /// </summary>
        public void CalculateBulkChangeProposedChanges(string ScenarioCode)
        {
            // Bulk Change Scenario
            IBulkChangeScenario bulkChangeScenario = this.GetBulkChangeScenario(ScenarioCode);
            bulkChangeScenario.U_Status = BulkChangeScenarioStatus.Preparing;
            // Stored at once, so the Preparing status is on record while the bills are being
            // processed.
            bulkChangeScenario.Update();

            try
            {
                //Generate Prpvosed changes
                ProposedChanges proposedChanges = this.PrepareChanges(bulkChangeScenario, out Dictionary<string, IBillOfMaterial> billOfMaterials, false);

                // Set Result
                string hash;
                // The hash is the MD5 of the exact JSON written to the file. Execution recomputes
                // it from a fresh preparation and compares the two.
                string result = this.SaveProposedChanges(proposedChanges, out hash);

                // Update Bulk Change Scenario
                bulkChangeScenario = this.GetBulkChangeScenario(ScenarioCode);
                bulkChangeScenario.U_Status = BulkChangeScenarioStatus.Prepared;
                bulkChangeScenario.U_Result = result;
                bulkChangeScenario.U_ResultSign = hash;

                bulkChangeScenario.Update();
                return;
            }
            catch (Exception e)
            {
                // Any failure here, including one from PrepareChanges, is wrapped once more. The
                // status written above is not changed on this path.
                throw new Exception("Exception occured while saving proposed changes: " + e.Message, e);
            }
        }

        /// <summary>
        /// Loads each selected bill named by the scenario, applies the scenario's edits to it in
        /// memory, and builds the report from the results. A bill whose edits throw becomes a
        /// failure entry with HasErrors set, and the other bills go on. billOfMaterials is filled
        /// with the edited bill objects only when ReturnBOMInfo is true; otherwise it is left
        /// empty.
        /// </summary>
        protected ProposedChanges PrepareChanges(IBulkChangeScenario bulkChangeScenario, out Dictionary<string, IBillOfMaterial> billOfMaterials, bool ReturnBOMInfo = false)
        {
            // Created before the loop so the catch below has an object to read item code and
            // revision from.
            IBillOfMaterial dbBOM = Company.CreatePFObject(ObjectTypes.BillOfMaterial);

            List<ValueTuple<IBillOfMaterial, List<ChangeStatus>>> modifiedBillOfMaterials = new List<(IBillOfMaterial, List<ChangeStatus>)>();
            List<ValueTuple<IBillOfMaterial, ChangeStatus>> failuresBillOfMaterials = new List<(IBillOfMaterial, ChangeStatus)>();

            foreach (IBulkChangeBOMs bcBOM in bulkChangeScenario.BOMs)
            {
                // Scenario bills that are not selected are left out of the report entirely.
                if (bcBOM.U_Selected == YesNoType.Yes)
                {
                    try
                    {
                        // A new object is created for each bill, so edits to one bill do not carry
                        // over to the next.
                        dbBOM = Company.CreatePFObject(ObjectTypes.BillOfMaterial);
                        dbBOM.GetByKey(bcBOM.U_BOMCode);

                        // ApplyChanges edits dbBOM in place and returns one status per scenario
                        // line it handled. A line that ends in Failure throws instead, which sends
                        // the whole bill to the catch below.
                        List<ChangeStatus> listOfChanges = this.ApplyChanges(dbBOM, bulkChangeScenario, bcBOM);

                        modifiedBillOfMaterials.Add((dbBOM, listOfChanges));
                    }
                    catch (Exception e)
                    {
                        // The message names the bill using the loaded document's fields. The
                        // failure entry itself is keyed by the scenario's own bill code, item and
                        // revision.
                        string exceptionMessage = $"Exception while applaying changes to Bill Of Material {dbBOM.U_ItemCode}, Revision {dbBOM.U_Revision}. Details: {e.Message}";
                        failuresBillOfMaterials.Add((dbBOM, new ChangeStatus()
                        {
                            Status = Status.Failure,
                            ErrorMessage = exceptionMessage,
                            U_BCBOMCode = bcBOM.U_BOMCode,
                            U_BOMItemCode = bcBOM.U_ItemCode,
                            U_BOMRevision = bcBOM.U_Revision
                        }));
                    }
                }
            }

            try
            {
                // FindAllChanges lists the edited bills in the order they were loaded, and the
                // failure entries added below come after them. The JSON text, and so the sign,
                // depends on this order.
                ProposedChanges proposedChanges = this.FindAllChanges(modifiedBillOfMaterials);

                foreach (BCBillOfMaterials bomWithNewRevision in proposedChanges.BillOfMaterials.Where(b => b.BOMRevision_IsChanged))
                {
                    // The status for the new revision comes from the first scenario bill row with
                    // the same bill code.
                    bomWithNewRevision.NewBOMRevisionStatus = bulkChangeScenario.BOMs.Where(bcB => bcB.U_BOMCode == bomWithNewRevision.BOMCode).FirstOrDefault().U_NewRevStatus;
                }

                // Bills that could not be edited get a bare entry with HasErrors set and no rows.
                // Execution marks such entries NotRunned.
                foreach (ValueTuple<IBillOfMaterial, ChangeStatus> bomFailure in failuresBillOfMaterials)
                {
                    BCBillOfMaterials bomWithNewRevision = new BCBillOfMaterials()
                    {
                        BOMCode = bomFailure.Item2.U_BCBOMCode,
                        BOMItemCode = bomFailure.Item2.U_BOMItemCode,
                        BOMRevision = bomFailure.Item2.U_BOMRevision,
                        HasErrors = true,
                        ErrorMessage = bomFailure.Item2.ErrorMessage
                    };

                    proposedChanges.BillOfMaterials.Add(bomWithNewRevision);
                }

                // Assigned on every successful path, because it is an out parameter.
                billOfMaterials = new Dictionary<string, IBillOfMaterial>();

                if (ReturnBOMInfo)
                {
                    foreach ((IBillOfMaterial, List<ChangeStatus>) modifiedBillOfMaterial in modifiedBillOfMaterials)
                    {
                        // Keyed by bill code. Dictionary.Add throws on a repeated code, and the
                        // catch below turns that into a preparation failure.
                        billOfMaterials.Add(modifiedBillOfMaterial.Item1.Code, modifiedBillOfMaterial.Item1);
                    }
                }

                return proposedChanges;
            }
            catch (Exception e)
            {
                // Only failures in building the report reach this catch. Per-bill failures in the
                // loop above were already turned into entries.
                throw new Exception("Exception occured while preparing proposed changes: " + e.Message, e);
            }
        }

        /// <summary>
        /// Writes the report as JSON to a new file and returns the file's full path. Each call
        /// creates a separate file, and nothing here removes older ones.
        /// </summary>
        protected string SaveProposedChanges(ProposedChanges proposedChanges, out string hash)
        {
            // A GUID without dashes (32 hexadecimal characters) gives each result file a distinct
            // name.
            string fileName = Guid.NewGuid().ToString().Replace("-", "");
            // The folder is the application data folder of the account running this code, plus a
            // fixed subpath. GetProposedChanges later opens the stored full path.
            string filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"CylaLia\PF\BulkChange");
            fileName = Path.Combine(filePath, fileName + ".json");

            // Created on first use; CreateDirectory also creates any missing parent folders.
            if (!Directory.Exists(Path.Combine(filePath)))
            {
                Directory.CreateDirectory(filePath);
            }

            // Serializing and hashing happen in one helper, so the returned sign belongs to
            // exactly the text written to the file.
            string serializedResult = CreateJSONForProposedChanges(proposedChanges, out hash);

            using (StreamWriter sw = new StreamWriter(fileName, false))
            {
                sw.Write(serializedResult);
            }

            return fileName;
        }

        /// <summary>
        /// Serializes the report with Json.NET default settings and returns the text along with its
        /// MD5 hash from CommonTools. Preparation and execution both derive the sign here, so their
        /// signs can be compared.
        /// </summary>
        protected string CreateJSONForProposedChanges(ProposedChanges proposedChanges, out string hash)
        {
            string serializedResult = JsonConvert.SerializeObject(proposedChanges, new JsonSerializerSettings());

            MD5 md5Hash = CommonTools.CreateMd5Hash();
            hash = CommonTools.GetMd5Hash(md5Hash, serializedResult);
            return serializedResult;
        }

        /// <summary>
        /// Turns each edited bill and its line statuses into a report entry. For each kind of line
        /// (items, co-products, scraps, routings, operations and resources), it copies the lines
        /// still on the bill and gives each the action from its matching status. It then adds
        /// entries for deleted lines, which are no longer on the bill and exist only as statuses.
        /// An exception while building one bill marks that entry HasErrors, and the loop continues.
        /// </summary>
        protected ProposedChanges FindAllChanges(List<ValueTuple<IBillOfMaterial, List<ChangeStatus>>> modifiedBillOfMaterials)
        {
            ProposedChanges proposedChanges = new ProposedChanges();

            foreach (ValueTuple<IBillOfMaterial, List<ChangeStatus>> modifiedBillOfMaterial in modifiedBillOfMaterials)
            {
                IBillOfMaterial bom = modifiedBillOfMaterial.Item1;
                List<ChangeStatus> statuses = modifiedBillOfMaterial.Item2;

                // Code, item code and revision are read after ApplyChanges ran, so a bill with a
                // new revision is listed under the new revision code.
                BCBillOfMaterials bomWithNewRevision = new BCBillOfMaterials()
                {
                    BOMCode = bom.Code,
                    BOMItemCode = bom.U_ItemCode,
                    BOMRevision = bom.U_Revision,
                    HasExceptions = this.checkedIfErrorsInStatuses(statuses)
                };

                // HasExceptions flags line statuses other than Success, such as warnings for lines
                // that were already gone. Unlike HasErrors, it does not stop the bill from being
                // executed.
                if (bomWithNewRevision.HasExceptions)
                {
                    bomWithNewRevision.ErrorMessage = "There are exceptions regarding this Bill of Materials. For details check Exceptions on Lines";
                }

                proposedChanges.BillOfMaterials.Add(bomWithNewRevision);

                try
                {
                    // A changed revision means execution will add the bill as a new document. The
                    // field dictionary reports whether U_Revision differs from its loaded value.
                    if (ProcessForceAPIFieldDictionaryFacade.IsValueChanged(bom, nameof(bom.U_Revision)))
                    {
                        bomWithNewRevision.Action = Action.Add;
                        bomWithNewRevision.BOMRevision_IsChanged = true;
                    }
                    else
                    {
                        bomWithNewRevision.BOMRevision_IsChanged = false;
                    }

                    // Skips collections that are empty or whose first row is not filled.
                    if (this.ChildCollectionIsNotEmpty(bom.Items))
                    {
                        BCBOMRow bcBOMRowItem = new BCBOMRow(bom.Code, RowType.Items);
                        bomWithNewRevision.Rows.Add(bcBOMRowItem);

                        foreach (IBillOfMaterialItems bomItem in bom.Items)
                        {
                            try
                            {
                                // Component lines are matched to statuses by component type, line
                                // number and child type. A line with no matching status, or with
                                // more than one, is reported as NoAction.
                                ChangeStatus status = this.GetStatusBaseOnComponentAndLineNumAndChildType(statuses, ManufacturingComponentType.Item, bomItem.U_LineNum, ChildType.Components);
                                // Copies the line's fields into a report item and sets the flags
                                // for fields the field dictionary reports as changed.
                                BCItems bcBomItem = FillProposedChanges<BCItems>(bomItem);

                                this.SetChangeItemBaseOnChangeStatus(status, bcBomItem, bom.Code);

                                bcBOMRowItem.Items.Add(bcBomItem);
                            }
                            catch (Exception e)
                            {
                                throw new Exception("Exception occured while generating results for Items. Details: " + e.Message);
                            }
                        }
                    }

                    // ApplyChanges already removed deleted lines from the bill, so they are
                    // rebuilt here from their statuses.
                    BCBOMRow bcDeletedItems = GetBulkChangeDeletedRows(statuses, bom.Code, RowType.Items, ChildType.Components, ManufacturingComponentType.Item);

                    if (bcDeletedItems != null)
                    {
                        // Deleted items join the Items row built above when that row has entries;
                        // otherwise they form their own row.
                        BCBOMRow proposedChangesItems = bomWithNewRevision.Rows.Where(r => r.Type == RowType.Items && r.Items.Count > 0).FirstOrDefault();
                        if (proposedChangesItems == null)
                        {
                            bomWithNewRevision.Rows.Add(bcDeletedItems);
                        }
                        else
                        {
                            proposedChangesItems.Items.AddRange(bcDeletedItems.Items);
                        }
                    }

                    // Co-products repeat the item steps, using the Cooproduct component type and
                    // their own row.
                    if (this.ChildCollectionIsNotEmpty(bom.CoProducts))
                    {
                        BCBOMRow bcBOMRowCoProduct = new BCBOMRow(bom.Code, RowType.CoProducts);
                        bomWithNewRevision.Rows.Add(bcBOMRowCoProduct);

                        foreach (IBillOfMaterialCoProducts bomItem in bom.CoProducts)
                        {
                            try
                            {
                                ChangeStatus status = this.GetStatusBaseOnComponentAndLineNumAndChildType(statuses, ManufacturingComponentType.Cooproduct, bomItem.U_LineNum, ChildType.Components);
                                BCItems bcBomItem = FillProposedChanges<BCItems>(bomItem);

                                this.SetChangeItemBaseOnChangeStatus(status, bcBomItem, bom.Code);

                                bcBOMRowCoProduct.Items.Add(bcBomItem);
                            }
                            catch (Exception e)
                            {
                                throw new Exception("Exception occured while generating results for Coproducts. Details: " + e.Message);
                            }
                        }
                    }

                    // All three component kinds share ChildType.Components, so deleted co-products
                    // are told apart from deleted items and scraps by component type.
                    BCBOMRow bcDeletedCoProducts = GetBulkChangeDeletedRows(statuses, bom.Code, RowType.CoProducts, ChildType.Components, ManufacturingComponentType.Cooproduct);

                    if (bcDeletedCoProducts != null)
                    {
                        BCBOMRow proposedChangesCoProducts = bomWithNewRevision.Rows.Where(r => r.Type == RowType.CoProducts && r.Items.Count > 0).FirstOrDefault();
                        if (proposedChangesCoProducts == null)
                        {
                            bomWithNewRevision.Rows.Add(bcDeletedCoProducts);
                        }
                        else
                        {
                            proposedChangesCoProducts.Items.AddRange(bcDeletedCoProducts.Items);
                        }
                    }

                    // Scraps follow the same steps, using the Scrap component type.
                    if (this.ChildCollectionIsNotEmpty(bom.Scraps))
                    {
                        BCBOMRow bcBOMRowScrap = new BCBOMRow(bom.Code, RowType.Scraps);
                        bomWithNewRevision.Rows.Add(bcBOMRowScrap);

                        foreach (IBillOfMaterialScraps bomItem in bom.Scraps)
                        {
                            try
                            {
                                ChangeStatus status = this.GetStatusBaseOnComponentAndLineNumAndChildType(statuses, ManufacturingComponentType.Scrap, bomItem.U_LineNum, ChildType.Components);
                                BCItems bcBomItem = FillProposedChanges<BCItems>(bomItem);

                                this.SetChangeItemBaseOnChangeStatus(status, bcBomItem, bom.Code);

                                bcBOMRowScrap.Items.Add(bcBomItem);
                            }
                            catch (Exception e)
                            {
                                throw new Exception("Exception occured while generating results for Scraps. Details: " + e.Message);
                            }
                        }
                    }

                    BCBOMRow bcDeletedScraps = GetBulkChangeDeletedRows(statuses, bom.Code, RowType.Scraps, ChildType.Components, ManufacturingComponentType.Scrap);

                    if (bcDeletedScraps != null)
                    {
                        BCBOMRow proposedChangesScraps = bomWithNewRevision.Rows.Where(r => r.Type == RowType.Scraps && r.Items.Count > 0).FirstOrDefault();
                        if (proposedChangesScraps == null)
                        {
                            bomWithNewRevision.Rows.Add(bcDeletedScraps);
                        }
                        else
                        {
                            proposedChangesScraps.Items.AddRange(bcDeletedScraps.Items);
                        }
                    }

                    if (this.ChildCollectionIsNotEmpty(bom.Routings))
                    {
                        bom.Routings.SetCurrentLine(0);

                        BCBOMRow bcBOMRowRoutings = new BCBOMRow(bom.Code, RowType.Routings);
                        bomWithNewRevision.Rows.Add(bcBOMRowRoutings);

                        foreach (IBillOfMaterialRouting bomItem in bom.Routings)
                        {
                            try
                            {
                                // Routings, operations and resources have no component type, so
                                // they are matched by line number and child type only.
                                ChangeStatus status = this.GetStatusBaseOnLineNumAndChildType(statuses, bomItem.U_LineNum, ChildType.Routings);
                                BCRoutings bcBomRoutings = FillProposedChanges<BCRoutings>(bomItem);

                                this.SetChangeItemBaseOnChangeStatus(status, bcBomRoutings, bom.Code);

                                bcBOMRowRoutings.Routings.Add(bcBomRoutings);
                            }
                            catch (Exception e)
                            {
                                throw new Exception("Exception occured while generating results for Routings. Details: " + e.Message);
                            }
                        }
                    }

                    // Deleted routings are merged in the same way, into the row's Routings list.
                    BCBOMRow bcDeletedRoutings = GetBulkChangeDeletedRows(statuses, bom.Code, RowType.Routings, ChildType.Routings);
                    if (bcDeletedRoutings != null)
                    {
                        BCBOMRow proposedChangesRoutings = bomWithNewRevision.Rows.Where(r => r.Type == RowType.Routings && r.Routings.Count > 0).FirstOrDefault();
                        if (proposedChangesRoutings == null)
                        {
                            bomWithNewRevision.Rows.Add(bcDeletedRoutings);
                        }
                        else
                        {
                            proposedChangesRoutings.Routings.AddRange(bcDeletedRoutings.Routings);
                        }
                    }

                    if (this.ChildCollectionIsNotEmpty(bom.RoutingOperations))
                    {
                        BCBOMRow bcBOMRowOperations = new BCBOMRow(bom.Code, RowType.Operations);
                        bomWithNewRevision.Rows.Add(bcBOMRowOperations);

                        foreach (IBillOfMaterialRoutingOperations bomItem in bom.RoutingOperations)
                        {
                            try
                            {
                                // Operation statuses are looked up under ChildType.Operations, so
                                // a routing and an operation with the same line number never pick
                                // up each other's status.
                                ChangeStatus status = this.GetStatusBaseOnLineNumAndChildType(statuses, bomItem.U_LineNum, ChildType.Operations);
                                BCOperations bcBomOperation = FillProposedChanges<BCOperations>(bomItem);

                                // Location codes are copied here, not left to FillProposedChanges,
                                // because that method does not map them to the location fields.
                                bcBomOperation.LocationRtgCode = bomItem.U_RtgCode;
                                bcBomOperation.LocationRtgOprCode = bomItem.U_RtgOprCode;

                                this.SetChangeItemBaseOnChangeStatus(status, bcBomOperation, bom.Code);

                                bcBOMRowOperations.Operations.Add(bcBomOperation);
                            }
                            catch (Exception e)
                            {
                                throw new Exception("Exception occured while generating results for Operations. Details: " + e.Message);
                            }
                        }
                    }

                    BCBOMRow bcDeletedOperations = GetBulkChangeDeletedRows(statuses, bom.Code, RowType.Operations, ChildType.Operations);
                    if (bcDeletedOperations != null)
                    {
                        BCBOMRow proposedChangesOperations = bomWithNewRevision.Rows.Where(r => r.Type == RowType.Operations && r.Operations.Count > 0).FirstOrDefault();
                        if (proposedChangesOperations == null)
                        {
                            bomWithNewRevision.Rows.Add(bcDeletedOperations);
                        }
                        else
                        {
                            proposedChangesOperations.Operations.AddRange(bcDeletedOperations.Operations);
                        }
                    }

                    // Resource entries also carry the codes that place each resource under a
                    // routing and an operation.
                    if (this.ChildCollectionIsNotEmpty(bom.RoutingOperationResources))
                    {
                        BCBOMRow bcBOMRowResources = new BCBOMRow(bom.Code, RowType.Resources);
                        bomWithNewRevision.Rows.Add(bcBOMRowResources);

                        foreach (IBillOfMaterialRoutingOperationResources bomItem in bom.RoutingOperationResources)
                        {
                            try
                            {
                                ChangeStatus status = this.GetStatusBaseOnLineNumAndChildType(statuses, bomItem.U_LineNum, ChildType.Resources);
                                BCResources bcBomResources = FillProposedChanges<BCResources>(bomItem);

                                bcBomResources.LocationRtgCode = bomItem.U_RtgCode;
                                bcBomResources.LocationOprCode = bomItem.U_OprCode;
                                bcBomResources.LocationRtgOprCode = bomItem.U_RtgOprCode;
                                bcBomResources.LocationRtgOprRscCode = bomItem.U_RtgOprRscCode;
                                // The operation sequence is looked up on the bill through PFTools,
                                // using the resource's routing-operation code.
                                bcBomResources.LocationOprSequence = PFTools.GetOperationSequence(bom, bomItem.U_RtgOprCode);

                                this.SetChangeItemBaseOnChangeStatus(status, bcBomResources, bom.Code);

                                bcBOMRowResources.Resources.Add(bcBomResources);
                            }
                            catch (Exception e)
                            {
                                throw new Exception("Exception occured while generating results for Resources. Details: " + e.Message);
                            }
                        }
                    }

                    BCBOMRow bcDeletedResources = GetBulkChangeDeletedRows(statuses, bom.Code, RowType.Resources, ChildType.Resources);
                    if (bcDeletedResources != null)
                    {
                        BCBOMRow proposedChangesResources = bomWithNewRevision.Rows.Where(r => r.Type == RowType.Resources && r.Resources.Count > 0).FirstOrDefault();
                        if (proposedChangesResources == null)
                        {
                            bomWithNewRevision.Rows.Add(bcDeletedResources);
                        }
                        else
                        {
                            proposedChangesResources.Resources.AddRange(bcDeletedResources.Resources);
                        }
                    }

                    // Add, set from a changed revision, takes precedence. Otherwise the entry
                    // becomes Change when any line has an action, and its action is left as it is
                    // when nothing changed.
                    if (bomWithNewRevision.Action != Action.Add && this.CheckIfAnyAction(bomWithNewRevision))
                    {
                        bomWithNewRevision.Action = Action.Change;
                    }
                }
                catch (Exception e)
                {
                    // A failure here marks the whole entry with HasErrors, so execution does not
                    // write this bill. Rows already added to the entry stay in the report.
                    bomWithNewRevision.HasErrors = true;
                    bomWithNewRevision.ErrorMessage = "Exception while preparing changes: " + e.Message;
                }
            }

            return proposedChanges;
        }

        /// <summary>
        /// Builds a row of report entries for the deleted lines of one kind, from their statuses,
        /// or returns null when there are none. componentType picks out items, co-products or
        /// scraps among the component statuses; it is left null for routings, operations and
        /// resources.
        /// </summary>
        private BCBOMRow GetBulkChangeDeletedRows(List<ChangeStatus> statuses, string bomCode, RowType rowType, ChildType childType, ManufacturingComponentType? componentType = null)
        {
            List<ChangeStatus> modifiedDeletedRows;

            if (!componentType.HasValue)
            {
                modifiedDeletedRows = statuses.Where(s => s.ChildType == childType && s.Deleted == true).ToList();
            }
            else
            {
                modifiedDeletedRows = statuses.Where(s => s.ChildType == childType && s.Deleted == true && s.ComponentType == componentType).ToList();
            }

            // Null tells the caller there is nothing to merge.
            if (modifiedDeletedRows.Count == 0)
            {
                return null;
            }

            BCBOMRow bcBOMDelete = new BCBOMRow(bomCode)
            {
                Type = rowType
            };

            foreach (ChangeStatus modifiedDeletedItem in modifiedDeletedRows)
            {
                // childType decides which list of the row receives the entries; only one of these
                // branches matches per call.
                if (childType == ChildType.Components)
                {
                    BCItems gotItem = new BCItems(modifiedDeletedItem.Code, modifiedDeletedItem.Name);

                    // Sequence and revision come from the status, because the deleted line is no
                    // longer on the bill to copy from.
                    gotItem.U_Sequence = modifiedDeletedItem.Sequence;
                    gotItem.U_Revision = modifiedDeletedItem.Revision;

                    // The filter above only keeps deleted statuses, so this sets the action to
                    // Remove unless the status is also marked new.
                    this.SetChangeItemBaseOnChangeStatus(modifiedDeletedItem, gotItem, bomCode);

                    bcBOMDelete.Items.Add(gotItem);
                }

                if (childType == ChildType.Routings)
                {
                    BCRoutings gotItem = new BCRoutings(modifiedDeletedItem.Code, modifiedDeletedItem.Name);

                    this.SetChangeItemBaseOnChangeStatus(modifiedDeletedItem, gotItem, bomCode);

                    bcBOMDelete.Routings.Add(gotItem);
                }

                if (childType == ChildType.Operations)
                {
                    BCOperations gotItem = new BCOperations(modifiedDeletedItem.Code, modifiedDeletedItem.Name);

                    gotItem.U_OprSequence = modifiedDeletedItem.Sequence;

                    this.SetChangeItemBaseOnChangeStatus(modifiedDeletedItem, gotItem, bomCode);

                    bcBOMDelete.Operations.Add(gotItem);
                }

                if (childType == ChildType.Resources)
                {
                    BCResources gotItem = new BCResources(modifiedDeletedItem.Code, modifiedDeletedItem.Name);

                    this.SetChangeItemBaseOnChangeStatus(modifiedDeletedItem, gotItem, bomCode);

                    bcBOMDelete.Resources.Add(gotItem);
                }
            }

            return bcBOMDelete;
        }

        /// <summary>
        /// Treats a child collection as empty when it has no rows or its first row is not filled.
        /// As a side effect, the cursor moves to the first row.
        /// </summary>
        private bool ChildCollectionIsNotEmpty(IUDOChildBean childsCollection)
        {
            // Empty Collection
            if (childsCollection.Count == 0)
            {
                return false;
            }

            // Maybe has a new row with some non Required Data
            childsCollection.SetCurrentLine(0);
            // Only the first row is checked; if it is filled, the collection counts as not empty
            // whatever the later rows hold.
            return ProcessForceAPIFieldDictionaryFacade.IsRowFilled(childsCollection);
        }

        /// <summary>
        /// Stamps a report line with its bill code and turns its status into an action. No status
        /// gives NoAction without errors. Otherwise New gives Add, Deleted gives Remove, and
        /// anything else gives Change. A line that produced a warning also counts as HasErrors,
        /// with the warning text as its message.
        /// </summary>
        private void SetChangeItemBaseOnChangeStatus(ChangeStatus changeStatus, BCChild changedItemInfo, string BOMCode)
        {
            changedItemInfo.BOMCode = BOMCode;

            if (changeStatus != null)
            {
                changedItemInfo.HasErrors = changeStatus != null ? changeStatus.Status != Status.Success : true;
                changedItemInfo.ErrorMessage = changeStatus.ErrorMessage;

                // New is checked first, so a status flagged as both new and deleted becomes Add.
                if (changeStatus.New)
                {
                    changedItemInfo.Action = Action.Add;
                }
                else if (changeStatus.Deleted)
                {
                    changedItemInfo.Action = Action.Remove;
                }
                else
                {
                    changedItemInfo.Action = Action.Change;
                }
            }
            else
            {
                changedItemInfo.HasErrors = false;
                changedItemInfo.Action = Action.NoAction;
            }
        }

        /// <summary>
        /// Creates a report line of type T and copies each public property of the API line into the
        /// property of T with the same name, renaming the key fields to Code and Name. Properties
        /// that T lacks are skipped. When the field dictionary reports a property as changed, the
        /// matching _IsChanged flag is set if T has one; for example, a changed U_ItemCode sets
        /// Code and Code_IsChanged.
        /// </summary>
        private T FillProposedChanges<T>(IUDOChildBean bomChild) where T : BCChild, new()
        {
            T proposedChanges = new T();

            // Properties are read from the runtime type of the API line, not from the declared
            // interface.
            PropertyInfo[] bomProperties = bomChild.GetType().GetProperties();
            Type proposedChangesType = proposedChanges.GetType();

            ProcessForceAPIFieldDictionaryFacade pfFacade = new ProcessForceAPIFieldDictionaryFacade();

            foreach (PropertyInfo bomProperty in bomProperties)
            {
                // By default, the report property has the same name as the API property.
                string bcFieldName = bomProperty.Name;

                // A line type can hold several of these names, so the routing and operation codes
                // are mapped to Code only on entries of their own type.
                if (bomProperty.Name == nameof(IBillOfMaterialItems.U_ItemCode) ||
                    (bomProperty.Name == nameof(IBillOfMaterialRoutingOperations.U_RtgCode) && typeof(T) == typeof(BCRoutings)) ||
                    (bomProperty.Name == nameof(IBillOfMaterialRoutingOperations.U_OprCode) && typeof(T) == typeof(BCOperations)) ||
                    bomProperty.Name == nameof(IBillOfMaterialRoutingOperationResources.U_RscCode))
                {
                    bcFieldName = "Code";
                }

                // Descriptions and routing names map to Name for every report type.
                if (bomProperty.Name == nameof(IBillOfMaterialItems.U_Description) ||
                    bomProperty.Name == nameof(IBillOfMaterialRouting.RtgNameDS))
                {
                    bcFieldName = "Name";
                }

                try
                {
                    PropertyInfo bcProperty = proposedChangesType.GetProperty(bcFieldName);

                    if (bcProperty == null)
                    {
                        continue;
                    }

                    // The value is assigned exactly as read. If the report property cannot hold
                    // its type, SetValue throws, and the catch reports both field names.
                    dynamic bomPropertyValue = bomProperty.GetValue(bomChild);
                    bcProperty.SetValue(proposedChanges, bomPropertyValue);

                    // ContainsKey is checked first, so IsValueChanged is only asked about fields
                    // the dictionary tracks.
                    if (ProcessForceAPIFieldDictionaryFacade.ContainsKey(bomChild, bomProperty.Name) && ProcessForceAPIFieldDictionaryFacade.IsValueChanged(bomChild, bomProperty.Name))
                    {
                        string changedProposedChangesProperyName = bcFieldName + "_IsChanged";
                        PropertyInfo changedProperty = proposedChangesType.GetProperty(changedProposedChangesProperyName);

                        if (changedProperty == null)
                        {
                            continue;
                        }

                        changedProperty.SetValue(proposedChanges, true);
                    }
                }
                catch (Exception e)
                {
                    throw new Exception("Exception occured while seeting up changes on: " + bcFieldName + " base on: " + bomProperty.Name + ". Details: " + e.Message);
                }
            }

            return proposedChanges;
        }

        private ChangeStatus GetStatusBaseOnComponentAndLineNumAndChildType(List<ChangeStatus> statuses, ManufacturingComponentType componentType, int BOMItemLineNum, ChildType childType)
        {
            List<ChangeStatus> statusesBaseOnCodeAndChildType = statuses.Where(
                            s => s.ComponentType == componentType &&
                            s.U_BCBaseLineNum == BOMItemLineNum &&
                            s.ChildType == childType).ToList();

            if (statusesBaseOnCodeAndChildType.Count == 1)
            {
                return statusesBaseOnCodeAndChildType[0];
            }

            return null;
        }

        /// <summary>
        /// Same rule as above without the component type, used for routings, operations and
        /// resources.
        /// </summary>
        private ChangeStatus GetStatusBaseOnLineNumAndChildType(List<ChangeStatus> statuses, int BOMItemLineNum, ChildType childType)
        {
            List<ChangeStatus> statusesBaseOnCodeAndChildType = statuses.Where(
                            s => s.U_BCBaseLineNum == BOMItemLineNum && s.ChildType == childType).ToList();

            if (statusesBaseOnCodeAndChildType.Count == 1)
            {
                return statusesBaseOnCodeAndChildType[0];
            }

            return null;
        }

        /// <summary>
        /// True when any status is not Success. The Apply methods throw Failure statuses instead of
        /// returning them, so this flags the other statuses, such as Warning.
        /// </summary>
        private bool checkedIfErrorsInStatuses(List<ChangeStatus> statuses)
        {
            foreach (ChangeStatus status in statuses)
            {
                if (status.Status != Status.Success)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Applies one scenario to one loaded bill in memory and returns the statuses of every line
        /// it handled. Item, co-product and scrap changes are applied for every scope; the scope
        /// then adds at most one of routing, operation or resource changes. The new revision code
        /// is set last, after all line edits have succeeded.
        /// </summary>
        protected List<ChangeStatus> ApplyChanges(IBillOfMaterial bom, IBulkChangeScenario bulkChangeScenario, IBulkChangeBOMs bcBOM)
        {
            List<ChangeStatus> changeStatuses = new List<ChangeStatus>();

            //// items are basis for revisions
            List<ChangeStatus> itemBasedChangeStatuses = this.AppyChangesToBOMItems(bom, bulkChangeScenario);

            changeStatuses = changeStatuses.Concat(itemBasedChangeStatuses).ToList();

            // U_ChangeScope holds a single value, so at most one of these three branches runs.
            if (bulkChangeScenario.U_ChangeScope == BulkChangeScope.Routing)
            {
                List<ChangeStatus> routingChangeStatuses = this.ApplyChangesToBOMRoutings(bom, bulkChangeScenario);
                changeStatuses = changeStatuses.Concat(routingChangeStatuses).ToList();
            }

            if (bulkChangeScenario.U_ChangeScope == BulkChangeScope.Operation)
            {
                List<ChangeStatus> opertaionChangeStatuses = this.ApplyChangesToBOMOperations(bom, bulkChangeScenario);
                changeStatuses = changeStatuses.Concat(opertaionChangeStatuses).ToList();
            }

            if (bulkChangeScenario.U_ChangeScope == BulkChangeScope.Resource)
            {
                List<ChangeStatus> resourceChangeStatuses = this.ApplyChangesToBOMResources(bom, bulkChangeScenario);
                changeStatuses = changeStatuses.Concat(resourceChangeStatuses).ToList();
            }

            // FindAllChanges detects this U_Revision change as a changed revision, which makes
            // execution add a new bill instead of updating this one.
            if (bcBOM.U_NewRevision == YesNoType.Yes)
            {
                bom.U_Revision = bcBOM.U_NewRevCode;
            }

            return changeStatuses;
        }

        /// <summary>
        /// Applies the scenario's selected routing lines to this bill. New lines are added, lines
        /// marked for deletion are collected and removed at the end, and the remaining lines get
        /// their changed fields copied. A deletion target that no longer exists yields a Warning
        /// status, while a Failure is rethrown and aborts the whole bill.
        /// </summary>
        protected List<ChangeStatus> ApplyChangesToBOMRoutings(IBillOfMaterial bom, IBulkChangeScenario bulkChangeScenario)
        {
            List<ChangeStatus> changeStatuses = new List<ChangeStatus>();

            // Scenario lines are matched to this bill by bill code.
            List<IBulkChangeRoutings> routingsFromBulkChange = bulkChangeScenario.Routings.Where(i => i.U_BCBOMCode == bom.Code).ToList();

            List<int> rowsToRemove = new List<int>();  //// Delete lines in reverse order

            foreach (IBulkChangeRoutings BULKRouting in routingsFromBulkChange)
            {
                // Only selected scenario lines are applied.
                if (BULKRouting.U_BCSelected == YesNoType.No)
                {
                    continue;
                }

                try
                {
                    List<string> fieldsToChange = new List<string>();

                    if (BULKRouting.U_BCIsNew == YesNoType.Yes)
                    {
                        // The current row is reused when its routing code is blank; otherwise a
                        // new row is appended.
                        if (!string.IsNullOrWhiteSpace(bom.Routings.U_RtgCode))
                        {
                            bom.Routings.Add();
                        }

                        bom.Routings.U_RtgCode = BULKRouting.U_RtgCode;
                        // The new row's line number is written back onto the scenario line, so
                        // FillChildsChangedFields can find the row and FindAllChanges can match
                        // its status.
                        BULKRouting.U_BCBaseLineNum = bom.Routings.U_LineNum;

                        try
                        {
                            this.FillChildsChangedFields(bom, bom.Routings, BULKRouting, fieldsToChange);
                        }
                        catch (BulkChangeException e)
                        {
                            throw new BulkChangeException("Exception while adding new Routing: " + e.Message, e, Status.Failure);
                        }
                    }
                    else if (BULKRouting.U_BCToDelete == YesNoType.Yes)
                    {
                        int positionToRemove = -1;

                        positionToRemove = this.GetPositionBaseOnLineNum(bom.Routings, BULKRouting.U_BCBaseLineNum);

                        if (positionToRemove > -1)
                        {
                            rowsToRemove.Add(positionToRemove);
                        }

                        if (positionToRemove == -1)
                        {
                            // A deletion target missing from the bill is only a Warning: its
                            // status is recorded and the bill's other lines go on.
                            throw new BulkChangeException($"Routing with linenum {BULKRouting.U_BCBaseLineNum} in Bill Of Materiall {bom.U_ItemCode} Revision {bom.U_Revision} no longer exists.", Status.Warning);
                        }
                    }
                    else
                    {
                        try
                        {
                            // When a replacement code is given, it overwrites the scenario line's
                            // own code, and the code field is added to the fields to copy.
                            if (!string.IsNullOrWhiteSpace(BULKRouting.U_BCNewRtgCode))
                            {
                                BULKRouting.U_RtgCode = BULKRouting.U_BCNewRtgCode;
                                fieldsToChange.Add(nameof(IBulkChangeRoutings.U_RtgCode));
                            }

                            // set cursor on proper line
                            IBillOfMaterialRouting updatedBOM = this.FillChildsChangedFields(bom, bom.Routings, BULKRouting, fieldsToChange);

                            // After the copy, the bill line must hold the scenario's routing code.
                            // Without a replacement, this checks that the line still holds the
                            // routing the scenario was built from; a scenario expecting routing A
                            // on a line that now holds B fails the whole bill.
                            if (updatedBOM.U_RtgCode != BULKRouting.U_RtgCode)
                            {
                                throw new BulkChangeException($"Routing in line {BULKRouting.U_BCBaseLineNum} don't match. Routing in BulkChange: {BULKRouting.U_RtgCode}, Routing in given line of Bill of Material: {updatedBOM.U_RtgCode}", Status.Failure);
                            }
                        }
                        catch (BulkChangeException e)
                        {
                            throw new BulkChangeException($"Exception while changing routing {BULKRouting.U_BCBaseLineNum}: {e.Message}", e, Status.Failure);
                        }
                    }

                    changeStatuses.Add(
                        new ChangeStatus()
                        {
                            ChildType = ChildType.Routings,
                            Status = Status.Success,
                            U_BCBaseLineNum = BULKRouting.U_BCBaseLineNum,
                            U_BCBOMCode = BULKRouting.U_BCBOMCode,
                            U_BOMItemCode = BULKRouting.U_BCBOMItemCode,
                            U_BOMRevision = BULKRouting.U_BCBOMRevision,
                            Code = BULKRouting.U_RtgCode,
                            Name = BULKRouting.RtgNameDS,
                            IsDeleted = BULKRouting.U_BCToDelete,
                            IsNew = BULKRouting.U_BCIsNew
                        });
                }
                catch (BulkChangeException e)
                {
                    // Failure aborts the bill by rethrowing to PrepareChanges. Other statuses are
                    // recorded for this line, and the loop continues.
                    if (e.Status == Status.Failure)
                        throw e;

                    // The status keeps the scenario line's identity and the exception text, so the
                    // warning shows up in the report next to its line.
                    changeStatuses.Add(
                    new ChangeStatus()
                    {
                        ChildType = ChildType.Routings,
                        Status = e.Status,
                        U_BCBaseLineNum = BULKRouting.U_BCBaseLineNum,
                        U_BCBOMCode = BULKRouting.U_BCBOMCode,
                        U_BOMItemCode = BULKRouting.U_BCBOMItemCode,
                        U_BOMRevision = BULKRouting.U_BCBOMRevision,
                        Code = BULKRouting.U_RtgCode,
                        Name = BULKRouting.RtgNameDS,
                        ErrorMessage = e.Message,
                        IsDeleted = BULKRouting.U_BCToDelete,
                        IsNew = BULKRouting.U_BCIsNew
                    });
                }
            }

            // Remove rows
            try
            {
                // Descending order keeps the earlier positions valid. With positions 1 and 3,
                // removing 3 first leaves 1 unchanged; removing 1 first would shift the other line
                // to position 2.
                foreach (int line in rowsToRemove.OrderByDescending(i => i))
                {
                    bom.Routings.DelRowAtPos(line);
                }
            }
            catch (Exception e)
            {
                throw new BulkChangeException("Exception while removing routings from Bill of Material " + e.Message, Status.Failure);
            }

            return changeStatuses;
        }

        /// <summary>
        /// Same flow as ApplyChangesToBOMRoutings, applied to the bill's routing operations.
        /// </summary>
        protected List<ChangeStatus> ApplyChangesToBOMOperations(IBillOfMaterial bom, IBulkChangeScenario bulkChangeScenario)
        {
            List<ChangeStatus> changeStatuses = new List<ChangeStatus>();

            List<IBulkChangeOperations> operationsFromBulkChange = bulkChangeScenario.Operations.Where(i => i.U_BCBOMCode == bom.Code).ToList();

            List<int> rowsToRemove = new List<int>();  //// Delete lines in reverse order

            foreach (IBulkChangeOperations BULKOperation in operationsFromBulkChange)
            {
                if (BULKOperation.U_BCSelected == YesNoType.No)
                {
                    continue;
                }

                try
                {
                    List<string> fieldsToChange = new List<string>();

                    if (BULKOperation.U_BCIsNew == YesNoType.Yes)
                    {
                        // The current row is reused when its operation code is blank; otherwise a
                        // new row is appended.
                        if (!string.IsNullOrWhiteSpace(bom.RoutingOperations.U_OprCode))
                        {
                            bom.RoutingOperations.Add();
                        }

                        // A new operation line is placed under its routing by routing code before
                        // the other changed fields are copied.
                        bom.RoutingOperations.U_RtgCode = BULKOperation.U_RtgCode;
                        bom.RoutingOperations.U_OprCode = BULKOperation.U_OprCode;
                        BULKOperation.U_BCBaseLineNum = bom.RoutingOperations.U_LineNum;

                        try
                        {
                            this.FillChildsChangedFields(bom, bom.RoutingOperations, BULKOperation, fieldsToChange);
                        }
                        catch (BulkChangeException e)
                        {
                            throw new BulkChangeException("Exception while adding new Operation: " + e.Message, e, Status.Failure);
                        }
                    }
                    else if (BULKOperation.U_BCToDelete == YesNoType.Yes)
                    {
                        int positionToRemove = -1;

                        positionToRemove = this.GetPositionBaseOnLineNum(bom.RoutingOperations, BULKOperation.U_BCBaseLineNum);

                        if (positionToRemove > -1)
                        {
                            rowsToRemove.Add(positionToRemove);
                        }

                        if (positionToRemove == -1)
                        {
                            throw new BulkChangeException($"Operation with linenum {BULKOperation.U_BCBaseLineNum} in Bill Of Materiall {bom.U_ItemCode} Revision {bom.U_Revision} no longer exists.", Status.Warning);
                        }
                    }
                    else
                    {
                        try
                        {
                            if (!string.IsNullOrWhiteSpace(BULKOperation.U_BCNewOprCode))
                            {
                                BULKOperation.U_OprCode = BULKOperation.U_BCNewOprCode;
                                fieldsToChange.Add(nameof(IBulkChangeOperations.U_OprCode));
                            }

                            // set cursor on proper line
                            IBillOfMaterialRoutingOperations updatedBOM = this.FillChildsChangedFields(bom, bom.RoutingOperations, BULKOperation, fieldsToChange);

                            // Only the operation code is compared; the line's routing code is not
                            // checked here.
                            if (updatedBOM.U_OprCode != BULKOperation.U_OprCode)
                            {
                                throw new BulkChangeException($"Operation in line {BULKOperation.U_BCBaseLineNum} don't match. Operation in BulkChange: {BULKOperation.U_OprCode}, Operation in given line of Bill of Material: {updatedBOM.U_OprCode}", Status.Failure);
                            }
                        }
                        catch (BulkChangeException e)
                        {
                            throw new BulkChangeException($"Exception while changing operation {BULKOperation.U_BCBaseLineNum}: {e.Message}", e, Status.Failure);
                        }
                    }

                    changeStatuses.Add(
                        new ChangeStatus()
                        {
                            ChildType = ChildType.Operations,
                            Status = Status.Success,
                            U_BCBaseLineNum = BULKOperation.U_BCBaseLineNum,
                            U_BCBOMCode = BULKOperation.U_BCBOMCode,
                            U_BOMItemCode = BULKOperation.U_BCBOMItemCode,
                            U_BOMRevision = BULKOperation.U_BCBOMRevision,
                            Code = BULKOperation.U_OprCode,
                            Name = BULKOperation.OperationNameDS,
                            IsDeleted = BULKOperation.U_BCToDelete,
                            IsNew = BULKOperation.U_BCIsNew
                        });
                }
                catch (BulkChangeException e)
                {
                    if (e.Status == Status.Failure)
                        throw e;

                    changeStatuses.Add(
                    new ChangeStatus()
                    {
                        ChildType = ChildType.Operations,
                        Status = e.Status,
                        U_BCBaseLineNum = BULKOperation.U_BCBaseLineNum,
                        U_BCBOMCode = BULKOperation.U_BCBOMCode,
                        U_BOMItemCode = BULKOperation.U_BCBOMItemCode,
                        U_BOMRevision = BULKOperation.U_BCBOMRevision,
                        Code = BULKOperation.U_OprCode,
                        Name = BULKOperation.OperationNameDS,
                        ErrorMessage = e.Message,
                        IsDeleted = BULKOperation.U_BCToDelete,
                        IsNew = BULKOperation.U_BCIsNew
                    });
                }
            }

            // Remove rows
            try
            {
                // Removed from the highest position down, as for routings.
                foreach (int line in rowsToRemove.OrderByDescending(i => i))
                {
                    bom.RoutingOperations.DelRowAtPos(line);
                }
            }
            catch (Exception e)
            {
                throw new BulkChangeException("Exception while removing operations from Bill of Material " + e.Message, Status.Failure);
            }

            return changeStatuses;
        }

        /// <summary>
        /// Same flow as for routings and operations, applied to the resources under routing
        /// operations.
        /// </summary>
        protected List<ChangeStatus> ApplyChangesToBOMResources(IBillOfMaterial bom, IBulkChangeScenario bulkChangeScenario)
        {
            List<ChangeStatus> changeStatuses = new List<ChangeStatus>();

            List<IBulkChangeResources> resourcesFromBulkChange = bulkChangeScenario.Resources.Where(i => i.U_BCBOMCode == bom.Code).ToList();

            List<int> rowsToRemove = new List<int>();  //// Delete lines in reverse order

            foreach (IBulkChangeResources BULKResource in resourcesFromBulkChange)
            {
                if (BULKResource.U_BCSelected == YesNoType.No)
                {
                    continue;
                }

                try
                {
                    List<string> fieldsToChange = new List<string>();

                    if (BULKResource.U_BCIsNew == YesNoType.Yes)
                    {
                        if (!string.IsNullOrWhiteSpace(bom.RoutingOperationResources.U_RscCode))
                        {
                            bom.RoutingOperationResources.Add();
                        }

                        // A new resource line needs its routing, routing-operation and operation
                        // codes, as well as its own code, to be placed on the bill.
                        bom.RoutingOperationResources.U_RtgCode = BULKResource.U_RtgCode;
                        bom.RoutingOperationResources.U_RtgOprCode = BULKResource.U_RtgOprCode;
                        bom.RoutingOperationResources.U_OprCode = BULKResource.U_OprCode;
                        bom.RoutingOperationResources.U_RscCode = BULKResource.U_RscCode;
                        BULKResource.U_BCBaseLineNum = bom.RoutingOperationResources.U_LineNum;

                        try
                        {
                            this.FillChildsChangedFields(bom, bom.RoutingOperationResources, BULKResource, fieldsToChange);
                        }
                        catch (BulkChangeException e)
                        {
                            throw new BulkChangeException("Exception while adding new Resources: " + e.Message, e, Status.Failure);
                        }
                    }
                    else if (BULKResource.U_BCToDelete == YesNoType.Yes)
                    {
                        int positionToRemove = -1;

                        positionToRemove = this.GetPositionBaseOnLineNum(bom.RoutingOperationResources, BULKResource.U_BCBaseLineNum);

                        if (positionToRemove > -1)
                        {
                            rowsToRemove.Add(positionToRemove);
                        }

                        if (positionToRemove == -1)
                        {
                            throw new BulkChangeException($"Resource with linenum {BULKResource.U_BCBaseLineNum} in Bill Of Materiall {bom.U_ItemCode} Revision {bom.U_Revision} no longer exists.", Status.Warning);
                        }
                    }
                    else
                    {
                        try
                        {
                            if (!string.IsNullOrWhiteSpace(BULKResource.U_BCNewRscCode))
                            {
                                BULKResource.U_RscCode = BULKResource.U_BCNewRscCode;
                                fieldsToChange.Add(nameof(IBulkChangeResources.U_RscCode));
                            }

                            // set cursor on proper line
                            IBillOfMaterialRoutingOperationResources updatedBOM = this.FillChildsChangedFields(bom, bom.RoutingOperationResources, BULKResource, fieldsToChange);

                            // A changed resource line must still match the scenario in resource,
                            // routing-operation and operation code. The message only shows the
                            // resource codes.
                            if (updatedBOM.U_RscCode != BULKResource.U_RscCode ||
                            updatedBOM.U_RtgOprCode != BULKResource.U_RtgOprCode ||
                            updatedBOM.U_OprCode != BULKResource.U_OprCode
                            )
                            {
                                throw new BulkChangeException($"Resource in line {BULKResource.U_BCBaseLineNum} don't match. Resource in BulkChange: {BULKResource.U_RscCode}, Resource in given line of Bill of Material: {updatedBOM.U_RscCode}", Status.Failure);
                            }
                        }
                        catch (BulkChangeException e)
                        {
                            throw new BulkChangeException($"Exception while changing resource {BULKResource.U_BCBaseLineNum}: {e.Message}", e, Status.Failure);
                        }
                    }

                    changeStatuses.Add(
                        new ChangeStatus()
                        {
                            ChildType = ChildType.Resources,
                            Status = Status.Success,
                            U_BCBaseLineNum = BULKResource.U_BCBaseLineNum,
                            U_BCBOMCode = BULKResource.U_BCBOMCode,
                            U_BOMItemCode = BULKResource.U_BCBOMItemCode,
                            U_BOMRevision = BULKResource.U_BCBOMRevision,
                            Code = BULKResource.U_RscCode,
                            Name = BULKResource.DS_BCRscName,
                            IsDeleted = BULKResource.U_BCToDelete,
                            IsNew = BULKResource.U_BCIsNew
                        });
                }
                catch (BulkChangeException e)
                {
                    if (e.Status == Status.Failure)
                        throw e;

                    changeStatuses.Add(
                    new ChangeStatus()
                    {
                        ChildType = ChildType.Resources,
                        Status = e.Status,
                        U_BCBaseLineNum = BULKResource.U_BCBaseLineNum,
                        U_BCBOMCode = BULKResource.U_BCBOMCode,
                        U_BOMItemCode = BULKResource.U_BCBOMItemCode,
                        U_BOMRevision = BULKResource.U_BCBOMRevision,
                        Code = BULKResource.U_RscCode,
                        Name = BULKResource.DS_BCRscName,
                        ErrorMessage = e.Message,
                        IsDeleted = BULKResource.U_BCToDelete,
                        IsNew = BULKResource.U_BCIsNew
                    });
                }
            }

            // Remove rows
            try
            {
                foreach (int line in rowsToRemove.OrderByDescending(i => i))
                {
                    bom.RoutingOperationResources.DelRowAtPos(line);
                }
            }
            catch (Exception e)
            {
                throw new BulkChangeException("Exception while removing resource from Bill of Material " + e.Message, Status.Failure);
            }

            return changeStatuses;
        }

        /// <summary>
        /// Applies the scenario's selected component lines to this bill, sending each one to items,
        /// co-products or scraps by its component type. Deletions are collected per list and
        /// removed after the loop. After removal, the bill must still hold at least one filled item
        /// line.
        /// </summary>
        protected List<ChangeStatus> AppyChangesToBOMItems(IBillOfMaterial bom, IBulkChangeScenario bulkChangeScenario)
        {
            List<ChangeStatus> changeStatuses = new List<ChangeStatus>();

            List<IBulkChangeItems> itemsFromBulkChange = bulkChangeScenario.Items.Where(i => i.U_BCBOMCode == bom.Code).ToList();

            // Lists
            List<int> rowsToRemoveFromItems = new List<int>();  //// Delete lines in reverse order
            // Co-products and scraps keep their own position lists, because a position only means
            // something within one collection.
            List<int> rowsToRemoveFromCoproducts = new List<int>();
            List<int> rowsToRemoveFromScraps = new List<int>();

            foreach (IBulkChangeItems BULKItem in itemsFromBulkChange)
            {
                if (BULKItem.U_BCSelected == YesNoType.No)
                {
                    continue;
                }

                try
                {
                    List<string> fieldsToChange = new List<string>();

                    if (BULKItem.U_BCIsNew == YesNoType.Yes)
                    {
                        // An unknown component type throws NotImplementedException. That is not a
                        // BulkChangeException, so it fails the whole bill through PrepareChanges.
                        switch (BULKItem.U_BCComponentType)
                        {
                            case ManufacturingComponentType.Item:
                                // The current row is reused when its item code is blank; otherwise
                                // a new row is appended.
                                if (!string.IsNullOrWhiteSpace(bom.Items.U_ItemCode))
                                {
                                    bom.Items.Add();
                                }

                                bom.Items.U_ItemCode = BULKItem.U_ItemCode;
                                bom.Items.U_Revision = BULKItem.U_Revision;
                                BULKItem.U_BCBaseLineNum = bom.Items.U_LineNum;

                                try
                                {
                                    this.FillChildsChangedFields(bom, bom.Items, BULKItem, fieldsToChange);
                                }
                                catch (BulkChangeException e)
                                {
                                    throw new BulkChangeException("Exception while adding new line to items: " + e.Message, e, Status.Failure);
                                }

                                break;

                            case ManufacturingComponentType.Cooproduct:
                                if (!string.IsNullOrWhiteSpace(bom.CoProducts.U_ItemCode))
                                {
                                    bom.CoProducts.Add();
                                }

                                bom.CoProducts.U_ItemCode = BULKItem.U_ItemCode;
                                bom.CoProducts.U_Revision = BULKItem.U_Revision;
                                BULKItem.U_BCBaseLineNum = bom.CoProducts.U_LineNum;

                                try
                                {
                                    this.FillChildsChangedFields(bom, bom.CoProducts, BULKItem, fieldsToChange);
                                }
                                catch (BulkChangeException e)
                                {
                                    throw new BulkChangeException("Exception while adding new line to coproducts: " + e.Message, e, Status.Failure);
                                }

                                break;

                            case ManufacturingComponentType.Scrap:
                                if (!string.IsNullOrWhiteSpace(bom.Scraps.U_ItemCode))
                                {
                                    bom.Scraps.Add();
                                }

                                bom.Scraps.U_ItemCode = BULKItem.U_ItemCode;
                                bom.Scraps.U_Revision = BULKItem.U_Revision;
                                BULKItem.U_BCBaseLineNum = bom.Scraps.U_LineNum;

                                try
                                {
                                    this.FillChildsChangedFields(bom, bom.Scraps, BULKItem, fieldsToChange);
                                }
                                catch (BulkChangeException e)
                                {
                                    throw new BulkChangeException("Exception while adding new line to scraps: " + e.Message, e, Status.Failure);
                                }

                                break;

                            default: throw new NotImplementedException($"This component type is not handled {BULKItem.U_BCComponentType}");
                        }
                    }
                    else if (BULKItem.U_BCToDelete == YesNoType.Yes)
                    {
                        int positionToRemove = -1;

                        switch (BULKItem.U_BCComponentType)
                        {
                            case ManufacturingComponentType.Item:
                                // A list only receives a position when the line is found; the -1
                                // case is handled after the switch.
                                positionToRemove = this.GetPositionBaseOnLineNum(bom.Items, BULKItem.U_BCBaseLineNum);

                                if (positionToRemove > -1)
                                {
                                    rowsToRemoveFromItems.Add(positionToRemove);
                                }

                                break;

                            case ManufacturingComponentType.Cooproduct:
                                positionToRemove = this.GetPositionBaseOnLineNum(bom.CoProducts, BULKItem.U_BCBaseLineNum);

                                if (positionToRemove > -1)
                                {
                                    rowsToRemoveFromCoproducts.Add(positionToRemove);
                                }

                                break;

                            case ManufacturingComponentType.Scrap:
                                positionToRemove = this.GetPositionBaseOnLineNum(bom.Scraps, BULKItem.U_BCBaseLineNum);

                                if (positionToRemove > -1)
                                {
                                    rowsToRemoveFromScraps.Add(positionToRemove);
                                }

                                break;

                            default: throw new NotImplementedException($"This component type is not handled {BULKItem.U_BCComponentType}");
                        }

                        // This runs after the switch, so a missing line of any of the three kinds
                        // is recorded as a Warning.
                        if (positionToRemove == -1)
                        {
                            throw new BulkChangeException($"Line {BULKItem.U_BCBaseLineNum} in Bill Of Materiall {bom.U_ItemCode} Revision {bom.U_Revision} no longer exists.", Status.Warning);
                        }
                    }
                    else
                    {
                        try
                        {
                            // The item is replaced only when both a new code and a new revision
                            // are given; a new code alone is ignored.
                            if (!string.IsNullOrWhiteSpace(BULKItem.U_BCNewItemCode) && !string.IsNullOrWhiteSpace(BULKItem.U_BCNewRevision))
                            {
                                BULKItem.U_ItemCode = BULKItem.U_BCNewItemCode;
                                BULKItem.U_Revision = BULKItem.U_BCNewRevision;

                                fieldsToChange.Add(nameof(IBulkChangeItems.U_ItemCode));
                                fieldsToChange.Add(nameof(IBulkChangeItems.U_Revision));
                            }

                            switch (BULKItem.U_BCComponentType)
                            {
                                case ManufacturingComponentType.Item:
                                    IBillOfMaterialItems updatedBOMComponent = this.FillChildsChangedFields(bom, bom.Items, BULKItem, fieldsToChange);
                                    // After the copy, the line must match the scenario's item code
                                    // and revision. When a replacement was given, those are the
                                    // new values just copied.
                                    this.CheckIfItemsMatch(BULKItem, updatedBOMComponent.U_ItemCode, updatedBOMComponent.U_Revision);
                                    break;

                                case ManufacturingComponentType.Cooproduct:
                                    IBillOfMaterialCoProducts updatedBOMCoProduct = this.FillChildsChangedFields(bom, bom.CoProducts, BULKItem, fieldsToChange);
                                    this.CheckIfItemsMatch(BULKItem, updatedBOMCoProduct.U_ItemCode, updatedBOMCoProduct.U_Revision);

                                    // For co-products, the new code and revision are also set
                                    // directly on the returned line.
                                    if (!string.IsNullOrWhiteSpace(BULKItem.U_BCNewItemCode) && !string.IsNullOrWhiteSpace(BULKItem.U_BCNewRevision))
                                    {
                                        updatedBOMCoProduct.U_ItemCode = BULKItem.U_BCNewItemCode;
                                        updatedBOMCoProduct.U_Revision = BULKItem.U_BCNewRevision;
                                    }

                                    break;

                                case ManufacturingComponentType.Scrap:
                                    IBillOfMaterialScraps updatedBOMScrap = this.FillChildsChangedFields(bom, bom.Scraps, BULKItem, fieldsToChange);
                                    this.CheckIfItemsMatch(BULKItem, updatedBOMScrap.U_ItemCode, updatedBOMScrap.U_Revision);

                                    if (!string.IsNullOrWhiteSpace(BULKItem.U_BCNewItemCode) && !string.IsNullOrWhiteSpace(BULKItem.U_BCNewRevision))
                                    {
                                        updatedBOMScrap.U_ItemCode = BULKItem.U_BCNewItemCode;
                                        updatedBOMScrap.U_Revision = BULKItem.U_BCNewRevision;
                                    }

                                    break;

                                default: throw new NotImplementedException($"This component type is not handled {BULKItem.U_BCComponentType}");
                            }
                        }
                        catch (BulkChangeException e)
                        {
                            throw new BulkChangeException($"Exception while changing line {BULKItem.U_BCBaseLineNum}: {e.Message}", e, Status.Failure);
                        }
                    }

                    changeStatuses.Add(
                        new ChangeStatus()
                        {
                            ChildType = ChildType.Components,
                            Status = Status.Success,
                            U_BCBaseLineNum = BULKItem.U_BCBaseLineNum,
                            U_BCBOMCode = BULKItem.U_BCBOMCode,
                            U_BOMItemCode = BULKItem.U_BCBOMItemCode,
                            U_BOMRevision = BULKItem.U_BCBOMRevision,
                            Code = BULKItem.U_ItemCode,
                            Name = BULKItem.U_Description,
                            Revision = BULKItem.U_Revision,
                            Sequence = BULKItem.U_Sequence,
                            ComponentType = BULKItem.U_BCComponentType,
                            IsDeleted = BULKItem.U_BCToDelete,
                            IsNew = BULKItem.U_BCIsNew
                        });
                }
                catch (BulkChangeException e)
                {
                    // Failure aborts the bill; a Warning is recorded for this line, and the loop
                    // continues.
                    if (e.Status == Status.Failure)
                        throw e;

                    changeStatuses.Add(
                    new ChangeStatus()
                    {
                        ChildType = ChildType.Components,
                        Status = e.Status,
                        U_BCBaseLineNum = BULKItem.U_BCBaseLineNum,
                        U_BCBOMCode = BULKItem.U_BCBOMCode,
                        U_BOMItemCode = BULKItem.U_BCBOMItemCode,
                        U_BOMRevision = BULKItem.U_BCBOMRevision,
                        Code = BULKItem.U_ItemCode,
                        Name = BULKItem.U_Description,
                        Revision = BULKItem.U_Revision,
                        Sequence = BULKItem.U_Sequence,
                        ErrorMessage = e.Message,
                        ComponentType = BULKItem.U_BCComponentType,
                        IsDeleted = BULKItem.U_BCToDelete,
                        IsNew = BULKItem.U_BCIsNew
                    });
                }
            }

            // Remove rows
            try
            {
                // Items are removed from the highest position down, as for the other collections.
                foreach (int line in rowsToRemoveFromItems.OrderByDescending(i => i))
                {
                    bom.Items.DelRowAtPos(line);
                }

                //// Validation - check if it's possible to remove at least on item
                if (bom.Items.Count == 0 || (bom.Items.Count == 1 && !ProcessForceAPIFieldDictionaryFacade.IsRowFilled(bom.Items)))
                {
                    // This check sits inside the try block, so the message that reaches
                    // PrepareChanges also carries the item-removal prefix from the catch below.
                    throw new BulkChangeException("At least one item is required in Bill of Material", Status.Failure);
                }
            }
            catch (Exception e)
            {
                throw new BulkChangeException("Exception while removing items from Bill of Material " + e.Message, Status.Failure);
            }

            try
            {
                // Co-products and scraps have no minimum count.
                foreach (int line in rowsToRemoveFromCoproducts.OrderByDescending(i => i))
                {
                    bom.CoProducts.DelRowAtPos(line);
                }
            }
            catch (Exception e)
            {
                throw new BulkChangeException("Exception while removing coproducts from Bill of Material " + e.Message, Status.Failure);
            }

            try
            {
                foreach (int line in rowsToRemoveFromScraps.OrderByDescending(i => i))
                {
                    bom.Scraps.DelRowAtPos(line);
                }
            }
            catch (Exception e)
            {
                throw new BulkChangeException("Exception while removing scraps from Bill of Material " + e.Message, Status.Failure);
            }

            return changeStatuses;
        }

        /// <summary>
        /// Throws a Failure when the bill line's item code or revision differs from the scenario
        /// line. The item code is checked first.
        /// </summary>
        private void CheckIfItemsMatch(IBulkChangeItems bcItem, string ItemCode, string Revisions)
        {
            if (ItemCode != bcItem.U_ItemCode)
            {
                throw new BulkChangeException($"Item in line {bcItem.U_BCBaseLineNum} don't match. ItemCode in BulkChange: {bcItem.U_ItemCode}, Item Code in given line of Bill of Material: {ItemCode}", Status.Failure);
            }

            if (Revisions != bcItem.U_Revision)
            {
                throw new BulkChangeException($"Item in line {bcItem.U_BCBaseLineNum} don't match. Revision in BulkChange: {bcItem.U_Revision}, Revision in given line of Bill of Material: {Revisions}", Status.Failure);
            }
        }

        /// <summary>
        /// Returns the 0-based position, in enumeration order, of the first line whose U_LineNum
        /// equals LineNum, or -1 when none matches. Callers pass this position to DelRowAtPos.
        /// </summary>
        private int GetPositionBaseOnLineNum<T>(T lines, int LineNum) where T : IEnumerable<T>, IUDOChildBean
        {
            List<T> linesAsList = lines.ToList();
            for (int i = 0; i < linesAsList.Count(); i++)
            {
                if (linesAsList[i].U_LineNum == LineNum)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Finds the bill line whose line number equals the scenario line's base line number,
        /// copies the named fields onto it from the scenario line by reflection, and returns that
        /// line. The fields are the initial list followed by the semicolon-separated
        /// U_BCChangedFields. For example, initial U_ItemCode and U_Revision plus changed fields
        /// "U_Description;" copy three properties, and the blank name after the trailing semicolon
        /// is skipped.
        /// </summary>
        private T FillChildsChangedFields<T>(IBillOfMaterial BOM, T lines, IBulkChangeChilds BCChild, List<string> initialFieldsToChange) where T : IEnumerable<T>, IUDOChildBean
        {
            IEnumerable<T> linesWithLineNumber = lines.Where(i => i.U_LineNum == BCChild.U_BCBaseLineNum);

            // Check Validity of whole operation
            if (linesWithLineNumber.Count() != 1)
            {
                // No matching line, or several, gives a Failure, which aborts the bill.
                throw new BulkChangeException($"Line {BCChild.U_BCBaseLineNum} in Bill Of Material {BOM.U_ItemCode} Revision {BOM.U_Revision} no longer exists.", Status.Failure);
            }

            // Get related sub object (Routing/Operation/Component/etc...)
            T childLine = linesWithLineNumber.ToList()[0];
            // Set childs value
            List<string> fieldsToChange = BCChild.U_BCChangedFields.Split(';').ToList();

            foreach (string fieldName in initialFieldsToChange.Concat(fieldsToChange))
            {
                if (!String.IsNullOrWhiteSpace(fieldName))
                {
                    // Each name must exist as a property on both the scenario line and the bill
                    // line. Otherwise GetProperty returns null and this throws a
                    // NullReferenceException rather than a BulkChangeException.
                    dynamic value = BCChild.GetType().GetProperty(fieldName).GetValue(BCChild);
                    childLine.GetType().GetProperty(fieldName).SetValue(childLine, value);
                }
            }

            return childLine;
        }

        /// <summary>
        /// Loads the scenario by key into a new object on each call, so a second call returns the
        /// stored record without the edits made to an earlier copy.
        /// </summary>
        private IBulkChangeScenario GetBulkChangeScenario(string Code)
        {
            IBulkChangeScenario bulkChangeScenario = Company.CreatePFObject(ObjectTypes.BulkChangeScenario);
            bulkChangeScenario.GetByKey(Code);

            return bulkChangeScenario;
        }
    }
}
