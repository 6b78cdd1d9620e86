/*
 * Applies the relation changes held in a ManufacturingAdvancedRelationsModel, stored in
 * FormDataHolder under "MOR" plus this DocEntry, and runs two validations over the routing
 * resources. New relations are added after any unsaved child or parent order they point to has
 * been added. The linked child scrap or coproduct line and the parent item line are then flagged
 * as locked. Quantity changes are written to existing relations, and relations queued for deletion
 * are removed after their lines are unlocked where nothing else refers to them. When the order on
 * either side is this order, the lock flag is changed only in memory on this instance. Otherwise
 * the other order is loaded or held and saved with Update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.UI.Tools;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Enumerators;
using SAPbobsCOM;
using CylaLia.ProcessForce.API.Documents.ManufacturingRelations;
using CylaLia.ProcessForce.Scheduling.Task;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents._Bill_Of_Materials_.BillOfMaterials.Exceptions;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder
    {
        #region Modify Relations
        /// <summary>
        /// Each list is processed from its end so that RemoveAt(i) never shifts an entry not yet
        /// handled. An entry leaves the model only after its own save succeeded. Any exception is
        /// rethrown as a UDOException carrying only the message. Because the Clear at the end is
        /// then never reached, unprocessed entries stay in the held model.
        /// </summary>
        private void AddRelationsAndCreatedMorsDuringRelations()
        {
            try
            {
                ManufacturingAdvancedRelationsModel model;
                // The holder is queried twice with the same keys. When nothing is held, a new
                // model is used, and the null and count checks below decide whether any step runs.
                if (FormDataHolder.GetResource("MOR" + "" + DocEntry + "", "relationModel") != null)
                {
                    model = FormDataHolder.GetResource("MOR" + "" + DocEntry + "", "relationModel") as ManufacturingAdvancedRelationsModel;
                }
                else
                {
                    model = new ManufacturingAdvancedRelationsModel();
                }

                if (model.relationsToBeCreated != null)
                {
                    if (model.relationsToBeCreated.Count > 0)
                    {
                        // Creation runs from the last relation to the first. Each pass may add a
                        // child or parent order, lock lines, add the relation and finally drop it
                        // from the list.
                        for (int i = model.relationsToBeCreated.Count - 1; i >= 0; i--)
                        {
                            int newChildDocEntry;
                            // The child order is added first only when the relation has no child
                            // DocEntry and the child order itself has none yet. A relation with a
                            // child DocEntry already set skips this block.
                            if (model.relationsToBeCreated[i].relation.U_ChildDocEntry <= 0)
                            {

                                if (model.relationsToBeCreated[i].child.DocEntry <= 0)
                                {
                                    model.relationsToBeCreated[i].child.Add();
                                    model.relationsToBeCreated[i].relation.U_ChildLineNum = model.relationsToBeCreated[i].child.Items.Where(a => a.U_BaseLine == (model.relationsToBeCreated[i].relation.U_ChildLineNum)).First().U_LineNum;

                                    // GetLastObjectCode supplies the key of the order just added,
                                    // so the relation points at a saved document before it is
                                    // added itself.
                                    newChildDocEntry = model.relationsToBeCreated[i].child.GetLastObjectCode();

                                    model.relationsToBeCreated[i].relation.U_ChildDocEntry = newChildDocEntry;
                                }
                            }

                            else if (model.relationsToBeCreated[i].relation.U_ParentDocEntry <= 0 && model.relationsToBeCreated[i].parent.DocEntry <= 0)
                            {
                                // This runs only when the relation already had a child DocEntry
                                // and neither the relation nor the parent order has a parent
                                // DocEntry. It mirrors the child case: add the parent, remap its
                                // line number through U_BaseLine, and store the new key.
                                model.relationsToBeCreated[i].parent.Add();
                                model.relationsToBeCreated[i].relation.U_ParentLineNum = model.relationsToBeCreated[i].parent.Items.Where(a => a.U_BaseLine == model.relationsToBeCreated[i].relation.U_ParentLineNum).First().U_LineNum;

                                int newParentDocEntry = model.relationsToBeCreated[i].parent.GetLastObjectCode();
                                model.relationsToBeCreated[i].relation.U_ParentDocEntry = newParentDocEntry;
                            }

                            // Locking runs before the relation is saved. It may call Update on the
                            // child or parent order when that order is not this one.
                            SetItemsAsLockedIfNeeded(model.relationsToBeCreated[i]);

                            model.relationsToBeCreated[i].relation.Add();

                            model.relationsToBeCreated.RemoveAt(i);
                        }
                    }
                }
                if (model.relationsToBeUpdated != null)
                {
                    if (model.relationsToBeUpdated.Count > 0)
                    {
                        // The keys are copied to a list because the dictionary is edited inside
                        // the loop. Each key is a relation key mapped to its new U_Quantity.
                        var keys = model.relationsToBeUpdated.Keys.ToList();
                        for (int i = model.relationsToBeUpdated.Count - 1; i >= 0; i--)
                        {
                            // A fresh relation document is created per key, loaded with GetByKey,
                            // given the new quantity and saved.
                            CylaLia.ProcessForce.API.Documents.ManufacturingRelations.IManufacturingRelations model_rel = UdoFactoryClass.CreateDocument(this.Token, ObjectTypes.ManufacturingRelations);
                            model_rel.GetByKey(keys[i]);
                            model_rel.U_Quantity = model.relationsToBeUpdated[keys[i]];
                            model_rel.Update();
                            model.relationsToBeUpdated.Remove(keys[i]);
                        }
                    }
                }
                if (model.relationsToBeDeleted != null)
                {
                    if (model.relationsToBeDeleted.Count > 0)
                    {
                        for (int i = model.relationsToBeDeleted.Count - 1; i >= 0; i--)
                        {
                            CylaLia.ProcessForce.API.Documents.ManufacturingRelations.IManufacturingRelations model_rel = UdoFactoryClass.CreateDocument(this.Token, ObjectTypes.ManufacturingRelations);
                            model_rel.GetByKey(model.relationsToBeDeleted[i]);
                            // Unlocking happens while the relation row still exists. The
                            // RecordCount <= 1 checks in UnsetItemsAsLockedIfNeeded therefore
                            // count this row, so a lone remaining row still counts as unused.
                            UnsetItemsAsLockedIfNeeded(model_rel);
                            model_rel.Delete();
                            model.relationsToBeDeleted.RemoveAt(i);
                        }
                    }
                }
                // The held resources are cleared only after all three lists were applied, so the
                // same changes are not applied again.
                FormDataHolder.Clear("MOR" + "" + this.DocEntry + "");

            }
            catch (Exception e)
            {
                throw new UDOException(e.Message, "ManufacturingOrder");
            }
        }

        private void UnsetItemsAsLockedIfNeeded(IManufacturingRelations relation)
        {
            if (string.IsNullOrEmpty(QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_POR1", "U_ItemCode", new string[] { "U_BaseEntry", "U_BaseLineNo", "U_BaseRef" }, new object[] {
                        relation.U_ChildDocEntry.ToString(),relation.U_ChildLineNum.ToString(),relation.U_ChildType.ToString()})))
            {
                if (string.IsNullOrEmpty(QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_PRE1", "U_ItemCode", new string[] { "U_BaseEntry", "U_BaseLineNo", "U_BaseRef" }, new object[] {
                        relation.U_ChildDocEntry.ToString(),relation.U_ChildLineNum.ToString(),relation.U_ChildType.ToString()})))
                {
                    var omarQM = new QueryManager()
                    {
                        SimpleTableName = "@CT_PF_OMAR"
                    };
                    omarQM.SetSimpleResultFields("DocEntry");
                    omarQM.SetSimpleWhereFields(new string[] { "U_ChildDocEntry", "U_ChildLineNum", "U_ChildType" });
                    using (var recordset = omarQM.ExecuteSimpleParameters(this.Token, new object[] { relation.U_ChildDocEntry.ToString(), relation.U_ChildLineNum.ToString(), relation.U_ChildType.ToString() }))
                    {
                        // A count of 0 or 1 means no relation other than the one being deleted
                        // still refers to this child line. With two or more matches, the lock
                        // stays.
                        if (recordset.RecordCount <= 1)
                        {
                            // The child order is loaded before the switch, but it is only changed
                            // when its DocEntry differs from this order.
                            IManufacturingOrder child = UdoFactoryClass.CreateDocument(this.Token, ObjectTypes.ManufacturingOrder);
                            child.GetByKey(relation.U_ChildDocEntry.ToString());
                            switch (relation.U_ChildType)
                            {
                                case "SC"://Scraps
                                    if (child.DocEntry != this.DocEntry)
                                    {
                                        child.Scraps.SetCurrentLine(relation.U_ChildLineNum - 1);
                                        if (child.Scraps.U_Locked == YesNoType.Yes)
                                        {
                                            (child.Scraps as ManufacturingOrderScraps).U_Locked = YesNoType.No;
                                        }
                                        child.Update();
                                    }
                                    else
                                    {
                                        // When the child is this order, only the in-memory line is
                                        // changed. The flag is saved with this order's own save
                                        // rather than with a separate Update.
                                        this.Scraps.SetCurrentLine(relation.U_ChildLineNum - 1);
                                        if (this.Scraps.U_Locked == YesNoType.Yes)
                                        {
                                            (this.Scraps as ManufacturingOrderScraps).U_Locked = YesNoType.No;
                                        }
                                    }
                                    break;
                                case "CP": //CoProducts
                                    if (child.DocEntry != this.DocEntry)
                                    {
                                        child.Coproducts.SetCurrentLine(relation.U_ChildLineNum - 1);
                                        if (child.Coproducts.U_Locked == YesNoType.Yes)
                                        {
                                            (child.Coproducts as ManufacturingOrderCoproducts).U_Locked = YesNoType.No;
                                        }
                                        child.Update();
                                    }
                                    else
                                    {
                                        this.Coproducts.SetCurrentLine(relation.U_ChildLineNum - 1);
                                        if (this.Coproducts.U_Locked == YesNoType.Yes)
                                        {
                                            (this.Coproducts as ManufacturingOrderCoproducts).U_Locked = YesNoType.No;
                                        }
                                    }
                                    break;
                                // Human resource and item child types, and any other type, have no
                                // lock flag changed on the child side. The parent side below still
                                // runs.
                                case "HR": //HumanResources
                                case "IT": //Items
                                default:
                                    break;
                            }
                        }
                    }
                }
            }
            // The parent side is checked even when the child side did nothing. Parent lines are
            // item lines, hence the fixed "IT" base reference.
            if (string.IsNullOrEmpty(QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_POR1", "U_ItemCode", new string[] { "U_BaseEntry", "U_BaseLineNo", "U_BaseRef" }, new object[] { relation.U_ParentDocEntry.ToString(), relation.U_ParentLineNum.ToString(), "IT" })))
            {
                if (string.IsNullOrEmpty(QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_PRE1", "U_ItemCode", new string[] { "U_BaseEntry", "U_BaseLineNo", "U_BaseRef" }, new object[] { relation.U_ParentDocEntry.ToString(), relation.U_ParentLineNum.ToString(), "IT" })))
                {
                    var omarQM = new QueryManager()
                    {
                        SimpleTableName = "@CT_PF_OMAR"
                    };
                    omarQM.SetSimpleResultFields("DocEntry");
                    // Relations here are matched on parent DocEntry and line only, without a type.
                    // Every relation from any child type to this parent line counts toward the
                    // limit of one.
                    omarQM.SetSimpleWhereFields(new string[] { "U_ParentDocEntry", "U_ParentLineNum" });
                    using (var recordset = omarQM.ExecuteSimpleParameters(this.Token, new object[] { relation.U_ParentDocEntry.ToString(), relation.U_ParentLineNum.ToString() }))
                    {
                        if (recordset.RecordCount <= 1)
                        {
                            if (relation.U_ParentDocEntry != this.DocEntry)
                            {
                                IManufacturingOrder parent = UdoFactoryClass.CreateDocument(this.Token, ObjectTypes.ManufacturingOrder);
                                parent.GetByKey(relation.U_ParentDocEntry.ToString());
                                parent.Items.SetCurrentLine(relation.U_ParentLineNum - 1);
                                if (parent.Items.U_Locked == YesNoType.Yes)
                                {
                                    (parent.Items as ManufacturingOrderItems).U_Locked = YesNoType.No;
                                }
                                parent.Update();
                            }
                            else
                            {
                                this.Items.SetCurrentLine(relation.U_ParentLineNum - 1);
                                if (this.Items.U_Locked == YesNoType.Yes)
                                {
                                    (this.Items as ManufacturingOrderItems).U_Locked = YesNoType.No;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Sets U_Locked to Yes on the child scrap or coproduct line and on the parent item line.
        /// For another order, Update is called only when the flag actually changed from No. For
        /// this order the change stays in memory and is saved with this document. Other child types
        /// leave the child untouched.
        /// </summary>
        private void SetItemsAsLockedIfNeeded(ManufacturingAdvancedRelationsModel.RelationPackage relationPackage)
        {
            switch (relationPackage.relation.U_ChildType)
            {
                case "SC":
                    if (relationPackage.child.DocEntry != this.DocEntry)
                    {

                        relationPackage.child.Scraps.SetCurrentLine(relationPackage.relation.U_ChildLineNum - 1);
                        if (relationPackage.child.Scraps.U_Locked == YesNoType.No)
                        {
                            (relationPackage.child.Scraps as ManufacturingOrderScraps).U_Locked = YesNoType.Yes;
                            relationPackage.child.Update();
                        }

                    }
                    else
                    {
                        this.Scraps.SetCurrentLine(relationPackage.relation.U_ChildLineNum - 1);
                        if (this.Scraps.U_Locked == YesNoType.No)
                        {
                            (this.Scraps as ManufacturingOrderScraps).U_Locked = YesNoType.Yes;
                        }
                    }
                    break;
                case "CP": //CoProducts
                    if (relationPackage.child.DocEntry != this.DocEntry)
                    {
                        relationPackage.child.Coproducts.SetCurrentLine(relationPackage.relation.U_ChildLineNum - 1);
                        if (relationPackage.child.Coproducts.U_Locked == YesNoType.No)
                        {
                            (relationPackage.child.Coproducts as ManufacturingOrderCoproducts).U_Locked = YesNoType.Yes;
                            relationPackage.child.Update();
                        }
                    }
                    else
                    {
                        this.Coproducts.SetCurrentLine(relationPackage.relation.U_ChildLineNum - 1);
                        if (this.Coproducts.U_Locked == YesNoType.No)
                        {
                            (this.Coproducts as ManufacturingOrderCoproducts).U_Locked = YesNoType.Yes;
                        }
                    }
                    break;
                case "HR": //HumanResources
                case "IT": //Items
                default:
                    break;
            }
            // The parent side is handled for every child type, comparing the package's parent
            // DocEntry with this order.
            if (relationPackage.parent.DocEntry != this.DocEntry)
            {
                relationPackage.parent.Items.SetCurrentLine(relationPackage.relation.U_ParentLineNum - 1);
                if (relationPackage.parent.Items.U_Locked == YesNoType.No)
                {
                    (relationPackage.parent.Items as ManufacturingOrderItems).U_Locked = YesNoType.Yes;
                    relationPackage.parent.Update();
                }

            }
            else
            {
                this.Items.SetCurrentLine(relationPackage.relation.U_ParentLineNum - 1);
                if (this.Items.U_Locked == YesNoType.No)
                {
                    (this.Items as ManufacturingOrderItems).U_Locked = YesNoType.Yes;
                }
            }
        }
        #endregion

        /// <summary>
        /// Skipped entirely when InternalUpdate is set. Within each operation group, lineNumber
        /// counts resources from 1, including those skipped, so the number in an error matches the
        /// resource's position in its group.
        /// </summary>
        private void ValidateRunTimeHasFixedValueWhenHasCycleOn()
        {
            if (!InternalUpdate)
            {
                int lineNumber;
                foreach (IGrouping<string, IManufacturingOrderRoutingOperationResources> operationResources in GetGroups())
                {
                    lineNumber = 1;
                    foreach (IManufacturingOrderRoutingOperationResources operationResource in operationResources)
                    {
                        if (!string.IsNullOrEmpty(operationResource.U_OprCode))
                        {
                            if (operationResource.U_HasCycles == YesNoType.Yes)
                            {
                                ValidateRunTimeHasFixedValueWhenHasCycleOnHelper(operationResource, lineNumber, operationResources.Key);
                            }
                        }
                        lineNumber++;
                    }
                }
            }
        }

        /// <summary>
        /// Throws RunRateNotValidValueException unless the run rate is fixed hours, minutes or
        /// seconds. The translated message is formatted with the operation code first and the line
        /// number second.
        /// </summary>
        private void ValidateRunTimeHasFixedValueWhenHasCycleOnHelper(IManufacturingOrderRoutingOperationResources operationResource, int operationResourceLineNum, string operationCode)
        {
            if (!(operationResource.U_RunRate == RateType.FixedHours || operationResource.U_RunRate == RateType.FixedMinutes || operationResource.U_RunRate == RateType.FixedSeconds))
            {
                throw new RunRateNotValidValueException(string.Format(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_RUN_RATE_HAS_INVALID_VALUE_MATRIX_OPERATION"), operationCode, operationResourceLineNum.ToString()));
            }
        }

        /// <summary>
        /// Unlike the cycle check, this runs even when InternalUpdate is set. Every resource with
        /// an operation code is checked, and the first failure stops the save.
        /// </summary>
        private void ValidateTimesHasPositiveNumber()
        {
            int lineNumber;
            foreach (IGrouping<string, IManufacturingOrderRoutingOperationResources> operationResources in GetGroups())
            {
                lineNumber = 1;
                foreach (IManufacturingOrderRoutingOperationResources operationResource in operationResources)
                {
                    if (!string.IsNullOrEmpty(operationResource.U_OprCode))
                    {
                        ValidateTimesHasPositiveNumberHelper(operationResource);
                    }
                    lineNumber++;
                }
            }
        }

        /// <summary>
        /// Math.Sign returns -1 only for values below zero, so zero passes. Checks run in the order
        /// queue, run, setup, stock. For example, queue 0 and run -1.5 throws the run-time message,
        /// and the later times are never checked.
        /// </summary>
        private void ValidateTimesHasPositiveNumberHelper(IManufacturingOrderRoutingOperationResources operationResource)
        {
            if (Math.Sign(operationResource.U_QueueTime) == -1)
            {
                throw new ResourceTimesNotValidException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_RESOURCE_QUEUE_TIME_HAS_POSITIVE_VALUE"));
            }
            if (Math.Sign(operationResource.U_RunTime) == -1)
            {
                throw new ResourceTimesNotValidException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_RESOURCE_RUN_TIME_HAS_POSITIVE_VALUE"));
            }
            if (Math.Sign(operationResource.U_SetupTime) == -1)
            {
                throw new ResourceTimesNotValidException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_RESOURCE_SETUP_TIME_HAS_POSITIVE_VALUE"));
            }
            if (Math.Sign(operationResource.U_StockTime) == -1)
            {
                throw new ResourceTimesNotValidException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_RESOURCE_STOCK_TIME_HAS_POSITIVE_VALUE"));
            }
        }

        /// <summary>
        /// Performs an inner join on U_OprCode. A resource whose code matches no routing operation
        /// is left out, and one matching two operations appears twice in that group. Groups and
        /// their members keep the source order of the collections. The query is lazy and is
        /// evaluated again on each enumeration.
        /// </summary>
        private IEnumerable<IGrouping<string,IManufacturingOrderRoutingOperationResources>> GetGroups()
        {
            return RoutingOperationResources.Join(RoutingOperations,
                      _operationResource => _operationResource.U_OprCode,
                      _operation => _operation.U_OprCode,
                      (_operationResource, _operation) => new
                      {
                          _operationResource = _operationResource,
                          _operation = _operation
                      })
                      .GroupBy(a => a._operation.U_OprCode, a => a._operationResource);
        }
    }
}
