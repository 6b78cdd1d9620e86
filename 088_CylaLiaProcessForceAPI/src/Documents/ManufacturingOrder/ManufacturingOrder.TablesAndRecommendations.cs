/*
 * Adds the manufacturing order's child table accessors and the logic that fills its recommendation
 * start and end dates. Each table property reads or replaces the current child object stored under
 * a fixed key in Childs. When the BOM code changes, counters and mappings are reset, the bill of
 * materials is copied, priority and status are reset, operations are recalculated, and
 * FillRecommendationDates runs last so it sees the copied item rows. Recommendation dates are
 * planned forward from the company's current time or backward from the required date, using the
 * item lead time corrected by the holiday calendar. They are then copied to each filled item row
 * before UpdatePlannedDates runs.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.UI.Tools;
using CylaLia.ProcessForce.API.Tools.MRP;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.Scheduling.Task;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Data;
using System.Linq;
using System.Security;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder
    {
        public IManufacturingOrderAttachments Attachments
        {
            // Because of the "as" casts, the getter yields null when the current child under the
            // key does not implement the interface, and the setter stores null when the value is
            // not a ChildBeans; the other table properties below follow the same pattern.
            get { return Childs["Attchmts"].CurrentChild as IManufacturingOrderAttachments; }
            set { Childs["Attchmts"].CurrentChild = value as ChildBeans; }
        }
        public IManufacturingOrderSalesOrders SalesOrders
        {
            get { return Childs["SalesOrd"].CurrentChild as IManufacturingOrderSalesOrders; }
            set { Childs["SalesOrd"].CurrentChild = value as ChildBeans; }
        }

        public IManufacturingOrderRoutingOperations RoutingOperations
        {
            get { return Childs["Operation"].CurrentChild as IManufacturingOrderRoutingOperations; }
            set { Childs["Operation"].CurrentChild = value as ChildBeans; }
        }

        public IManufacturingOrderRoutingOperationRelations RoutingOperationRelations
        {
            get { return Childs["OprRel"].CurrentChild as IManufacturingOrderRoutingOperationRelations; }
            set { Childs["OprRel"].CurrentChild = value as ChildBeans; }
        }

        public IManufacturingOrderRoutingOperationResources RoutingOperationResources
        {
            get { return Childs["RtgOprResource"].CurrentChild as IManufacturingOrderRoutingOperationResources; }
            set { Childs["RtgOprResource"].CurrentChild = value as ChildBeans; }
        }

        public IManufacturingOrderRoutingOperationProperties RoutingOperationProperties
        {
            get { return Childs["RtgOprProperties"].CurrentChild as IManufacturingOrderRoutingOperationProperties; }
            set { Childs["RtgOprProperties"].CurrentChild = value as ChildBeans; }
        }

        public IManufacturingOrderRoutingOperationResourceProperties RoutingOperationResourceProperties
        {
            get { return Childs["RtgOprRscPrp"].CurrentChild as IManufacturingOrderRoutingOperationResourceProperties; }
            set { Childs["RtgOprRscPrp"].CurrentChild = value as ChildBeans; }
        }

        public IManufacturingOrderRoutingOperationInputOutput RoutingOperationInputOutput
        {
            get { return Childs["RtgOprInOut"].CurrentChild as IManufacturingOrderRoutingOperationInputOutput; }
            set { Childs["RtgOprInOut"].CurrentChild = value as ChildBeans; }
        }
        public IManufacturingOrderRoutingOperationInputOutputProperties RoutingOperationInputOutputProperties
        {
            get { return Childs["RtgOprIOPrp"].CurrentChild as IManufacturingOrderRoutingOperationInputOutputProperties; }
            set { Childs["RtgOprIOPrp"].CurrentChild = value as ChildBeans; }
        }

        public IManufacturingOrderOperationTimes OperationTimes
        {
            get { return Childs["OperationTimes"].CurrentChild as IManufacturingOrderOperationTimes; }
            set { Childs["OperationTimes"].CurrentChild = value as ChildBeans; }
        }

        private  void ManufacturingOrder_SeriesChanged(object sender, EventArgs e)
        {
            // Outside UI mode the handler leaves DocNum unchanged.
            if (FieldDictionary.DataManager.GetMode() != "UI")
            {
                return;
            }

            QueryManager queryManager = new QueryManager();
            queryManager.SimpleTableName = "NNM1";
            queryManager.SetSimpleResultFields("NextNumber");
            queryManager.SetSimpleWhereFields("Series");

            using (var rec = queryManager.ExecuteSimpleParameters(this.Token, this.Series))
            {
                // Reads NextNumber from the NNM1 row whose Series matches this order's series and
                // casts it to int for the document number.
                this.DocNum = (int)rec.Fields.Item("NextNumber").Value;
            }
        }
        private void ManufacturingOrder_U_BOMCodeChanged(object sender, EventArgs e)
        {
            try
            {
                // The flag stays set for the whole copy and recalculation, and the finally block
                // clears it even if a step throws.
                copy = true;

                // Counters and the custom operation code mapping are reset before
                // CopyBillOfMaterials, so the copy starts from zero counters and an empty mapping.
                previousItemsSequenceNumber = 0;
                previousCoproductsSequenceNumber = 0;
                previousScrapsSequenceNumber = 0;
                previousPhantomsSequenceNumber = 0;
                this.routingOperationCode = 0;
                this.routingCustomOperationCodeMapping.Clear();

                CopyBillOfMaterials(U_BOMCode);

                U_Priority = GetDefaultPriority();
                U_Status = ManufacturingOrderStatus.NotScheduled;
                // U_Status is marked as changed by hand right after the assignment.
                FieldDictionary["U_Status"].IsValueChanged = true;

                RecalculateOperationResult(false);

                // Runs after the copy so the item rows it dates are the ones just copied from the
                // BOM.
                this.FillRecommendationDates();

            }
            finally
            {
                copy = false;
            }
        }
        public void TrySetRecommendationEndDate()
        {

            // The flag is consumed once: it is cleared after use, so a second call does nothing
            // until it is set again.
            if (this.IsUpdateRecomendationEndDateAfterUpdateReqDate)
            {
                this.U_RecommendationEndDate = this.U_RequiredDate;
                this.U_RecommendationEndTime = this.U_RequiredTime;
                this.RecalculateRecommendationStartFromEnd();
                this.IsUpdateRecomendationEndDateAfterUpdateReqDate = false;
            }
        }
        public bool IsNeededToSetRecommendationEndDate()
        {
            string command = "@CT_PF_CONFIG";
            string predicate = "U_UpdateRecEndAfterChangeReqDate";
            // Only a "Y" in any letter case returns true; any other value, including null, returns
            // false.
            return "Y".Equals(CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(Token, command, predicate), StringComparison.InvariantCultureIgnoreCase);

        }
        public void FillRecommendationDates()
        {
            
                // Because && binds tighter than ||, this returns when the item code or revision is
                // empty, or when both recommendation dates are already valid; a valid start date
                // with an invalid end date still recalculates.
                if(string.IsNullOrEmpty(U_ItemCode)||string.IsNullOrEmpty(U_Revision) ||DateAndTimeConversionsToolClass.IsValidDate(this.U_RecommendationStartDate) &&DateAndTimeConversionsToolClass.IsValidDate(this.U_RecommendationEndDate))
            {
                return;
                }
            var totalLeadTimeInDays = GetItemLeadTime(U_ItemCode,U_Revision);
            // DateTime.MinValue in U_RequiredDate means no due date was given.
            var dueDateProvided = this.U_RequiredDate != DateTime.MinValue;
            var now=ConnectionHolder.GetCompanyDateTime(Token);
            var calendar = DataProvider.SapCalendar;
            // First case: a new, unscheduled order without a due date is planned forward from the
            // company's current time.
            if (this.U_IsRescheduled==YesNoType.No&&
                this.U_Status==ManufacturingOrderStatus.NotScheduled && 
                !dueDateProvided)
            {
                this.U_RecommendationStartDate = now.Date;
                this.U_RecommendationStartTime = now;
                var leadTimeSpan = calendar.CorrectTimeSpanWithHolidayCallendar(this.U_RecommendationStartTime, TimeSpan.FromDays(totalLeadTimeInDays), true);
                // The end date is the day the end time falls on. With now at 10:30 and a 2-day span,
                // the end date is midnight two days on and the end time is 10:30 that day; a span the
                // calendar cuts to the end of today ends at midnight of tomorrow.
                this.U_RecommendationEndDate = (now + leadTimeSpan).Date;
                this.U_RecommendationEndTime = now + leadTimeSpan;
                // Only filled rows are dated, and each gets the header's start and end dates.
                foreach (var item in Items.Where(l => (l as ChildBeans).IsRowFilled()))
                {
                    item.U_StartDate = this.U_RecommendationStartDate;
                    item.U_EndDate = this.U_RecommendationEndDate;
                }
                UpdatePlannedDates();
                return;
            }

            if (this.U_IsRescheduled == YesNoType.No & dueDateProvided)
            {
                if (this.U_SchedulingMtd == PF_MORSchedulingMthd.Backward)
                {
                    this.U_RecommendationEndDate = this.U_RequiredDate;
                    // Without a required time, the required date itself becomes the end time.
                    this.U_RecommendationEndTime = this.U_RequiredTime != DateTime.MinValue ? this.U_RequiredTime : this.U_RequiredDate;
                    // The last argument is false here, when counting back from the required date,
                    // and true in the forward branches, which count on from now.
                    var leadTimeSpan = calendar.CorrectTimeSpanWithHolidayCallendar(this.U_RequiredDate, TimeSpan.FromDays(totalLeadTimeInDays), false);
                    this.U_RecommendationStartDate = this.U_RequiredDate.Date - leadTimeSpan;
                    // Start time takes its clock from the end time: with a required date of the
                    // 10th, an end time of 14:30 and a 3-day span the calendar leaves unchanged,
                    // the start is the 7th and the start time the 7th at 14:30.
                    this.U_RecommendationStartTime =new DateTime(this.U_RecommendationStartDate.Year, this.U_RecommendationStartDate.Month, this.U_RecommendationStartDate.Day, this.U_RecommendationEndTime.Hour, this.U_RecommendationEndTime.Minute,0);
                    foreach (var item in Items.Where(l => (l as ChildBeans).IsRowFilled()))
                    {
                        item.U_StartDate = this.U_RecommendationStartDate;
                        item.U_EndDate = this.U_RecommendationEndDate;
                    }
                    UpdatePlannedDates();
                    return;
                }
                // Forward planning with a due date ignores the required date and starts from now;
                // unlike the other branches it does not return, so UpdatePlannedDates runs at the
                // end of the method.
                if (this.U_SchedulingMtd == PF_MORSchedulingMthd.Forward)
                {
                    this.U_RecommendationStartDate = now.Date;
                    this.U_RecommendationStartTime = now;
                    var leadTimeSpan = calendar.CorrectTimeSpanWithHolidayCallendar(now, TimeSpan.FromDays(totalLeadTimeInDays), true);
                    this.U_RecommendationEndDate = (now + leadTimeSpan).Date;
                    this.U_RecommendationEndTime = now + leadTimeSpan;
                    foreach (var item in Items.Where(l => (l as ChildBeans).IsRowFilled()))
                    {
                        item.U_StartDate = this.U_RecommendationStartDate;
                        item.U_EndDate = this.U_RecommendationEndDate;
                    }
                }

            }
            // Also reached when the order is rescheduled, when an order without a due date is no
            // longer NotScheduled, or when the scheduling method is neither Backward nor Forward;
            // in those cases no dates are changed before the update.
            UpdatePlannedDates();
        }

        /// <summary>
        /// Recomputes the start backward from the stored recommendation end date, for use after
        /// TrySetRecommendationEndDate copies the required date into it; it does nothing without an
        /// item code, a revision or a valid end date.
        /// </summary>
        private void RecalculateRecommendationStartFromEnd()
        {
            if (string.IsNullOrEmpty(U_ItemCode) || string.IsNullOrEmpty(U_Revision) || !DateAndTimeConversionsToolClass.IsValidDate(this.U_RecommendationEndDate)) return;

            var totalLeadTimeInDays = GetItemLeadTime(U_ItemCode, U_Revision);
            var calendar = DataProvider.SapCalendar;
            var now = ConnectionHolder.GetCompanyDateTime(Token);
            // The span is counted back from the end date, and the start time again takes the hour
            // and minute of the end time, as in the backward branch of FillRecommendationDates.
            var leadTimeSpan = calendar.CorrectTimeSpanWithHolidayCallendar(this.U_RecommendationEndDate, TimeSpan.FromDays(totalLeadTimeInDays), false);
            this.U_RecommendationStartDate = this.U_RecommendationEndDate.Date-leadTimeSpan;
            this.U_RecommendationStartTime = new DateTime( this.U_RecommendationStartDate.Year, this.U_RecommendationStartDate.Month, this.U_RecommendationStartDate.Day, this.U_RecommendationEndTime.Hour, this.U_RecommendationEndTime.Minute,0);
            foreach (var item in Items.Where(l => (l as ChildBeans).IsRowFilled()))
            {
                item.U_StartDate = this.U_RecommendationStartDate;
                item.U_EndDate = this.U_RecommendationEndDate;
            }
            UpdatePlannedDates();
            return;
        }

        /// <summary>
        /// The default priority comes from the data provider; the BOM change handler uses it to
        /// reset U_Priority.
        /// </summary>
        private int GetDefaultPriority()
        {
            return this.DataProvider.GetDefaultPriority();
        }
    }
}
