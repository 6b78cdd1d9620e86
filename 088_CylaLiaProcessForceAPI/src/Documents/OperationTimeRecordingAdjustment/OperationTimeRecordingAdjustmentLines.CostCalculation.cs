/*
 * Computes effort, costs and receipted quantity for an adjustment line, plus helpers for splitting
 * time spans by day, joining distribution codes and removing linked reason rows. When working
 * hours change, effort is recalculated per resource, and costs are refreshed only if the line
 * refers to a MOR entry and line. Costs come either from SetCostFromMOR or from the resource's
 * cost rates, depending on the receipt evaluation type. Only run time also fills the receipted
 * quantity from the matching @CT_PF_MOR16 row.
 */
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.OperationTimeRecording;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    internal partial class OperationTimeRecordingAdjustmentLines : ChildBeans, IOperationTimeRecordingAdjustmentLines
    {
        /// <summary>
        /// Splits start..end into consecutive periods that break at day boundaries. Example: day 1
        /// 10:30 to day 3 14:00 gives [day 1 10:30, day 2 00:00], [day 2 00:00, day 3 00:00] and
        /// [day 3 00:00, day 3 14:00].
        /// </summary>
        private List<OperationTimeRecordingLines.TimePeriod> GetTimePeriods(DateTime start, DateTime end)
        {
            List<OperationTimeRecordingLines.TimePeriod> setpoints = new List<OperationTimeRecordingLines.TimePeriod>();
            foreach (DateTime date in DateRange(start, end))
            {
                // The first period keeps the real start time. Later dates carry start's time of
                // day from DateRange, so their time is stripped to begin at the day boundary.
                if (date == start)
                {
                    // Adding a day and then subtracting hour, minute and second gives the next day
                    // boundary. If end comes at or before it, the final period is cut at end and
                    // the loop stops.
                    var t = date.AddDays((Double)1); t = t.AddHours(-date.Hour); t = t.AddMinutes(-date.Minute); DateTime n = t.AddSeconds(-date.Second);
                    if (n < end)
                        setpoints.Add(new OperationTimeRecordingLines.TimePeriod(date, n));
                    else
                    {
                        setpoints.Add(new OperationTimeRecordingLines.TimePeriod(date, end));
                        break;
                    }
                }
                else
                {
                    var tt = date.AddHours(-date.Hour); tt = tt.AddMinutes(-date.Minute); DateTime tmprk = tt.AddSeconds(-date.Second);
                    var d = date.AddDays((Double)1); d = d.AddHours(-date.Hour); d = d.AddMinutes(-date.Minute); DateTime dp1 = d.AddSeconds(-date.Second);

                    // Uses strict less-than, so an end exactly on a boundary closes the current
                    // period at end and does not produce an empty extra period.
                    if (dp1 < end)
                        setpoints.Add(new OperationTimeRecordingLines.TimePeriod(tmprk, dp1));
                    else
                    {
                        setpoints.Add(new OperationTimeRecordingLines.TimePeriod(tmprk, end));
                        break;
                    }
                }
            }
            return setpoints;
        }

        /// <summary>
        /// Yields fromDate plus 0..n days, with n being the whole-day difference of the date parts.
        /// Each item keeps fromDate's time of day. A toDate one day earlier gives an empty range;
        /// an earlier toDate makes Enumerable.Range throw.
        /// </summary>
        public IEnumerable<DateTime> DateRange(DateTime fromDate, DateTime toDate)
        {
            return Enumerable.Range(0, toDate.Date.Subtract(fromDate.Date).Days + 1)
                .Select(d => fromDate.AddDays(d));
        }

        private void OperationTimeRecordingLines_U_WorkingHoursChanged(object sender, EventArgs e)
        {
            // Effort is the working time per resource. For example, 6 hours with 3 resources gives
            // 2 hours each.
            U_Effort = TimeSpan.FromSeconds(U_WorkingHours.TotalSeconds / U_NrOfResources);
            if (U_MORDocEntry != 0 & U_MORLineNum != 0)
            {
                CalculateCosts();
            }
        }

        public string OcrCodes
        {
            get
            {
                return GetOcrCodes();
            }
        }

        /// <summary>
        /// Joins the non-empty codes 1 to 5 in order with "; ". For example, an empty code 1 with
        /// "A" and "B" in codes 2 and 3 gives "A; B". It returns an empty string when all codes are
        /// empty.
        /// </summary>
        internal string GetOcrCodes()
        {
            string ocr = string.Empty;
            if (!string.IsNullOrEmpty(U_OcrCode))
            {
                ocr = ocr + U_OcrCode;
            }
            if (!string.IsNullOrEmpty(U_OcrCode2))
            {
                if (!string.IsNullOrEmpty(ocr))
                    ocr = ocr + "; " + U_OcrCode2;
                else ocr = ocr + U_OcrCode2;
            }
            if (!string.IsNullOrEmpty(U_OcrCode3))
            {
                if (!string.IsNullOrEmpty(ocr))
                    ocr = ocr + "; " + U_OcrCode3;
                else ocr = ocr + U_OcrCode3;
            }
            if (!string.IsNullOrEmpty(U_OcrCode4))
            {
                if (!string.IsNullOrEmpty(ocr))
                    ocr = ocr + "; " + U_OcrCode4;
                else ocr = ocr + U_OcrCode4;
            }
            if (!string.IsNullOrEmpty(U_OcrCode5))
            {
                if (!string.IsNullOrEmpty(ocr))
                    ocr = ocr + "; " + U_OcrCode5;
                else ocr = ocr + U_OcrCode5;
            }
            return ocr;
        }

        /// <summary>
        /// Deletes every reason row whose U_BaseLine equals this line's U_LineNum. As a side
        /// effect, the Reasons current line moves while scanning.
        /// </summary>
        private void RemoveRelatedReasons()
        {
            OperationTimeRecordingAdjustment otra = BaseUdo as OperationTimeRecordingAdjustment;
            List<int> rowsToDelete = new List<int>();
            for (int i = 0; i < otra.Reasons.Count; i++)
            {
                otra.Reasons.SetCurrentLine(i);
                if (otra.Reasons.U_BaseLine == U_LineNum)
                {
                    rowsToDelete.Add(i);
                }
            }
            // Deleting from the highest index down keeps the stored positions of rows not yet
            // deleted valid.
            rowsToDelete.Reverse();
            foreach (int rowIndex in rowsToDelete)
            {
                otra.Reasons.DelRowAtPos(rowIndex);
            }
        }

        /// <summary>
        /// TimeType selects the formula. F* codes return the fixed resource quantity unless cycles
        /// are "Y". P*-first codes multiply effort in seconds by the rate and divide by 60 or 3600.
        /// *PP codes divide effort by ResTime. Unknown codes give 0.
        /// </summary>
        private double CalculateReceiptedQuantity(string TimeType, TimeSpan effort, int nrOfResources, double RescourceQuantity, double ResTime, string hcycle, double cyclecap)
        {
            switch (TimeType)
            {
                case "FH":
                    if (hcycle.Equals("Y", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Rounds up to whole cycles. For example, 2.5 h effort with 2 resources
                        // and ResTime 2 gives ceil(2.5) = 3, and with cyclecap 10 the result is
                        // 30.
                        return Math.Ceiling(effort.TotalHours * nrOfResources / ResTime) * cyclecap;
                    }
                    return RescourceQuantity;
                case "FM":
                    if (hcycle.Equals("Y", StringComparison.InvariantCultureIgnoreCase))
                    {
                        return Math.Ceiling(effort.TotalMinutes * nrOfResources / ResTime) * cyclecap;
                    }
                    return RescourceQuantity;
                case "FS":
                    if (hcycle.Equals("Y", StringComparison.InvariantCultureIgnoreCase))
                    {
                        return Math.Ceiling(effort.TotalSeconds * nrOfResources / ResTime) * cyclecap;
                    }
                    return RescourceQuantity;
                case "PPM":
                    // Example: 120 s effort, 1 resource and rate 5 gives 120 * 5 / 60 = 10.
                    return effort.TotalSeconds * nrOfResources * ResTime / 60;
                case "PPH":
                    return effort.TotalSeconds * nrOfResources * ResTime / 3600;
                case "PPS":
                    return effort.TotalSeconds * nrOfResources * ResTime;
                case "MPP":
                    // Example: 600 s effort, ResTime 2 and 1 resource gives 300 / 60 = 5.
                    return (effort.TotalSeconds / ResTime) * nrOfResources / 60;
                case "HPP":
                    return (effort.TotalSeconds / ResTime) * nrOfResources / 3600;
                case "SPP":
                    return (effort.TotalSeconds / ResTime) * nrOfResources;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Reads rate type, run time, quantity and cycle data for the referenced MOR line and
        /// stores the quantity grossed up by yield.
        /// </summary>
        private void FillReceiptedQuantity()
        {
            CylaLia.Core.DI.Database.QueryManager qm = new CylaLia.Core.DI.Database.QueryManager();
            qm.SimpleTableName = "@CT_PF_MOR16";
            qm.SetSimpleResultFields(new string[] { "U_RunRate", "U_RunTime", "U_Qty" ,"U_CycleCap","U_HasCycles"});
            qm.SetSimpleWhereFields(new string[] { "U_LineNum", "DocEntry" });
            using (CylaLia.Core.DI.Database.CTRecordset recordset = qm.ExecuteSimpleParameters(Token, new object[] { U_MORLineNum, U_MORDocEntry }))
            {
                // Indexes 0, 1 and 2 follow the order given to SetSimpleResultFields: U_RunRate,
                // U_RunTime and U_Qty.
                var ri = recordset.Fields.Item(0).Value;                
                double rt = recordset.Fields.Item(1).Value;
                var hcycle = recordset.Fields.Item("U_HasCycles").Value.Trim();
                double cyclecap = recordset.Fields.Item("U_CycleCap").Value; 
                double rq = recordset.Fields.Item(2).Value;
                
                // Divides by yield as a percentage, so 45 with yield 90 gives 50. A yield of 0 is
                // treated as 100. Zero or several matching rows raise ResourceNotFoundException.
                if (recordset.RecordCount == 1)
                    U_ReceiptedQty = (CalculateReceiptedQuantity(ri, U_Effort, U_NrOfResources, rq, rt, hcycle,cyclecap)*100)/(U_Yield==0?100:U_Yield);
                else
                    throw new ResourceNotFoundException(Translation.GetTranslatedMessage("CT_PF_ResourceNotFoundException", U_BaseDocNum, U_BaseLineNum));
            }
        }

        /// <summary>
        /// Does nothing unless both the MOR entry and the MOR line are non-zero.
        /// </summary>
        private void CalculateCosts()
        {
            if (U_MORDocEntry != 0 & U_MORLineNum != 0)
            {
                if (ItemUtils.GetReceiptReevaluationType(Token) == ReceiptEvaluationType.Costing)
                    SetCostFromMOR();
                else
                    SetCostFromResourceCosting();               
            }
        }
       
        /// <summary>
        /// Picks the cost set that matches U_TimeType and scales its hour rate, fixed cost and
        /// variable cost by working hours. For example, a rate of 40 over 1.5 h gives 60. A time
        /// type outside the four cases leaves the costs unchanged, but they are still rounded.
        /// </summary>
        private void SetCostFromResourceCosting()
        {
            ItemUtils.Costing.ResourceCostingData costData = ItemUtils.Costing.GetResourceCost(Token, U_RscCode);
            switch (U_TimeType)
            {
                case RecordingTimeType.QueueTime:
                    // The multiplication is done in decimal and the result is converted back to
                    // double.
                    U_TimeCost = (double)((decimal)costData.QueueCost.HourRate * ((decimal)U_WorkingHours.TotalHours));
                    U_FixedCost = (double)((decimal)costData.QueueCost.FixedCost * ((decimal)U_WorkingHours.TotalHours));
                    U_VariableCost = (double)((decimal)costData.QueueCost.VariableCost * (decimal)(U_WorkingHours.TotalHours));
                    U_ReceiptedQty = 0;
                    break;

                case RecordingTimeType.StockTime:
                    U_TimeCost = (double)((decimal)costData.StockCost.HourRate * ((decimal)U_WorkingHours.TotalHours));
                    U_FixedCost = (double)((decimal)costData.StockCost.FixedCost * ((decimal)U_WorkingHours.TotalHours));
                    U_VariableCost = (double)((decimal)costData.StockCost.VariableCost * (decimal)(U_WorkingHours.TotalHours));
                    U_ReceiptedQty = 0;
                    break;

                case RecordingTimeType.RunTime:
                    U_TimeCost = (double)((decimal)costData.RunCost.HourRate * ((decimal)U_WorkingHours.TotalHours));
                    U_FixedCost = (double)((decimal)costData.RunCost.FixedCost * ((decimal)U_WorkingHours.TotalHours));
                    U_VariableCost = (double)((decimal)costData.RunCost.VariableCost * (decimal)(U_WorkingHours.TotalHours));
                    // Only run time yields a receipted quantity; the other time types reset it to
                    // 0.
                    FillReceiptedQuantity();
                    break;

                case RecordingTimeType.SetupTime:
                    U_TimeCost = (double)((decimal)costData.SetupCost.HourRate * ((decimal)U_WorkingHours.TotalHours));
                    U_FixedCost = (double)((decimal)costData.SetupCost.FixedCost * ((decimal)U_WorkingHours.TotalHours));
                    U_VariableCost = (double)((decimal)costData.SetupCost.VariableCost * (decimal)(U_WorkingHours.TotalHours));
                    U_ReceiptedQty = 0;
                    break;
            }
            RoundCosts();
        }

        /// <summary>
        /// Rounds the three cost fields to the amount decimal places supplied by RoundingTools for
        /// this Token.
        /// </summary>
        private void RoundCosts()
        {
            RoundingTools rt = new RoundingTools(Token);
            U_TimeCost = rt.RoundToAmountDecimalPlaces(U_TimeCost);
            U_FixedCost = rt.RoundToAmountDecimalPlaces(U_FixedCost);
            U_VariableCost = rt.RoundToAmountDecimalPlaces(U_VariableCost);
        }
    }
}
