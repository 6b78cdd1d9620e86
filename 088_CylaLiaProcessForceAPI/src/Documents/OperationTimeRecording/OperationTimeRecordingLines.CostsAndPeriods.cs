/*
 * Computes the three cost fields of an operation time recording line and rounds them to the amount
 * decimal places. The costs come either from the resource's cost rates for the line's time type,
 * or from a query keyed by the base entry and base line number. Both cost paths also set the
 * receipted quantity: it is filled for run time and zeroed for the other time types. Further
 * members look up operation data by base entry and line, copy a changed operation status onto
 * sibling lines, expose display strings for grid binding, and define simple date-range holders.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Tools;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;


namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
    internal partial class OperationTimeRecordingLines : ChildBeans, IOperationTimeRecordingLines
    {
        [Log("detailed")]
        internal void SetCostFromResource(bool IsFillReceiptedQty = true)
        {
            // Each time type has its own cost set with an hour rate, a fixed cost and a variable
            // cost, and all three are scaled by the booked hours. For example, an hour rate of 20
            // over 1 h 30 min gives 20 × 1.5 = 30 before rounding.
            var _cost = Tools.ItemUtils.Costing.GetResourceCost(Token, U_RscCode);
            switch (U_TimeType)
            {
                case RecordingTimeType.QueueTime:
                    // The values are multiplied as decimal and then converted back to double for
                    // storage.
                    U_TimeCost = Convert.ToDouble((decimal)_cost.QueueCost.HourRate * (decimal)U_WorkingHours.TotalHours);
                    U_FixedCost = Convert.ToDouble((decimal)_cost.QueueCost.FixedCost * (decimal)U_WorkingHours.TotalHours);
                    U_VariableCost = Convert.ToDouble((decimal)_cost.QueueCost.VariableCost * (decimal)U_WorkingHours.TotalHours);
                    U_ReceiptedQty = 0;
                    break;
                case RecordingTimeType.StockTime:
                    U_TimeCost = Convert.ToDouble((decimal)_cost.StockCost.HourRate * (decimal)U_WorkingHours.TotalHours);
                    U_FixedCost = Convert.ToDouble((decimal)_cost.StockCost.FixedCost * (decimal)U_WorkingHours.TotalHours);
                    U_VariableCost = Convert.ToDouble((decimal)_cost.StockCost.VariableCost * (decimal)U_WorkingHours.TotalHours);
                    U_ReceiptedQty = 0;
                    break;
                case RecordingTimeType.RunTime:
                    U_TimeCost = Convert.ToDouble((decimal)_cost.RunCost.HourRate * (decimal)U_WorkingHours.TotalHours);
                    U_FixedCost = Convert.ToDouble((decimal)_cost.RunCost.FixedCost * (decimal)U_WorkingHours.TotalHours);
                    U_VariableCost = Convert.ToDouble((decimal)_cost.RunCost.VariableCost * (decimal)U_WorkingHours.TotalHours);
                    // Callers can pass false to keep the existing receipted quantity for run time.
                    // The other time types always reset it to 0.
                    if (IsFillReceiptedQty)
                    {
                        this.FillReceiptedQuantity();
                    }
                    break;
                case RecordingTimeType.SetupTime:
                    U_TimeCost = Convert.ToDouble((decimal)_cost.SetupCost.HourRate * (decimal)U_WorkingHours.TotalHours);
                    U_FixedCost = Convert.ToDouble((decimal)_cost.SetupCost.FixedCost * (decimal)U_WorkingHours.TotalHours);
                    U_VariableCost = Convert.ToDouble((decimal)_cost.SetupCost.VariableCost * (decimal)U_WorkingHours.TotalHours);
                    U_ReceiptedQty = 0;
                    break;
            }
            // Rounding also runs when U_TimeType matches no case, in which case the previous costs
            // are rounded unchanged.
            RoundCosts();
        }

        void RoundCosts()
        {
            // The number of decimal places comes from the RoundingTools built on the current
            // Token.
            RoundingTools roundingTools = new RoundingTools(Token);
            this.U_TimeCost = roundingTools.RoundToAmountDecimalPlaces(U_TimeCost);
            this.U_FixedCost = roundingTools.RoundToAmountDecimalPlaces(U_FixedCost);
            this.U_VariableCost = roundingTools.RoundToAmountDecimalPlaces(U_VariableCost);
        }

        private void SetCostFromMOR()
        {
            char TimeType = CylaLia.ProcessForce.API.Tools.TimeBookingTools.GetCharTimeType(U_TimeType);
            // The query takes fractional hours, for example 5400 seconds becomes 1.5.
            double time = this.U_WorkingHours.TotalSeconds / 3600;
            using (CTRecordset resultset = Queries.Query.SystemQueries.GetCostForResourceLine(Token, this.U_BaseLineNum, this.U_BaseEntry, time, TimeType.ToString()))
            {
                // Only the first row is read. With no rows the three costs keep their previous
                // values and are not rounded.
                if (resultset.RecordCount > 0)
                {
                    resultset.MoveFirst();
                    U_TimeCost = resultset.Fields.Item("TimeCost").Value;
                    U_FixedCost = resultset.Fields.Item("FixedCost").Value;
                    U_VariableCost = resultset.Fields.Item("VariableCost").Value;
                    RoundCosts();
                    resultset.MoveNext();
                }

                // The receipted quantity is handled whether or not a cost row was found.
                if (U_TimeType == RecordingTimeType.RunTime)
                {
                    FillReceiptedQuantity();
                }
                else
                    U_ReceiptedQty = 0;
            }
        }

        [Log("detailed")]
        internal List<int> GetResourceLineNumsForCurenntOperation()
        {
            using (var resultset = Queries.Query.TechnologyQueries.GetLineNumsForOperation(Token, U_BaseEntry, U_BaseLineNum))
            {
                List<int> result = new List<int>();
                // The loop is bounded by RecordCount and advances with MoveNext, reading column 0
                // of each row. No rows yields an empty list.
                for (int i = 0; i < resultset.RecordCount; i++)
                {
                    result.Add((int)resultset.Fields.Item(0).Value);
                    resultset.MoveNext();
                }
                return result;
            }
        }
        private void OperationTimeRecordingLines_OperationStatusChanged(object sender, EventArgs e)
        {
            try
            {
                // Events stay off while the sibling lines are updated. The finally block then sets
                // them to true, whatever their earlier value was.
                RaiseEvents = false;
                var owner = BaseUdo as OperationTimeRecording;
                var resourceLines = GetResourceLineNumsForCurenntOperation();
                // Sibling lines match when they share this line's base entry and their base line
                // number is one of the operation's resource lines. This line is included if it
                // matches.
                foreach (var rscLine in owner.Lines.Where(p => p.U_BaseEntry == _u_BaseEntry && resourceLines.Contains(p.U_BaseLineNum)))
                {
                    ((OperationTimeRecordingLines)rscLine)._operationstatus = OperationStatus;
                }
            }
            finally
            {
                RaiseEvents = true;
            }
        }

        private string GetOperationStatus()
        {
            using (var resultset = Queries.Query.TechnologyQueries.GetOperationStatus(Token, U_BaseEntry, U_BaseLineNum))
            {
                // When no status row exists, an empty string is returned instead of a value.
                if (resultset.RecordCount == 0) return string.Empty;
                else return resultset.Fields.Item(0).Value;
            }
        }

        public string DsRowNum
        {
            // CurrentPos is zero-based, so the first row displays as "1".
            get { return (this.CurrentPos + 1).ToString(); }
        }

        public string EditDuration
        {
            // Days are folded into the hour part, while minutes and seconds are padded to two
            // digits. For example, 1 day, 2 h, 5 min and 3 s gives "26:05:03".
            get { return string.Format("{0}:{1:D2}:{2:D2}", U_WorkingHours.Days * 24 + U_WorkingHours.Hours, U_WorkingHours.Minutes, U_WorkingHours.Seconds); }
        }
        public string EditEffort
        {
            get { return string.Format("{0}:{1:D2}:{2:D2}", U_Effort.Days * 24 + U_Effort.Hours, U_Effort.Minutes, U_Effort.Seconds); }
        }

        public string OperationName
        {
            get
            {
                // The name is queried on every get. An empty code gives an empty string without a
                // lookup.
                if (!String.IsNullOrEmpty(U_OprCode))
                    return Tools.ItemUtils.Technology.GetOperationName(Token, U_OprCode);
                else
                    return string.Empty;

            }
        }

        public int OperationSequence
        {
            get
            {
                // A base entry or line number of zero or less, or a missing row, gives a sequence
                // of 0.
                if (U_BaseEntry <= 0 || U_BaseLineNum <= 0) return 0;
                using (var resultSet = Queries.Query.TechnologyQueries.GetOperationSequence(Token, U_BaseEntry, U_BaseLineNum))
                {
                    if (resultSet.RecordCount == 0) return 0;
                    return resultSet.Fields.Item(0).Value;
                }
            }
        }

        public string ResourceName
        {
            get
            {
                // Like OperationName, the name is looked up on every access, and an empty code
                // returns an empty string.
                if (!String.IsNullOrEmpty(U_RscCode))
                    return Tools.ItemUtils.Technology.GetResourceName(Token, U_RscCode);
                else
                    return string.Empty;

            }
        }

        public override bool IsRowFilled()
        {
            // Only the resource code decides whether the row counts as filled.
            var result = !String.IsNullOrEmpty(U_RscCode);
            return result;
        }

        /// <summary>
        /// Holds a start and end DateTime. The constructor does not check their order.
        /// </summary>
        internal class TimePeriod
        {

            public TimePeriod(DateTime start, DateTime end)
            {
                startDate = start;
                endDate = end;
            }

            public DateTime startDate { get; set; }
            public DateTime endDate { get; set; }
        }

        internal class CalendarPeriod : TimePeriod
        {
            /// <summary>
            /// Set from the constructor argument rather than derived from the start date, so the
            /// two are not checked against each other.
            /// </summary>
            public System.DayOfWeek dayOfWeek { get; set; }


            public CalendarPeriod(DateTime start,
                                  DateTime end,
                                  DayOfWeek dayofWeek) : base(start, end)
            {
                dayOfWeek = dayofWeek;
            }
        }
    }
}
