/*
 * Schedules a production recommendation on the production calendar whatever the path item is.
 * CalculateDates snaps DueDate to a working time before the lead calculation, then swaps roles.
 * The calculator's internal lead date becomes DueDate, and the snapped requested date becomes
 * InternalLeadDate. The start is walked back from the requested date, clamped to the execution
 * day, and both dates are rebuilt forward from it.
 */
using System;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.Scheduling.Callendars;
using StructureMap;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators.RecomendationArguments
{
    public class ProductionRecomendationArg:RecomendationArg, IItem
    {
        public ProductionRecomendationArg(IContainer container) : base(container)
        {
        }

        /// <summary>
        /// pathItem and forExistedDoc are not read, so existing documents are re-planned too.
        /// </summary>
        public override void CalculateDates(IPathItem pathItem,bool forExistedDoc = false)
        {
            try
            {
                var productionCallendar = ((_container.GetInstance<IDatesCalculator>() as DatesCalculator).ProductionCallendar);

                bool callentarIsEnabled = productionCallendar is BaseCallendar;

                DateTime executionDateTime = this._container.GetInstance<MRPManager>().ScenarioData.ExecutionDateTime;
                DateTime date = executionDateTime.Date;
                if (callentarIsEnabled)
                {
                    while (this.DueDate != (productionCallendar as BaseCallendar).GetNextWorkingTime(this.DueDate))
                        this.DueDate = this.DueDate.AddDays(-1.0);
                }
                // Because snapping happens first, InputDate receives the working-time due date.
                this.InputDate = this.DueDate;
                this._container.GetInstance<IDatesCalculator>().CalculateLeadDates((RecomendationArg)this);
                this.StartDate = this.LeadDate;
                this.OriginalStartDate = this.LeadDate;
                // InputDate still holds the requested date after DueDate is overwritten, which
                // lets InternalLeadDate take that date on the next line.
                this.DueDate = this.InternalLeadDate;
                this.InternalLeadDate = this.InputDate;
                TimeSpan timeSpan1 = this.DueDate - this.StartDate;
                TimeSpan timeSpan2 = this.InternalLeadDate - this.StartDate;
                // Walking back timeSpan2 from the requested date replays the start on the
                // calendar; for example, a request on the 10th with a start on the 4th goes six
                // days back from the 10th.
                this.StartDate = productionCallendar.SubstractDays(this.InternalLeadDate, timeSpan2);
                executionDateTime = this.StartDate;
                if (executionDateTime.Date < date.Date)
                    this.StartDate = (!(productionCallendar is BaseCallendar) ? date : (productionCallendar as BaseCallendar).GetNextWorkingTime(date));
                this.DueDate = productionCallendar.AddDays(this.StartDate, timeSpan1);
                this.InternalLeadDate = productionCallendar.AddDays(this.StartDate, timeSpan2);
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public decimal Quantity { get; set; }
        public string ItemCode { get; set; }
        public string Revision { get; set; }
        public string WhsCode { get; set; }
    }
}
