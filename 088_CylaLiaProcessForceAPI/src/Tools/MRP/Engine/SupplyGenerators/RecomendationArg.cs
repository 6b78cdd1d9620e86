/*
 * Holds an MRP recommendation's dates and fits them to a working calendar. CalculateDates sets
 * InputDate, calls the container's IDatesCalculator for lead dates and takes the start from
 * LeadDate. Unless the document already exists, it then snaps DueDate back to a working time and
 * replays the spans on the purchase or production calendar. It also clamps the start to the
 * execution day and rebuilds the later dates from that start.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.API.Tools.MRP.Rules;
using CylaLia.ProcessForce.Scheduling.Callendars;
using StructureMap;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators
{
    public class RecomendationArg : IRecommendationDatesInformation
    {
        protected IContainer _container;
        public RecomendationArg(IContainer container)
        {
            _container = container;
        }

        public string RecomendationType { get; set; }
        public DateTime DueDate { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime OriginalStartDate { get; set; }
        public TimeSpan LeadTime { get; set; }
        public TimeSpan InternalLeadTime { get; set; }
        public DateTime InputDate { get; set; }
        public DateTime InternalLeadDate { get; set; }
        public DateTime LeadDate { get; set; }
        public List<ILink> Links { get; set; }
        public IDocLine SupplyLine { get; set; }
        public decimal ConsumedQuantity { get; set; }
        public virtual void CalculateDates(IPathItem pathItem,bool forExistedDoc = false)
        {
            try
            {
                // InputDate is set before CalculateLeadDates, and LeadDate and InternalLeadDate
                // are read right after it returns.
                this.InputDate = this.DueDate;
                this._container.GetInstance<IDatesCalculator>().CalculateLeadDates(this);
                this.StartDate = this.LeadDate;
                this.OriginalStartDate = this.LeadDate;
                // Existing documents keep the calculator's dates without calendar adjustment.
                if (forExistedDoc)
                    return;
                // Spans are taken before DueDate moves; for example, due on the 10th with a start
                // on the 4th gives six days.
                TimeSpan days1 = this.DueDate - this.StartDate;
                TimeSpan days2 = this.InternalLeadDate - this.StartDate;
                ICallendar callendar = null;
                if (pathItem.Item.Type == CylaLia.ProcessForce.API.Enumerators.MRPType.Buy)
                {
                    callendar = ((_container.GetInstance<IDatesCalculator>() as DatesCalculator).PurchaseCallendar);

                }
                else
                {
                    callendar = ((_container.GetInstance<IDatesCalculator>() as DatesCalculator).ProductionCallendar);
                }
                bool callentarIsEnabled = callendar is BaseCallendar;

                DateTime executionDateTime = this._container.GetInstance<MRPManager>().ScenarioData.ExecutionDateTime;
                DateTime date = executionDateTime.Date;
                if (callentarIsEnabled)
                {
                    // Steps back one day at a time until GetNextWorkingTime leaves DueDate
                    // unchanged, so DueDate never ends later than it began.
                    while (this.DueDate != (callendar as BaseCallendar).GetNextWorkingTime(this.DueDate))
                        this.DueDate = this.DueDate.AddDays(-1.0);
                }

                this.StartDate = callendar.SubstractDays(this.DueDate, days1);
                executionDateTime = this.StartDate;

                // A start of the 4th against an execution day of the 7th moves to the 7th, or to
                // the next working time from it on a BaseCallendar.
                if (executionDateTime.Date < date.Date)
                    this.StartDate = (!(callendar is BaseCallendar) ? date : (callendar as BaseCallendar).GetNextWorkingTime(date));
                // Rebuilding both dates from the final start keeps both spans, so a clamped start
                // pushes the due date later.
                this.InternalLeadDate = callendar.AddDays(this.StartDate, days2);
                this.DueDate = callendar.AddDays(this.StartDate, days1);
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public Action<RecomendationArg> UpdateDatesInRecomendation { get; set; }

        public IDoc FinalRecomendation { get; set; }
    }
}
