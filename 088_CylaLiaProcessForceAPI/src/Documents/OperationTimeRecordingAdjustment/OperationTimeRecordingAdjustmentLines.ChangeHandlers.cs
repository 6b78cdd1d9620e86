/*
 * Holds the editing logic for one line of an operation time recording adjustment, tied to a
 * manufacturing order and a resource line. InitChild maps display field names to the computed
 * properties here and subscribes the change handlers, which then keep the line's values
 * consistent. Net and receipted quantities are converted into each other through the yield, effort
 * is derived from working hours and the number of resources, and costs come from a query on the
 * manufacturing order line. Handlers that write a field they would otherwise react to turn
 * RaiseEvents off around the write and restore it in a finally block.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Documents.OperationTimeRecording;


namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    internal partial class OperationTimeRecordingAdjustmentLines : ChildBeans,
        IOperationTimeRecordingAdjustmentLines
    {
        /// <summary>
        /// Reads time, fixed and variable cost for this manufacturing order resource line from a
        /// query that takes the booked hours and the time type as a character, then rounds them;
        /// only the first record is used.
        /// </summary>
        private void SetCostFromMOR()
        {
            string charTimeType = TimeBookingTools.GetCharTimeType(U_TimeType).ToString();
            // Working hours are passed as decimal hours, e.g. 1 h 30 min gives 5400 / 3600 = 1.5.
            double workingHours = U_WorkingHours.TotalSeconds / 3600;
            string sWorkingHours = string.Format("{0:0.######}", workingHours);
            using (var rs = Queries.Query.SystemQueries.GetCostForResourceLine(Token, U_MORLineNum, U_MORDocEntry, workingHours, charTimeType))
                if (rs.RecordCount > 0)
                {
                    rs.MoveFirst();
                    U_TimeCost = rs.Fields.Item("TimeCost").Value;
                    U_FixedCost = rs.Fields.Item("FixedCost").Value;
                    U_VariableCost = rs.Fields.Item("VariableCost").Value;
                    RoundCosts();
                    rs.MoveNext();
                }

            // Only run time bookings carry a receipted quantity; every other time type resets it
            // to zero.
            if (U_TimeType == RecordingTimeType.RunTime)
                FillReceiptedQuantity();
            else
                U_ReceiptedQty = 0;
        }

        /// <summary>
        /// Account name looked up in OACT by account code, or an empty string when no account is
        /// set, so no query runs for an empty code.
        /// </summary>
        public string AcctName
        {
            get
            {
                if (string.IsNullOrEmpty(U_AcctCode)) return string.Empty;
                return QueryManager.ExecuteSimpleQuery<string>(Token, "OACT", "AcctName", "AcctCode", U_AcctCode);
            }
        }

        public string ManOrderStatus { get { return GetManOrderTranlatedStatus(); } }

        /// <summary>
        /// Reads the manufacturing order status by DocEntry and turns each of the six known
        /// two-letter codes into its translated text; any other value gives an empty string.
        /// </summary>
        private string GetManOrderTranlatedStatus()
        {
            var morStatus = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_OMOR", "U_Status", "DocEntry", U_MORDocEntry);
            switch (morStatus)
            {
                case "FI":
                    return Translation.GetTranslatedMessage("CT_PF_MORC_STATUS_FI");
                case "NS":
                    return Translation.GetTranslatedMessage("CT_PF_MORC_STATUS_NS");
                case "SC":
                    return Translation.GetTranslatedMessage("CT_PF_MORC_STATUS_SC");
                case "RL":
                    return Translation.GetTranslatedMessage("CT_PF_MORC_STATUS_RL");
                case "ST":
                    return Translation.GetTranslatedMessage("CT_PF_MORC_STATUS_ST");
                case "CL":
                    return Translation.GetTranslatedMessage("CT_PF_MORC_STATUS_CL");
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Same guard as AcctName, but returns the account's FormatCode instead of its name.
        /// </summary>
        public string AccCodeDS { get { if (string.IsNullOrEmpty(U_AcctCode)) return string.Empty; return QueryManager.ExecuteSimpleQuery<string>(Token, "OACT", "FormatCode", "AcctCode", U_AcctCode); } }
        public string Branch { get { return ItemUtils.GetMorBranchName(Token, U_MORDocEntry); } }

        /// <summary>
        /// Pairs the names of computed properties defined in this class with short field names,
        /// then subscribes the change handlers, so the handlers only react to changes made after
        /// this runs.
        /// </summary>
        public override void InitChild()
        {
            base.InitChild();
            List_DynamicFields = new Dictionary<string, string>();
            List_DynamicFields.Add("DsRowNum", "RowNum");
            List_DynamicFields.Add("OperationStatus", "OprStatus");
            List_DynamicFields.Add("ResourceName", "RscName");
            List_DynamicFields.Add("OperationName", "OprName");
            List_DynamicFields.Add("OperationSequence", "OprSeqce");
            List_DynamicFields.Add("EditEffort", "Effort");
            List_DynamicFields.Add("AcctName", "AccNameDs");
            List_DynamicFields.Add("AccCodeDS", "AccCodeDS");
            List_DynamicFields.Add("OcrCodes", "OcrCodeIDS");
            List_DynamicFields.Add("Branch", "branch");
            List_DynamicFields.Add("EditDuration", "Duration");
            List_DynamicFields.Add("ManOrderStatus", "MorStDS");
            OperationStatusChanged += OperationTimeRecordingLines_OperationStatusChanged;
            U_BaseEntryChanged += OperationTimeRecordingAdjustmentLines_U_BaseEntryChanged;
            U_BaseTypeChanged += OperationTimeRecordingAdjustmentLines_U_BaseTypeChanged;
            U_BaseLineNumChanged += OperationTimeRecordingAdjustmentLines_U_BaseLineNumChanged;
            U_RelatedTypeChanged += OperationTimeRecordingAdjustmentLines_U_RelatedTypeChanged;
            U_RelatedEntryChanged += OperationTimeRecordingAdjustmentLines_U_RelatedEntryChanged;
            U_RelatedLineChanged += OperationTimeRecordingAdjustmentLines_U_RelatedLineChanged;
            U_WorkingHoursChanged += OperationTimeRecordingLines_U_WorkingHoursChanged;
            U_NrOfResourcesChanged += OperationTimeRecordingAdjustmentLines_U_NrOfResourcesChanged;
            U_ReceiptedQtyChanged += OperationTimeRecordingLines_U_ReceiptedQtyChanged;
            U_NetQtyChanged += OperationTimeRecordingLines_U_NetQtyChanged;
            U_MORLineNumChanged += OperationTimeRecordingAdjustmentLines_U_MORLineNumChanged;
        }

        /// <summary>
        /// Changes pushed down by the parent document are ignored; otherwise the parent fills this
        /// line from its base line. A local copy of this is needed because this cannot be passed by
        /// ref.
        /// </summary>
        private void OperationTimeRecordingAdjustmentLines_U_BaseLineNumChanged(object sender, EventArgs e)
        {
            if ((BaseUdo as UDOBean).ChangingFromUdo) return;
            OperationTimeRecordingAdjustmentLines line = this;
            (BaseUdo as OperationTimeRecordingAdjustment).FillLine(ref line);
        }

        private void OperationTimeRecordingAdjustmentLines_U_BaseTypeChanged(object sender, EventArgs e)
        {
            if ((BaseUdo as UDOBean).ChangingFromUdo) return;
            SetBaseDocument();
        }

        private void SetBaseDocument()
        {
            var parent = BaseUdo;
            if (U_BaseType?.Length > 0)
            {
            }
        }

        /// <summary>
        /// A new base entry invalidates the order, operation, resource and account data, so the
        /// line is cleared unless the parent itself made the change.
        /// </summary>
        private void OperationTimeRecordingAdjustmentLines_U_BaseEntryChanged(object sender, EventArgs e)
        {
            if ((BaseUdo as UDOBean).ChangingFromUdo) return;
            ClearLine();
        }

        private void OperationTimeRecordingAdjustmentLines_U_RelatedTypeChanged(object sender, EventArgs e)
        {
        }


        private void OperationTimeRecordingAdjustmentLines_U_RelatedEntryChanged(object sender, EventArgs e)
        {
        }


        private void OperationTimeRecordingAdjustmentLines_U_RelatedLineChanged(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Refreshes the yield whenever the manufacturing order line changes, so later quantity
        /// conversions use the current yield.
        /// </summary>
        private void OperationTimeRecordingAdjustmentLines_U_MORLineNumChanged(object sender, EventArgs e)
        {
            U_Yield = Queries.Query.SystemQueries.GetYieldForResource(Token, U_BaseEntry, U_BaseLineNum);
        }

        /// <summary>
        /// Resets the line's order, operation, resource and account data; the resource count goes
        /// back to 1 and the related type to "-1".
        /// </summary>
        private void ClearLine()
        {
            U_AcctCode = string.Empty;
            U_BaseDocNum = 0;
            U_MORDocEntry = 0;
            U_MORDocNum = "";
            U_MORLineNum = 0;
            U_RelatedType = "-1";
            U_OprCode = string.Empty;
            U_RscCode = string.Empty;
            U_Effort = TimeSpan.Zero;
            U_NrOfResources = 1;

        }


        /// <summary>
        /// Converts net to receipted quantity: receipted = net * 100 / yield, e.g. net 90 at yield
        /// 90 gives 100. A yield of 0 is treated as 100. Events are off so the matching
        /// ReceiptedQty handler does not convert the value back.
        /// </summary>
        private void OperationTimeRecordingLines_U_NetQtyChanged(object sender, EventArgs e)
        {
            RaiseEvents = false;
            try
            {
                U_ReceiptedQty = U_NetQty * 100 / (U_Yield == 0 ? 100 : U_Yield);
            }
            finally
            {
                RaiseEvents = true;
            }
        }


        /// <summary>
        /// Inverse of the net quantity handler: net = receipted * yield / 100, e.g. receipted 100
        /// at yield 90 gives 90, with a yield of 0 again treated as 100.
        /// </summary>
        private void OperationTimeRecordingLines_U_ReceiptedQtyChanged(object sender, EventArgs e)
        {
            RaiseEvents = false;
            try
            {
                U_NetQty = U_ReceiptedQty * (U_Yield == 0 ? 100 : U_Yield) / 100;
            }
            finally
            {
                RaiseEvents = true;
            }
        }

        /// <summary>
        /// Effort is working time per resource, e.g. 8 h with 2 resources gives 4 h.
        /// </summary>
        private void OperationTimeRecordingAdjustmentLines_U_NrOfResourcesChanged(object sender, EventArgs e)
        {
            // Zero resources gives zero effort, because dividing by zero would produce infinity,
            // and TimeSpan.FromSeconds throws on that.
            if (U_NrOfResources == 0)
            {
                U_Effort = TimeSpan.FromSeconds(0);
            }
            else
            {
                U_Effort = TimeSpan.FromSeconds(U_WorkingHours.TotalSeconds / U_NrOfResources);
            }
            // Costs are recalculated only once both the order entry and the order line are set.
            if (U_MORDocEntry != 0 && U_MORLineNum != 0)
                CalculateCosts();
        }

        /// <summary>
        /// Collects the first column of every record returned for the current order and line,
        /// stepping with MoveNext once per record.
        /// </summary>
        internal List<int> GetResourceLineNumsForCurenntOperation()
        {
            using (var rs = Queries.Query.TechnologyQueries.GetLineNumsForOperation(Token, U_MORDocEntry, U_MORLineNum))
            {
                var list = new List<int>();
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    list.Add((int)rs.Fields.Item(0).Value);
                    rs.MoveNext();
                }
                return list;
            }
        }

        /// <summary>
        /// Copies this line's operation status to every line of the parent whose order line number
        /// belongs to the same operation. The backing field is written directly, so those lines
        /// skip their setters and raise no status change of their own.
        /// </summary>
        private void OperationTimeRecordingLines_OperationStatusChanged(object sender, EventArgs e)
        {
            try
            {
                RaiseEvents = false;
                OperationTimeRecordingAdjustment adj = BaseUdo as OperationTimeRecordingAdjustment;
                List<int> list = GetResourceLineNumsForCurenntOperation();
                foreach (IOperationTimeRecordingAdjustmentLines line in adj.Lines.Where(p => list.Contains(p.U_MORLineNum)))
                {
                    ((OperationTimeRecordingAdjustmentLines)line)._operationstatus = OperationStatus;
                }
            }
            finally
            {
                RaiseEvents = true;
            }
        }

        /// <summary>
        /// Empty string when the query finds no record, otherwise the first field of the first
        /// record.
        /// </summary>
        private string GetOperationStatus()
        {
            using (var rs = Queries.Query.TechnologyQueries.GetOperationStatus(Token, U_MORDocEntry, U_MORLineNum))
            {
                if (rs.RecordCount == 0)
                    return string.Empty;
                return rs.Fields.Item(0).Value;
            }
        }

        /// <summary>
        /// Row number shown to the user, 1-based from the zero-based CurrentPos.
        /// </summary>
        public string DsRowNum
        {
            get { return (CurrentPos + 1).ToString(); }
        }

        /// <summary>
        /// Total hours include whole days, e.g. 1 day 2 h 5 min 3 s gives "26:05:03".
        /// </summary>
        public string EditDuration
        {
            get { return $"{U_WorkingHours.Days * 24 + U_WorkingHours.Hours}:{U_WorkingHours.Minutes:D2}:{U_WorkingHours.Seconds:D2}"; }
        }

        /// <summary>
        /// Same hh:mm:ss format as EditDuration, applied to effort.
        /// </summary>
        public string EditEffort
        {
            get { return $"{U_Effort.Days * 24 + U_Effort.Hours}:{U_Effort.Minutes:D2}:{U_Effort.Seconds:D2}"; }
        }

        public string OperationName
        {
            get
            {
                if (!string.IsNullOrEmpty(U_OprCode))
                {
                    return ItemUtils.Technology.GetOperationName(Token, U_OprCode);
                }
                return string.Empty;
            }
        }
        /// <summary>
        /// Returns 0 when the base entry or base line number is not positive, or when the query
        /// returns no record.
        /// </summary>
        public int OperationSequence
        {
            get
            {
                if (U_BaseEntry <= 0 || U_BaseLineNum <= 0)
                    return 0;
                using (var rs = Query.TechnologyQueries.GetOperationSequence(Token, U_MORDocEntry, U_MORLineNum))
                {
                    if (rs.RecordCount == 0)
                        return 0;
                    return rs.Fields.Item(0).Value;
                }
            }
        }

        /// <summary>
        /// Resource name looked up by resource code, or an empty string when no resource is set.
        /// </summary>
        public string ResourceName
        {
            get
            {
                if (!string.IsNullOrEmpty(U_RscCode))
                {
                    return ItemUtils.Technology.GetResourceName(Token, U_RscCode);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// A line counts as filled only once it has a resource code.
        /// </summary>
        public override bool IsRowFilled()
        {
            return !string.IsNullOrEmpty(U_RscCode);
        }
    }
}
