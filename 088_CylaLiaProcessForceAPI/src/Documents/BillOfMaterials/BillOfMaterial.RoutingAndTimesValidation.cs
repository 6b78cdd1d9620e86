/*
 * Validation routines for a bill of material run over its header fields and child collections
 * (items, co-products, scraps, routings, routing operations and operation resources), plus two
 * item-master lookups for the header item. Most checks throw an exception with a translated
 * message at the first rule broken. ValidateMachineToolReference instead changes data: it clears
 * the default flag on tools. The cycle, run-rate and time checks all walk the per-operation
 * resource groups built by GetOperationGroups. The database checks run their queries through
 * Token.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CylaLia.Core;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Exceptions;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Documents._Bill_Of_Materials_.BillOfMaterials.Exceptions;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    internal partial class BillOfMaterial : ExtendedUDO, IBillOfMaterial
    {
        /// <summary>
        /// Gathers every non-empty distribution rule code from the five header fields, then from
        /// each filled row of Items, CoProducts and Scraps, and hands the list to
        /// ItemUtils.ValidateDistributionRules in one call. Duplicates are not removed: header
        /// U_OcrCode "A" plus one item with U_OcrCode "A" and U_OcrCode3 "B" gives ["A", "A", "B"].
        /// With no codes anywhere, an empty list is still passed.
        /// </summary>
        private void ValidateDistributionRules()
        {
            List<string> distributionRules = new List<string>();

            if (!string.IsNullOrEmpty(U_OcrCode))
            {
                distributionRules.Add(U_OcrCode);
            }
            if (!string.IsNullOrEmpty(U_OcrCode2))
            {
                distributionRules.Add(U_OcrCode2);
            }
            if (!string.IsNullOrEmpty(U_OcrCode3))
            {
                distributionRules.Add(U_OcrCode3);
            }
            if (!string.IsNullOrEmpty(U_OcrCode4))
            {
                distributionRules.Add(U_OcrCode4);
            }
            if (!string.IsNullOrEmpty(U_OcrCode5))
            {
                distributionRules.Add(U_OcrCode5);
            }

            // Only rows that report themselves filled through ChildBeans.IsRowFilled contribute
            // codes, so blank lines in the matrix are ignored; co-products and scraps below use
            // the same filter.
            foreach (IBillOfMaterialItems billOfMaterialItems in Items.Where(p => (p as ChildBeans).IsRowFilled()))
            {
                if (!string.IsNullOrEmpty(billOfMaterialItems.U_OcrCode))
                {
                    distributionRules.Add(billOfMaterialItems.U_OcrCode);
                }
                if (!string.IsNullOrEmpty(billOfMaterialItems.U_OcrCode2))
                {
                    distributionRules.Add(billOfMaterialItems.U_OcrCode2);
                }
                if (!string.IsNullOrEmpty(billOfMaterialItems.U_OcrCode3))
                {
                    distributionRules.Add(billOfMaterialItems.U_OcrCode3);
                }
                if (!string.IsNullOrEmpty(billOfMaterialItems.U_OcrCode4))
                {
                    distributionRules.Add(billOfMaterialItems.U_OcrCode4);
                }
                if (!string.IsNullOrEmpty(billOfMaterialItems.U_OcrCode5))
                {
                    distributionRules.Add(billOfMaterialItems.U_OcrCode5);
                }
            }

            foreach (IBillOfMaterialCoProducts billOfMaterialCoProducts in CoProducts.Where(p => (p as ChildBeans).IsRowFilled()))
            {
                if (!string.IsNullOrEmpty(billOfMaterialCoProducts.U_OcrCode))
                {
                    distributionRules.Add(billOfMaterialCoProducts.U_OcrCode);
                }
                if (!string.IsNullOrEmpty(billOfMaterialCoProducts.U_OcrCode2))
                {
                    distributionRules.Add(billOfMaterialCoProducts.U_OcrCode2);
                }
                if (!string.IsNullOrEmpty(billOfMaterialCoProducts.U_OcrCode3))
                {
                    distributionRules.Add(billOfMaterialCoProducts.U_OcrCode3);
                }
                if (!string.IsNullOrEmpty(billOfMaterialCoProducts.U_OcrCode4))
                {
                    distributionRules.Add(billOfMaterialCoProducts.U_OcrCode4);
                }
                if (!string.IsNullOrEmpty(billOfMaterialCoProducts.U_OcrCode5))
                {
                    distributionRules.Add(billOfMaterialCoProducts.U_OcrCode5);
                }
            }

            foreach (IBillOfMaterialScraps billOfMaterialScraps in Scraps.Where(p => (p as ChildBeans).IsRowFilled()))
            {
                if (!string.IsNullOrEmpty(billOfMaterialScraps.U_OcrCode))
                {
                    distributionRules.Add(billOfMaterialScraps.U_OcrCode);
                }
                if (!string.IsNullOrEmpty(billOfMaterialScraps.U_OcrCode2))
                {
                    distributionRules.Add(billOfMaterialScraps.U_OcrCode2);
                }
                if (!string.IsNullOrEmpty(billOfMaterialScraps.U_OcrCode3))
                {
                    distributionRules.Add(billOfMaterialScraps.U_OcrCode3);
                }
                if (!string.IsNullOrEmpty(billOfMaterialScraps.U_OcrCode4))
                {
                    distributionRules.Add(billOfMaterialScraps.U_OcrCode4);
                }
                if (!string.IsNullOrEmpty(billOfMaterialScraps.U_OcrCode5))
                {
                    distributionRules.Add(billOfMaterialScraps.U_OcrCode5);
                }
            }

            // The result is checked as a whole, so one invalid code fails the whole bill of
            // material.
            Result result = ItemUtils.ValidateDistributionRules(Token, distributionRules);

            if (!result.Success)
            {
                // Only the first error message is reported; when Errors is empty the
                // null-conditional passes a null message instead of throwing on FirstOrDefault.
                throw new UDOException(result.Errors.FirstOrDefault()?.Message, this.UdoTableName);
            }
        }

        /// <summary>
        /// Demotes a default Tool resource whose U_MachineCode does not appear as the resource code
        /// of any default resource in the same routing and operation. Example: routing R1,
        /// operation O1 has default tool T with machine M; if no default resource with code M
        /// exists on R1/O1, T is set to "N". Nothing is thrown, so saving can continue with the
        /// corrected flag.
        /// </summary>
        private void ValidateMachineToolReference()
        {

            foreach (IBillOfMaterialRoutingOperationResources billOfMaterialRoutingOperationResources in RoutingOperationResources.Where(p => p.U_IsDefault.Equals("Y")
            && p.U_RscType == ResourceType.Tool
            && !string.IsNullOrEmpty(p.U_MachineCode)
            && !RoutingOperationResources.Any(k => k.U_IsDefault.Equals("Y")
            && k.U_RtgCode == p.U_RtgCode
            && k.U_OprCode == p.U_OprCode
            && p.U_MachineCode == k.U_RscCode)))
            {
                // The change is made on the row itself, so it persists in the document being
                // validated.
                billOfMaterialRoutingOperationResources.U_IsDefault = "N";
                // The status bar warning is shown only when running with the UI connection type;
                // other connection types get the change silently.
                if (ConnectionHolder.ConType == ConnectionType.UIDI)
                {
                    ConnectionHolder.Application.StatusBar.SetText(Translation.GetTranslatedMessage("CT_PF_ToolIsSwitchedToNotDefaultInOperation",
                        billOfMaterialRoutingOperationResources.U_RscCode,
                        billOfMaterialRoutingOperationResources.U_OprCode,
                        billOfMaterialRoutingOperationResources.U_RtgCode), SAPbouiCOM.BoMessageTime.bmt_Medium, SAPbouiCOM.BoStatusBarMessageType.smt_Warning);
                }
            }
        }

        /// <summary>
        /// Rejects the bill of material when any filled item row with issue type "M" refers to an
        /// item whose InvntItem flag is "N".
        /// </summary>
        private void ValidateNonStockItems()
        {
            string[] itemCodes = Items.Where(p => p.U_IssueType == "M" && (p as ChildBeans).IsRowFilled()).Select(p => p.U_ItemCode).ToArray();

            // Returning early avoids building a query with an empty IN list.
            if (!itemCodes.Any())
            {
                return;
            }

            QueryManager queryManager = new QueryManager();
            queryManager.SetSimpleResultFields("ItemCode");
            queryManager.SetSimpleWhereFields("ItemCode", "InvntItem");
            queryManager.SimpleTableName = "OITM";
            // The two arguments pair in order with the where fields ItemCode and InvntItem, so any
            // returned row is a listed item that is not kept in stock.
            using (var nonStockRecrodSet = queryManager.ExecuteSimpleParameters(Token, QueryManager.GenerateSqlInStatment(itemCodes), "N"))
            {
                if (nonStockRecrodSet.RecordCount > 0)
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_NonStockItemsBackflushMsg"), this.UDOCode);
                }
            }
        }

        /// <summary>
        /// For each routing input/output row, finds item rows with the same item code and reads
        /// that item's Phantom flag from OITM, one query per match. If the flag is not "Y", the
        /// break stops scanning items for this input/output row. Later item rows with the same code
        /// are therefore not queried. A phantom match throws at once. Item rows are not filtered by
        /// IsRowFilled here.
        /// </summary>
        private void EnsurePhantomsNotInOperations()
        {
            foreach (IBillOfMaterialRoutingOperationInputOutput inputOutput in this.RoutingsOperationInputOutput)
            {
                foreach (IBillOfMaterialItems billOfMaterialsItems in this.Items)
                {
                    if (inputOutput.U_ItemCode.Equals(billOfMaterialsItems.U_ItemCode))
                    {
                        if (!QueryManager.ExecuteSimpleQuery<string>(Token, "OITM", "Phantom", "ItemCode", billOfMaterialsItems.U_ItemCode).Equals("Y"))
                        {
                            break;
                        }
                        throw new BillOfMaterialValidationException(Translation.GetTranslatedMessage("CT_PF_PhantomsInOperations"));
                    }
                }
            }
        }

        /// <summary>
        /// Each filled row of Items, then CoProducts, then Scraps must carry a revision.
        /// Collections are checked in that order and the first one with a missing revision decides
        /// which message is thrown.
        /// </summary>
        private void ValidateIttCpScRevisions()
        {
            if (Items.Count(p => (p as BillOfMaterialItems).IsRowFilled() && String.IsNullOrEmpty(p.U_Revision)) > 0)
            {
                throw new RevisonMissingForChildException(Translation.GetTranslatedMessage("CT_PF_BOM_RevisionMissingOnItems"));
            }
            if (CoProducts.Count(p => (p as BillOfMaterialCoProducts).IsRowFilled() && String.IsNullOrEmpty(p.U_Revision)) > 0)
            {
                throw new RevisonMissingForChildException(Translation.GetTranslatedMessage("CT_PF_BOM_RevisionMissingOnScraps"));
            }
            if (Scraps.Count(p => (p as BillOfMaterialScraps).IsRowFilled() && String.IsNullOrEmpty(p.U_Revision)) > 0)
            {
                throw new RevisonMissingForChildException(Translation.GetTranslatedMessage("CT_PF_BOM_RevisionMissingOnScraps"));
            }
        }

        /// <summary>
        /// Every filled routing must own at least one filled operation with the same U_RtgCode.
        /// When any filled routing exists, exactly one must be marked default: two "Y" rows give a
        /// count of 2 and none gives 0, and both throw. A bill of material with no filled routings
        /// passes both checks.
        /// </summary>
        private void ValidateRoutingDefault()
        {
            foreach (IBillOfMaterialRouting routing in Routings.Where(p => (p as BillOfMaterialRouting).IsRowFilled()))
            {
                if (RoutingOperations.Count(p => (p as BillOfMaterialRoutingOperations).IsRowFilled() && p.U_RtgCode == routing.U_RtgCode) == 0)
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ORTG_OperationExists"), "Routing");
                }
            }

            if (Routings.Count(p => (p as BillOfMaterialRouting).IsRowFilled()) > 0)
            {
                if (Routings.Count(p => (p as BillOfMaterialRouting).IsRowFilled() && p.U_IsDefault == "Y") != 1)
                {
                    throw new BillOfMaterialValidationException(Translation.GetTranslatedMessage("CT_PF_BOM_RoutingDefault"));
                }
            }
        }

        /// <summary>
        /// Same exactly-one rule as the routing default, applied to the roll-up default flag; no
        /// filled routings means nothing to check.
        /// </summary>
        private void ValidateRoutingRollUpDefault()
        {
            if (Routings.Count(p => (p as BillOfMaterialRouting).IsRowFilled()) > 0)
            {
                if (Routings.Count(p => (p as BillOfMaterialRouting).IsRowFilled() && p.U_IsRollUpDefault == "Y") != 1)
                {
                    throw new BillOfMaterialValidationException(Translation.GetTranslatedMessage("CT_PF_BOM_RoutingRollUpDefault"));
                }
            }
        }

        /// <summary>
        /// lineNum counts every resource in the group, including those with an empty operation
        /// code, so the number in the message is the 1-based position within the operation's group.
        /// The run-rate rule applies only to resources with cycles enabled.
        /// </summary>
        private void ValidateRunTimeHasFixedValueWhenHasCycleOn()
        {
            foreach (IGrouping<string, IBillOfMaterialRoutingOperationResources> billOfMaterialRoutingOperationResources in GetOperationGroups())
            {
                int lineNum = 1;

                foreach (var operationResource in billOfMaterialRoutingOperationResources)
                {
                    if (!string.IsNullOrEmpty(operationResource.U_OprCode))
                    {
                        if (operationResource.U_HasCycles == YesNoType.Yes)
                        {
                            ValidateRunTimeHasFixedValueWhenHasCycleOnHelper(operationResource, lineNum, billOfMaterialRoutingOperationResources.Key);
                        }
                    }

                    lineNum++;
                }
            }
        }

        /// <summary>
        /// With cycles on, the run rate must be one of the three fixed rates (hours, minutes or
        /// seconds); any other rate throws with the operation code and line position filled into
        /// the message.
        /// </summary>
        private void ValidateRunTimeHasFixedValueWhenHasCycleOnHelper(IBillOfMaterialRoutingOperationResources operationResource, int operationResourceLineNum, string operationCode)
        {
            if (operationResource.U_RunRate != RateType.FixedHours
                && operationResource.U_RunRate != RateType.FixedMinutes
                && operationResource.U_RunRate != RateType.FixedSeconds)
            {
                throw new RunRateNotValidValueException(String.Format(
                    Translation.GetTranslatedMessage("CT_PF_RUN_RATE_HAS_INVALID_VALUE_MATRIX_OPERATION")
                    , operationCode, operationResourceLineNum.ToString()));
            }
        }

        /// <summary>
        /// Applies the non-negative time rule to every resource that has an operation code, in
        /// every operation group.
        /// </summary>
        private void ValidateTimesHasPositiveNumber()
        {
            foreach (IGrouping<string, IBillOfMaterialRoutingOperationResources> billOfMaterialRoutingOperationResources in GetOperationGroups())
            {
                int index = 1;
                foreach (var operationResource in billOfMaterialRoutingOperationResources)
                {
                    if (!string.IsNullOrEmpty(operationResource.U_OprCode))
                    {
                        ValidateTimesHasPositiveNumberHelper(operationResource);
                    }

                    index++;
                }
            }
        }

        /// <summary>
        /// Math.Sign returning -1 rejects only negative values, so zero is accepted. Fields are
        /// checked as queue, run, setup, then stock time, and the first negative one decides the
        /// message.
        /// </summary>
        private void ValidateTimesHasPositiveNumberHelper(IBillOfMaterialRoutingOperationResources operationResource)
        {
            if (Math.Sign(operationResource.U_QueueTime) == -1)
            {
                throw new ResourceTimesNotValidException(Translation.GetTranslatedMessage("CT_PF_RESOURCE_QUEUE_TIME_HAS_POSITIVE_VALUE"));
            }

            if (Math.Sign(operationResource.U_RunTime) == -1)
            {
                throw new ResourceTimesNotValidException(Translation.GetTranslatedMessage("CT_PF_RESOURCE_RUN_TIME_HAS_POSITIVE_VALUE"));
            }

            if (Math.Sign(operationResource.U_SetupTime) == -1)
            {
                throw new ResourceTimesNotValidException(Translation.GetTranslatedMessage("CT_PF_RESOURCE_SETUP_TIME_HAS_POSITIVE_VALUE"));
            }

            if (Math.Sign(operationResource.U_StockTime) == -1)
            {
                throw new ResourceTimesNotValidException(Translation.GetTranslatedMessage("CT_PF_RESOURCE_STOCK_TIME_HAS_POSITIVE_VALUE"));
            }
        }

        /// <summary>
        /// With cycles on, the cycle capacity must be strictly positive; both zero and negative
        /// values fail.
        /// </summary>
        private void ValidateCyclesHasPositiveNumber()
        {
            foreach (IGrouping<string, IBillOfMaterialRoutingOperationResources> billOfMaterialRoutingOperationResources in GetOperationGroups())
            {
                int lineNum = 1;

                foreach (var operationResource in billOfMaterialRoutingOperationResources)
                {
                    if (string.IsNullOrEmpty(operationResource.U_OprCode))
                    {
                        lineNum++;
                        continue;
                    }

                    if (operationResource.U_HasCycles == YesNoType.Yes)
                    {
                        int sign = Math.Sign(operationResource.U_CycleCap);
                        if (sign == -1 || sign == 0)
                        {
                            throw new OperationResourceInvalidCycleValueException(String.Format(
                                Translation.GetTranslatedMessage("CT_PF_CYCLE_HAS_NEGATIVE_NUMBER_OR_IS_ZERO")
                                , billOfMaterialRoutingOperationResources.Key, lineNum));
                        }
                    }

                    lineNum++;
                }
            }
        }

        /// <summary>
        /// Inner-joins resources to operations on U_OprCode and groups the resources by the
        /// operation code. Resources with no matching operation are dropped. Each match yields its
        /// own pair, so an operation code present in two routings, each with one resource, puts
        /// four entries into one group. Groups appear in order of first key, and entries keep join
        /// order.
        /// </summary>
        private IEnumerable<IGrouping<string, IBillOfMaterialRoutingOperationResources>> GetOperationGroups()
        {
            return this.RoutingOperationResources.Join(this.RoutingOperations,
                _operationResource => _operationResource.U_OprCode,
                _operation => _operation.U_OprCode,
                (_operationResource, _operation) => new ResourceOperationPair<IBillOfMaterialRoutingOperationResources, IBillOfMaterialRoutingOperations>(_operationResource, _operation)).GroupBy(a => a._operation.U_OprCode, a => a._operationResource);
        }

        /// <summary>
        /// Reads the Phantom flag of the header item from OITM and returns true only when it is
        /// "Y".
        /// </summary>
        private bool IsBillOfMaterialsPhantom()
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "OITM";
            qm.SetSimpleResultFields("Phantom");
            qm.SetSimpleWhereFields("ItemCode");
            using (CTRecordset rs = qm.ExecuteSimpleParameters(Token, U_ItemCode))
            {
                return rs.Fields.Item("Phantom").Value == "Y";
            }
        }

        /// <summary>
        /// Returns true when the header item is either a phantom or an inventory item, reading both
        /// flags in one query.
        /// </summary>
        private bool IsBillOfMaterialsPhantomOrStockItem()
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "OITM";
            qm.SetSimpleResultFields("Phantom", "InvntItem");
            qm.SetSimpleWhereFields("ItemCode");
            using (CTRecordset rs = qm.ExecuteSimpleParameters(Token, U_ItemCode))
            {
                return rs.Fields.Item("Phantom").Value == "Y" || rs.Fields.Item("InvntItem").Value == "Y";
            }
        }
    }
}
