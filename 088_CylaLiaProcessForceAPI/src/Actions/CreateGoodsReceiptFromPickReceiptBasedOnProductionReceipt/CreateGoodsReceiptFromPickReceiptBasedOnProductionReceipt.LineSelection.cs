/*
 * Implements the line-selection part of creating a goods receipt from a pick receipt. The
 * `DoAction` overload stores the caller's chosen line numbers, rejects an empty selection and
 * hands over to the other `DoAction` overload of this class. The predicates further down use those
 * line numbers whenever `ReceiptWholePick` is false. `AddLineToTimeBookingBackflush` fills one
 * operation time recording line from a manufacturing order resource for a single time type, and
 * adds it only when there is effort to book. The file also holds document-number lookups, two
 * private data holders and the receipt's public settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Documents.OperationTimeRecording;
using CylaLia.ProcessForce.API.Documents.PickReceipt;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Generators;
using SAPbobsCOM;

namespace CylaLia.ProcessForce.API.Actions.CreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt
{
    internal partial class CreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt : PFAction, ICreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt
    {
        public bool DoAction(out object documentNumer, IEnumerable<int> linereferences)
        {
            // The selection is stored before validation, so after a failed call the property still
            // holds the rejected value.
            this.LineReferences = linereferences;

            // Null or empty input throws instead of falling back to a whole-pick receipt; the
            // check uses the property for null and the parameter for emptiness.
            if (this.LineReferences == null || !linereferences.Any())
            {
                throw new LineReferencesCannotBeEmptyException(Translation.GetTranslatedMessage("CT_PF_LineReferencesCannotBeEmptyException"));
            }

            // The selected lines reach the other overload only through the `LineReferences`
            // property, not as an argument.
            return DoAction(out documentNumer);
        }


        /// <summary>
        /// Copies the base order, the related document reference and the operation and resource
        /// codes onto the line, then picks the date and time window matching `timeType`. It sets
        /// `U_Effort` and `U_WorkingHours` and calls `Add`. Any other time type leaves the dates
        /// unset and yields zero effort, so the line is not added.
        /// </summary>
        private void AddLineToTimeBookingBackflush(IOperationTimeRecordingLines line, IManufacturingOrder moruo, ManufacturingOrderRoutingOperationResources cresource, RecordingTimeType timeType, double receiptQty, string relatedType, int relatedEntry, int relatedLine)
        {
            line.U_BaseDocNum = moruo.DocNum.ToString();
            line.U_BaseEntry = moruo.DocEntry;
            line.U_BaseLineNum = cresource.U_LineNum;
            line.U_RelatedType = relatedType;
            line.U_RelatedEntry = relatedEntry;
            line.U_RelatedLine = relatedLine;
            line.U_OprCode = cresource.U_OprCode;
            line.U_RscCode = cresource.U_RscCode;
            line.U_TimeType = timeType;

            switch (timeType)
            {
                case RecordingTimeType.QueueTime:
                    line.U_StartDate = cresource.U_QueueStartDate;
                    line.U_StartTime = cresource.U_QueueStartTime;
                    line.U_EndDate = cresource.U_QueueEndDate;
                    line.U_EndTime = cresource.U_QueueEndTime;
                    break;
                case RecordingTimeType.StockTime:
                    line.U_StartDate = cresource.U_StockStartDate;
                    line.U_StartTime = cresource.U_StockStartTime;
                    line.U_EndDate = cresource.U_StockEndDate;
                    line.U_EndTime = cresource.U_StockEndTime;
                    break;
                case RecordingTimeType.RunTime:
                    line.U_StartDate = cresource.U_RunStartDate;
                    line.U_StartTime = cresource.U_RunStartTime;
                    line.U_EndDate = cresource.U_RunEndDate;
                    line.U_EndTime = cresource.U_RunEndTime;
                    break;
                case RecordingTimeType.SetupTime:
                    line.U_StartDate = cresource.U_SetupStartDate;
                    line.U_StartTime = cresource.U_SetupStartTime;
                    line.U_EndDate = cresource.U_SetupEndDate;
                    line.U_EndTime = cresource.U_SetupEndTime;
                    break;
            }

            line.U_NrOfResources = cresource.U_NrOfResources;

            if (timeType == RecordingTimeType.RunTime)
            {
                line.U_NetQty = receiptQty;
            }

            // Queue, stock and setup use the resource's stored totals, whereas run time is
            // recalculated for this receipt's quantity.
            TimeSpan effortTime = TimeSpan.Zero;
            switch (timeType)
            {
                case RecordingTimeType.QueueTime:
                    effortTime = cresource.U_QueueTotal;
                    break;
                case RecordingTimeType.StockTime:
                    effortTime = cresource.U_StockTotal;
                    break;
                case RecordingTimeType.RunTime:
                    // Books only the increment for this receipt: with `U_ActualQty` 10 and
                    // `receiptQty` 5 the effort is RunTime(15) minus RunTime(10). This keeps time
                    // already covered by earlier receipts from being counted twice.
                    effortTime = cresource.CalculateResourceRunTime(receiptQty + moruo.U_ActualQty) - cresource.CalculateResourceRunTime(moruo.U_ActualQty);
                    break;
                case RecordingTimeType.SetupTime:
                    effortTime = cresource.U_SetupTotal;
                    break;
            }
            // With zero effort the resource code is blanked and the method returns before `Add`,
            // so no line is recorded for this time type.
            if (effortTime == TimeSpan.Zero)
            {
                line.U_RscCode = string.Empty;
                return;
            }

            ((OperationTimeRecordingLines)line).U_Effort = effortTime;
            // Working hours scale effort by the resource count, for example 2 resources with 30
            // minutes of effort give 3600 seconds, which is 1 hour.
            line.U_WorkingHours = TimeSpan.FromSeconds(line.U_NrOfResources * line.U_Effort.TotalSeconds);

            if (timeType == RecordingTimeType.RunTime)
            {
                line.U_NetQty = receiptQty;
            }

            line.Add();
        }

        internal Dictionary<int, IManufacturingOrder> morslist = new Dictionary<int, IManufacturingOrder>();

        Dictionary<string, decimal> usedItemQuantity = new Dictionary<string, decimal>();
        Dictionary<string, List<BatchElem>> BackflushBatches = new Dictionary<string, List<BatchElem>>();
        Dictionary<string, List<int>> BackflushSerials = new Dictionary<string, List<int>>();

        /// <summary>
        /// Maps an operation type code to the table whose `DocNum` is read by `DocEntry`. Any
        /// unlisted type returns 0 without running a query.
        /// </summary>
        private int GetOperationDocNum(string operationType, int operationDocEntry)
        {
            switch (operationType)
            {
                case "20":
                    return QueryManager.ExecuteSimpleQuery<int>(Token, "OPDN", "DocNum", "DocEntry", operationDocEntry);
                case "60":
                    return QueryManager.ExecuteSimpleQuery<int>(Token, "OIGE", "DocNum", "DocEntry", operationDocEntry);
                case "59":
                    return QueryManager.ExecuteSimpleQuery<int>(Token, "OIGN", "DocNum", "DocEntry", operationDocEntry);
                default:
                    return 0;
            }
        }
        #region Classes

        /// <summary>
        /// Carries the item, the manufacturing order and its base reference, the quantity and
        /// value, the costing codes, the project and the warehouses for one journal line.
        /// </summary>
        private class NonStockJournalLine
        {
            public string ItemCode { get; set; }
            public int LineNum { get; set; }
            public int MorDocEntry { get; set; }
            public int BaseEntry { get; set; }
            public int BaseLine { get; set; }
            public string BaseType { get; set; }
            public int MorDocNum { get; set; }
            public double Quantity { get; set; }
            public double LineValue { get; set; }
            public string WIPP { get; set; }
            public string ExP { get; set; }
            public string CostingCode { get; set; }
            public string CostingCode2 { get; set; }
            public string CostingCode3 { get; set; }
            public string Project { get; set; }
            public string CostingCode4 { get; set; }
            public string CostingCode5 { get; set; }
            public string WhsCode { get; set; }
            public string ParentItemCode { get; set; }
            public string ParentWhsCode { get; set; }
        }

        /// <summary>
        /// Collects what is needed to revalue one receipt line: routing, item, revision, warehouse,
        /// valuation method, quantity and total value, plus the related required item.
        /// </summary>
        private class ReevaluationInformations
        {
            public string RoutingCode { get; set; }
            public string ItemCode { get; set; }
            public int MorDocEntry { get; set; }
            public int ReceiptLineNum { get; set; }
            public double TotalLineValue { get; set; }
            public double ReceiptQuantity { get; set; }
            public string Revision { get; set; }
            public string WhsCode { get; set; }
            public BoInventorySystem EvalType { get; set; }
            public IPickReceiptRequiredItems RequiredItemLine { get; set; }
            /// <summary>
            /// `DefaultValue` does not initialise the property; it starts false only because that
            /// is the default for `bool`.
            /// </summary>
            [DefaultValue(false)]
            public bool Update { get; set; }
        }

        #endregion
        #region Public Properties
        /// <summary>
        /// Identifies the pick receipt whose batch details `RegenerateBatchDetails` regenerates, so
        /// it must be set before that call.
        /// </summary>
        public int PickReceiptID { get; set; }
        public DateTime TaxDate { get; set; }
        public DateTime DocDate { get; set; }
        public string DocumentMemo { get; set; }
        public string JurnalMemo { get; set; }
        public int GenEntrySeries { get; set; }
        public int JurnalEntrySeries { get; set; }
        public int BackFlushEntrySeries { get; set; }
        public int BackFlushExitSeries { get; set; }
        public IPickReceipt PickReceipt { get; set; }
        #endregion
        #region Lambda Expressions
        /// <summary>
        /// Accepts only HR-referenced lines with a positive picked quantity under the fixed base
        /// type and document type. When `ReceiptWholePick` is false, the line number must also be
        /// in `LineReferences`.
        /// </summary>
        private bool IsHrRequiredItemReceivable(IPickReceiptRequiredItems p)
        {
            return p.U_PickedQty > 0 && p.U_BaseType == "999000001" && p.U_DocType == "59" && p.U_BaseRef == "HR" && (ReceiptWholePick || (!ReceiptWholePick && LineReferences.Contains(p.U_LineNum)));
        }
        /// <summary>
        /// Applies the same conditions as the HR predicate but requires base reference CP.
        /// </summary>
        private bool IsCpRequiredItemReceivable(IPickReceiptRequiredItems p)
        {
            return p.U_PickedQty > 0 && p.U_BaseType == "999000001" && p.U_DocType == "59" && p.U_BaseRef == "CP" && (ReceiptWholePick || (!ReceiptWholePick && LineReferences.Contains(p.U_LineNum)));
        }
        /// <summary>
        /// Applies the same conditions as the HR predicate but requires base reference SC.
        /// </summary>
        private bool IsScRequiredItemReceivable(IPickReceiptRequiredItems p)
        {
            return p.U_PickedQty > 0 && p.U_BaseType == "999000001" && p.U_DocType == "59" && p.U_BaseRef == "SC" && (ReceiptWholePick || (!ReceiptWholePick && LineReferences.Contains(p.U_LineNum)));
        }
        /// <summary>
        /// Accepts SC, CP, HR and IT lines and, unlike the three predicates above, does not require
        /// a positive picked quantity. Lines with zero picked quantity can therefore still qualify.
        /// </summary>
        private bool IsEligibleForReceipt(IPickReceiptRequiredItems p)
        {
            if (p.U_BaseType == "999000001" && p.U_DocType == "59"
                && (p.U_BaseRef == "SC" || p.U_BaseRef == "CP" || p.U_BaseRef == "HR" || p.U_BaseRef == "IT")
                   )
            {
                // Whole-pick receipts take every matching line; otherwise only the selected line
                // numbers qualify.
                return ReceiptWholePick || (!ReceiptWholePick && LineReferences.Contains(p.U_LineNum));
            }
            return false;
        }
        /// <summary>
        /// Rebuilds the additional batch details from production for the current `PickReceiptID`
        /// using this action's token.
        /// </summary>
        private void RegenerateBatchDetails()
        {
            AdditionalBatchDetailsGenerator.GenerateBatchDetailsFromProduction(Token, PickReceiptID);
        }
        #endregion
    }
}
