/*
 * Checks an operation record and its resource rows before the record is added or updated.
 * BeforeAdd and BeforeUpdate each run a fixed chain of checks on the operation code and the
 * OperationResources collection. The first failure throws, so UpdateToolsProperties and the base
 * save run only when every check passes. Several checks move the collection's current line or
 * count rows from 1, blank rows included, so that error messages name matrix lines. A separate
 * form helper switches matrix cells between editable and locked depending on whether a row is a
 * tool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents._Bill_Of_Materials_.BillOfMaterials.Exceptions;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Costing.New;

namespace CylaLia.ProcessForce.API.Documents.Operation
{
    partial class Operation : UDOBean, IOperation
    {
        #region Events

        /// <summary>
        /// Runs the update checks in this order: the code is present, the code has no forbidden
        /// characters, there is at least one resource, the default-resource rules hold, and the
        /// code change is allowed. Then come the cycle, time, run-rate, rate-range and
        /// inactive-resource checks. Tool properties are updated only after all of them pass.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            if (string.IsNullOrEmpty(U_OprCode))
            {
                throw new UDOException("Please fill the U_OprCode field.", UDOCode);
            }

            if (CheckCodeAgainstSpecificCharacters(U_OprCode))
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_OprerationCodeContainsForbiddenChars"),
                    UDOCode);
            if (!DoesOperationHasAtLeastOneResource())
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_OOPR_ResourceCount"), "Operation");
            }
            ValidateDefaultResourcesLogic();
            // Reads the operation code currently stored for this record's Code, so an edited code
            // can be told apart from an unchanged one.
            string oldValue = ItemUtils.GetOldValueFromDataBase(Token, Code, "@CT_PF_OOPR", "U_OprCode");
            // An unchanged code passes at once. A changed code passes only when CanDelete accepts
            // the old stored value.
            if (!U_OprCode.Equals(oldValue) && !CanDelete(oldValue))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_OPR_CodeChanged"), UDOCode);
            }
            ValidateCyclesHasPositiveNumber();
            ValidateTimesHasPositiveNumber();
            ValidateRunTimeHasFixedValueWhenHasCycleOn();
            ValidateTimeRates();
            ValidateInactiveResources();
            UpdateToolsProperties(); 
            return base.BeforeUpdate();
        }

        /// <summary>
        /// Each of the queue, setup and stock rate values must be 3 or less after a cast to int.
        /// This check covers every row, including rows with no resource code. It throws a plain
        /// Exception rather than a UDOException.
        /// </summary>
        void ValidateTimeRates()
        {
            for (int row = 0; row < OperationResources.Count; row++)
            {
                // CurrentChild reflects the line set here, so the collection is left positioned on
                // its last row when the loop ends.
                OperationResources.SetCurrentLine(row);
                var oR = OperationResources.CurrentChild as IOperationResources;
                if ((int)oR.U_QueueRate > 3)
                {
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_ResourceQueueRateInvalid"));
                }
                if ((int)oR.U_SetupRate > 3)
                {
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_ResourceSetupRateInvalid"));
                }
                if ((int)oR.U_StockRate > 3)
                {
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_ResourceStockRateInvalid"));
                }
            }
        }

        /// <summary>
        /// Two rules: at least one non-tool row with a resource code must be marked default, and no
        /// default tool row may have an empty machine code. For example, if the only default row is
        /// a tool, the first check counts 0 and throws.
        /// </summary>
        private void ValidateDefaultResourcesLogic()
        {
            if (OperationResources.Count(p => !string.IsNullOrEmpty(p.U_RscCode) && p.U_RscType != ResourceType.Tool && p.U_IsDefault == "Y") == 0)
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_OOPR_DefaultResourceCount"), "Operation");
            }
            if (OperationResources.Count(
                p => !string.IsNullOrEmpty(p.U_RscCode) && p.U_RscType == ResourceType.Tool && p.U_IsDefault == "Y" && string.IsNullOrEmpty(p.U_MachineCode)) > 0)
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_Operation_Tool_Is_Default_WuthoutRelation"), "Operation");
            }
        }


        /// <summary>
        /// Rows whose cycles flag is on must have a fixed run rate. The row counter starts at 1 and
        /// also counts blank rows, so the number in the message matches the visible matrix line.
        /// </summary>
        private void ValidateRunTimeHasFixedValueWhenHasCycleOn()
        {
            int row = 1;
            foreach (IOperationResources operationResource in this.OperationResources)
            {
                if (!string.IsNullOrEmpty(operationResource.U_RscCode) && operationResource.U_HasCycles == YesNoType.Yes)
                {
                    ValidateRunTimeHasFixedValueWhenHasCycleOnHelper(operationResource, row);
                }

                row++;
            }
        }

        private void ValidateRunTimeHasFixedValueWhenHasCycleOnHelper(IOperationResources operationResource, int lineNumber)
        {
            // Only the three fixed rate types pass. Any other value, for example a rate based on
            // quantity, throws and names the line number.
            switch ((RateType)operationResource.U_RunRate)
            {
                case RateType.FixedHours:
                case RateType.FixedMinutes:
                case RateType.FixedSeconds:
                    break;
                default:
                    throw new RunRateNotValidValueException(string.Format(Translation.GetTranslatedMessage("CT_PF_RUN_RATE_HAS_INVALID_VALUE_MATRIX"), lineNumber.ToString()));
            }
        }

        /// <summary>
        /// The generated code is assigned first, and the name is set to that same code. The add
        /// path then runs the same chain of checks as the update path, apart from the code-change
        /// check.
        /// </summary>
        protected override bool BeforeAdd()
        {
            _code = GenerateCode();
            _name = Code;
            
            if (CheckCodeAgainstSpecificCharacters(U_OprCode))
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_OprerationCodeContainsForbiddenChars"),
                    UDOCode);
            if (string.IsNullOrEmpty(U_OprCode))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_OOPR_FillOprCode"), "Operation");
            }
            if (!DoesOperationHasAtLeastOneResource())
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_OOPR_ResourceCount"), "Operation");
            }

            ValidateDefaultResourcesLogic();
            ValidateCyclesHasPositiveNumber();
            ValidateTimesHasPositiveNumber();
            ValidateRunTimeHasFixedValueWhenHasCycleOn();
            ValidateTimeRates();
            ValidateInactiveResources();
            UpdateToolsProperties();
            return base.BeforeAdd();
        }

        /// <summary>
        /// Looks up default and alternative resources separately in the resource table, filtering
        /// on U_Activity with the value "U". A match on a default resource blocks the save. A match
        /// on an alternative resource only shows a warning on the status bar, and the save
        /// continues. In both cases only the first returned code is reported.
        /// </summary>
        private void ValidateInactiveResources()
        {
            List<string> defaultResources = OperationResources.Where(r => r.U_IsDefault == YesNoType.Yes.GetAttributeCodeFromEnum() && !string.IsNullOrEmpty(r.U_RscCode)).Select(p => p.U_RscCode).ToList();
            // The query is skipped when no default row has a resource code, which avoids building
            // an empty IN list.
            if (defaultResources.Count > 0)
            {
                QueryManager query = new QueryManager();
                query.SimpleTableName = "@CT_PF_ORSC";
                query.SetSimpleWhereFields("U_RscCode", "U_Activity");
                query.SetSimpleResultFields("U_RscCode");
                using (CTRecordset rs = query.ExecuteSimpleParameters(Token, QueryManager.GenerateSqlInStatment(defaultResources), "U"))
                {
                    if (rs.RecordCount > 0)
                    {
                        throw new Exception(string.Format(Translation.GetTranslatedMessage("CT_PF_DefaultResourceIsUnActive"), rs.Fields.Item(0).Value));
                    }
                }
            }
            // Only rows whose default flag equals the No code count as alternatives. Rows with any
            // other flag value are not checked here.
            List<string> alternativeResources = OperationResources.Where(r => r.U_IsDefault == YesNoType.No.GetAttributeCodeFromEnum() && !string.IsNullOrEmpty(r.U_RscCode)).Select(p => p.U_RscCode).ToList();
            if (alternativeResources.Count > 0)
            {
                QueryManager query = new QueryManager();
                query.SimpleTableName = "@CT_PF_ORSC";
                query.SetSimpleWhereFields("U_RscCode", "U_Activity");
                query.SetSimpleResultFields("U_RscCode");
                using (CTRecordset rs = query.ExecuteSimpleParameters(Token, QueryManager.GenerateSqlInStatment(alternativeResources), "U"))
                {
                    if (rs.RecordCount > 0)
                    {
                        ConnectionHolder.Application.StatusBar.SetText(string.Format(Translation.GetTranslatedMessage("CT_PF_AlternativeResourceIsUnActive"), rs.Fields.Item(0).Value), SAPbouiCOM.BoMessageTime.bmt_Medium, SAPbouiCOM.BoStatusBarMessageType.smt_Warning);
                    }
                }
            }
        }

        /// <summary>
        /// Zero is accepted, and only negative values throw. The messages do not include a row
        /// number, so the failing row is not identified.
        /// </summary>
        private void ValidateTimesHasPositiveNumber()
        {
            int row = 1;
            foreach (IOperationResources operationResource in this.OperationResources)
            {
                if (!string.IsNullOrEmpty(operationResource.U_RscCode))
                {
                    ValidateTimesHasPositiveNumberHelper(operationResource, row);
                }

                row++;
            }
        }

        private void ValidateTimesHasPositiveNumberHelper(IOperationResources operationResource, int lineNumber)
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
        /// Cycle capacity must be greater than zero on every resource row whose cycles flag is on.
        /// Blank rows still advance the counter, so a capacity of 0 on the third line reports "3".
        /// </summary>
        private void ValidateCyclesHasPositiveNumber()
        {
            int row = 1;
            foreach (IOperationResources operationResource in this.OperationResources)
            {
                if (string.IsNullOrEmpty(operationResource.U_RscCode))
                {
                    row++;
                    continue;
                }

                if (operationResource.U_HasCycles == YesNoType.Yes)
                {
                    int signCycleCapacity = Math.Sign(operationResource.U_CycleCap);
                    if (signCycleCapacity == -1 || signCycleCapacity == 0)
                    {
                        // An empty string fills the first placeholder of the message, and the row
                        // number fills the second.
                        throw new OperationResourceInvalidCycleValueException(string.Format(Translation.GetTranslatedMessage(
                       "CT_PF_CYCLE_HAS_NEGATIVE_NUMBER_OR_IS_ZERO"), string.Empty, row.ToString()));
                    }
                }

                row++;
            }
        }

        /// <summary>
        /// Sets editability cell by cell. Matrix rows are numbered from 1, so collection row n maps
        /// to matrix row n+1. A tool row gets an editable machine-code cell and locked time, rate
        /// and cycle cells, and any other row gets the reverse.
        /// </summary>
        private void MakeMachineCodeEditable(SAPbouiCOM.Form frm)
        {
            var matrix = (SAPbouiCOM.Matrix)frm.Items.Item("Resources").Specific;
            int columnNumber = this.GetMatrixColumnNumber(matrix, "MacCodCol");
            List<int> columnItemToDeactivateNumbers = this.GetMatrixColumnNumber(matrix, new string[] { "QueTCol", "SetTCol", "RunTCol", "StoTCol", "RunRaCol", "StpRaCol", "StcRaCol", "QueRaCol", "HCycCol", "CycCapCol" });

            for (int row = 0; row < OperationResources.Count; row++)
            {
                OperationResources.SetCurrentLine(row);
                bool resourceTypeTool = OperationResources.U_RscType == ResourceType.Tool;
                matrix.CommonSetting.SetCellEditable(row + 1, columnNumber, resourceTypeTool);
                foreach (var columnItemToDeactivateNumber in columnItemToDeactivateNumbers)
                {
                    matrix.CommonSetting.SetCellEditable(row + 1, columnItemToDeactivateNumber, !resourceTypeTool);
                }
            }
            // Runs after the loop, so whatever it sets for the cycle capacity column is not
            // overwritten by the per-row settings above.
            SetCycCapColumnEditableOnStart(frm);
        }
        #endregion
    }
}
