/*
 * Validates a routing before it is saved and tidies its grid rows. BeforeUpdate is the entry
 * point: it checks the routing code, runs the per-row checks on operations and their resources,
 * then removes unused rows and lets the base class finish the update. Each check reads the
 * OperationResources and Operations collections and throws on the first bad row, so the first
 * failure stops the update. The GenerateEmptyRows helpers work the other way, making sure each
 * operation or resource has one trailing blank row to type into.
 */
#region using
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Connection;
using CylaLia.Core.Translations;
using SAPbobsCOM;
using SAPbouiCOM;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents._Bill_Of_Materials_.BillOfMaterials.Exceptions;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents._Bill_Of_Materials_.BillOfMaterials;
using CylaLia.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.Scheduling.Task;
#endregion
namespace CylaLia.ProcessForce.API.Documents.Routing
{


    internal partial class Routing : UDOBean, IRouting, IManufacturingOrderTask
    {
        private void ValidateInactiveResources()
        {
            // Only rows marked as default that have a resource code are checked here; blank grid
            // rows are skipped.
            List<string> defaultResourcesOnOperation = OperationResources.Where(r => r.U_IsDefault == "Y" && !string.IsNullOrEmpty(r.U_RscCode)).Select(p => p.U_RscCode).ToList();
            if (defaultResourcesOnOperation.Count > 0)
            {
                var query = new QueryManager
                {
                    SimpleTableName = "@CT_PF_ORSC",
                };
                // The two values passed at execution fill these where fields in order: the
                // resource code list as an IN clause, and "U" for U_Activity.
                query.SetSimpleWhereFields(new[] { "U_RscCode", "U_Activity" });
                query.SetSimpleResultFields(new[] { "U_RscCode" });
                // Any matching default resource stops the update, and the message names the first
                // code returned.
                using (var rs = (CTRecordset)query.ExecuteSimpleParameters(Token, QueryManager.GenerateSqlInStatment(defaultResourcesOnOperation), "U"))
                    if (rs.RecordCount > 0)
                        throw new Exception(string.Format(Translation.GetTranslatedMessage("CT_PF_DefaultResourceIsUnActive", rs.Fields.Item(0).Value)));
            }

            // Non-default resources get the same lookup, but a match only shows a status bar
            // warning and the update goes on.
            List<string> notDefaultResourcesOnOperation = OperationResources.Where(r => r.U_IsDefault == "N" && !string.IsNullOrEmpty(r.U_RscCode)).Select(p => p.U_RscCode).ToList();
            if (notDefaultResourcesOnOperation.Count > 0)
            {
                var query = new QueryManager
                {
                    SimpleTableName = "@CT_PF_ORSC",
                };
                query.SetSimpleWhereFields(new[] { "U_RscCode", "U_Activity" });
                query.SetSimpleResultFields(new[] { "U_RscCode" });
                using (var rs = (CTRecordset)query.ExecuteSimpleParameters(Token, QueryManager.GenerateSqlInStatment(notDefaultResourcesOnOperation), "U"))
                    if (rs.RecordCount > 0)
                        ConnectionHolder.Application.StatusBar.SetText(Translation.GetTranslatedMessage("CT_PF_AlternativeResourceIsUnActive", rs.Fields.Item(0).Value), BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Warning);
            }
        }

        private void ValidateRunTimeHasFixedValueWhenHasCycleOn()
        {
            int index = 1;
            foreach (IRoutingOperationResources operationResource in OperationResources)
            {
                if (!string.IsNullOrEmpty(operationResource.U_RscCode))
                {
                    if (operationResource.U_HasCycles == YesNoType.Yes)
                    {
                        ValidateRunTimeHasFixedValueWhenHasCycleOnHelper(operationResource, index);
                    }
                }
                ++index;
            }
        }

        private void ValidateRunTimeHasFixedValueWhenHasCycleOnHelper(IRoutingOperationResources operationResource, int lineNumber)
        {
            RateType runTimeRateType = operationResource.U_RunRate;
            // When cycles are on, only fixed-hour, fixed-minute or fixed-second run rates are
            // accepted.
            if (!((runTimeRateType == RateType.FixedHours) || (runTimeRateType == RateType.FixedMinutes) || (runTimeRateType == RateType.FixedSeconds)))
            {
                throw new RunRateNotValidValueException(string.Format(Translation.GetTranslatedMessage("CT_PF_RUN_RATE_HAS_INVALID_VALUE_MATRIX"), lineNumber.ToString()));
            }
        }
        private void ValidateTimesHasPositiveNumber()
        {
            var index = 1;
            foreach (IRoutingOperationResources operationResource in OperationResources)
            {
                if (!string.IsNullOrEmpty(operationResource.U_RscCode))
                {
                    ValidateTimesHasPositiveNumberHelper(operationResource, index);
                }
            }
        }
        /// <summary>
        /// Math.Sign returns -1 only for negative values, so zero passes. The times are checked in
        /// the order queue, run, setup, stock, and the first negative one throws.
        /// </summary>
        private void ValidateTimesHasPositiveNumberHelper(IRoutingOperationResources operationResource, int lineNumber)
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

        protected override bool BeforeUpdate()
        {
            try
            {
                // The code is checked in a fixed order: it must be present, it must not contain
                // forbidden characters, and it may only change if CanDelete allows it.
                if (string.IsNullOrEmpty(U_RtgCode))
                    throw new UDOException("Please fill the U_RtgCode field.", "Routing");
                if (CheckCodeAgainstSpecificCharacters(U_RtgCode))
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_RoutingCodeContainsForbiddenChars"), UDOCode);
                // The stored code is read back by the record's Code key. That lets a rename be
                // caught by comparing it with the value being saved.
                string oldCode = ItemUtils.GetOldValueFromDataBase(Token, Code, "@CT_PF_ORTG", "U_RtgCode");
                if (!U_RtgCode.Equals(oldCode) && !CanDelete(oldCode))
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ORTG_CodeChanged"), UDOCode);

                ValidateResourcesForOperation();
                ValidateCyclesHasPositiveNumber();
                ValidateOperationOverlaY();
                ValidateTimesHasPositiveNumber();
                ValidateRunTimeHasFixedValueWhenHasCycleOn();
                // Unlike the checks before it, this one returns false rather than throwing, so the
                // exception is raised here.
                if (!ValidateOperationUniqueSequence())
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_AddOperationWithTheSAmeSequence"), UDOCode);
                // Cleanup runs only after all the value checks above have passed.
                RemoveNotUsedPropertiesandResources();
                ValidateAdvancedRelationsRules();
                ValidateInactiveResources();
                UpdateToolsProperties();

                // Blank operation rows are dropped last, just before the base update, after all
                // checks have passed.
                RemoveUnecessaryOperationAndResources();

                return base.BeforeUpdate();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        private void RemoveUnecessaryOperationAndResources()
        {
            var rowsToDelete = new List<int>();

            // SetCurrentLine moves the shared cursor so that IsRowFilled reads row i.
            for (int i = 0; i < Operations.Count; i++)
            {
                Operations.SetCurrentLine(i);
                if (!(Operations as RoutingOperations).IsRowFilled())
                    rowsToDelete.Add(i);
            }
            // Rows are deleted from the highest position down so the positions still waiting stay
            // valid. With blank rows 1 and 3, row 3 goes first; deleting row 1 first would shift
            // the old row 3 to position 2.
            rowsToDelete.Reverse();
            foreach (var row in rowsToDelete)
                Operations.DelRowAtPos(row);
        }

        private void ValidateCyclesHasPositiveNumber()
        {
            // Each resource is paired with its operation through U_RtgOprCode, then grouped by the
            // operation's U_OprCode, so row numbers restart at 1 for each operation.
            foreach (var operationGroup in OperationResources.Join(Operations, _operationResource => _operationResource.U_RtgOprCode, _operation => _operation.U_RtgOprCode, (_operationResource, _operation) => new { _operationResource, _operation }).GroupBy(a => a._operation.U_OprCode, a => a._operationResource))
            {
                int i = 1;
                foreach (var r in operationGroup)
                {
                    // Blank resource rows still advance the counter so the reported position
                    // matches the grid.
                    if (string.IsNullOrEmpty(r.U_RscCode))
                    {
                        ++i;
                        continue;
                    }
                    if (r.U_HasCycles == YesNoType.Yes)
                    {
                        int signOfCycleCap = Math.Sign(r.U_CycleCap);
                        // When cycles are on, the cycle capacity must be above zero. For an
                        // operation with a blank row followed by a resource with CycleCap 0, the
                        // message gives the operation code and position 2.
                        if (signOfCycleCap == -1 || signOfCycleCap == 0)
                            throw new OperationResourceInvalidCycleValueException(string.Format(Translation.GetTranslatedMessage("CT_PF_CYCLE_HAS_NEGATIVE_NUMBER_OR_IS_ZERO"), operationGroup.Key, i));
                    }
                    ++i;
                }
            }
        }

        private void GenerateEmptyRowsForOperProp()
        {
            // Picks operations that have no property row with an empty U_PrpCode, which means they
            // have no blank row left for input.
            foreach (var routingOperation in Operations.Where(p => OperationProperties.Count(op => op.U_RtgOprCode == p.U_RtgOprCode && string.IsNullOrEmpty(op.U_PrpCode)) == 0))
            {
                // The last row is reused when its U_RtgOprCode is still 0, meaning it is
                // unassigned. Otherwise a new row is added, and the operation code is then written
                // to whichever row is current.
                OperationProperties.SetCurrentLine(OperationProperties.Count - 1);
                if (OperationProperties.U_RtgOprCode != 0)
                    OperationProperties.Add();
                OperationProperties.U_RtgOprCode = routingOperation.U_RtgOprCode;
            }
        
        }

        private void GenerateEmptyRowsForOperRes()
        {          
            // Same rule for resources: an operation gets a new blank resource row only when none
            // of its rows has an empty U_RscCode.
            foreach (var routingOperation in Operations.Where(p => OperationResources.Where(op => op.U_RtgOprCode==p.U_RtgOprCode).Count(op => string.IsNullOrEmpty(op.U_RscCode)) == 0))
            {
                OperationResources.SetCurrentLine(OperationResources.Count - 1);
                if (OperationResources.U_RtgOprCode != 0)
                    OperationResources.Add();
                OperationResources.U_RtgOprCode = routingOperation.U_RtgOprCode;
            }
        }

        private void GenerateEmptyRowsForOperResProp()
        {
            foreach (var routingOperationResource in OperationResources.Where(p => OperationResourceProperties.Count(op => op.U_RtgOprCode == p.U_RtgOprCode && op.U_RtgOprRscCode == p.U_RtgOprRscCode && string.IsNullOrEmpty(op.U_PrpCode)) == 0))
            {
                OperationResourceProperties.SetCurrentLine(OperationResourceProperties.Count - 1);
                // The last row is reused if either link code is still 0. A new row is added only
                // when both are set.
                if (OperationResourceProperties.U_RtgOprCode != 0 && OperationResourceProperties.U_RtgOprRscCode != 0)
                    OperationResourceProperties.Add();
                OperationResourceProperties.U_RtgOprCode = routingOperationResource.U_RtgOprCode;
                OperationResourceProperties.U_RtgOprRscCode = routingOperationResource.U_RtgOprRscCode;
            }
        }
    }
}
