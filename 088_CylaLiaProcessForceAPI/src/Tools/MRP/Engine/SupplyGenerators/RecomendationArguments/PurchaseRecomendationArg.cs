/*
 * Plans a purchase recommendation's dates: CalculateDates takes the requested due date, gets lead
 * dates from the container's IDatesCalculator, then rebuilds start, due and internal lead dates on
 * the purchase calendar, moving a past start up to the scenario's execution day.
 */
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.Scheduling.Callendars;
using PostSharp.Patterns.Diagnostics;
using StructureMap;
using System;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators.RecomendationArguments
{
    public class PurchaseRecomendationArg : RecomendationArg, IItem
    {
        public PurchaseRecomendationArg(IContainer container) : base(container)
        {

        }
        [Log]
        public override void CalculateDates(IPathItem pathItem, bool forExistedDoc = false)
        {
            try
            {
                // Keeps the requested due date, since DueDate is overwritten next.
                InputDate = DueDate;
                _container.GetInstance<IDatesCalculator>().CalculateLeadDates(this);
                StartDate = LeadDate;
                OriginalStartDate = LeadDate;

                DueDate = InternalLeadDate;
                InternalLeadDate = InputDate;
                // Spans from the first start: lead time to the calculated due date, safety time to
                // the requested date.
                var dataSpanLeadTime = DueDate - StartDate;
                var dataSpanSafetyTime = InternalLeadDate - StartDate;
                var callendar = (_container.GetInstance<IDatesCalculator>() as DatesCalculator).PurchaseCallendar;
                var basecallendar = callendar as BaseCallendar;
                DateTime currentDateTime = _container.GetInstance<MRPManager>().ScenarioData.ExecutionDateTime;
                var currentDate = currentDateTime.Date;

                if (basecallendar != null)
                    while (DueDate != basecallendar.GetNextWorkingTime(DueDate))
                        DueDate = DueDate.AddDays(-1);

                // Start steps the safety span back from the requested date.
                StartDate = callendar.SubstractDays(InternalLeadDate, dataSpanSafetyTime);

                // E.g. a start three days past becomes the execution day, or its next working time
                // with a BaseCallendar.
                if (StartDate.Date < currentDate.Date)
                    StartDate = basecallendar != null ? basecallendar.GetNextWorkingTime(currentDate) : currentDate;

                // Both dates are rebuilt forward from the final start.
                DueDate = callendar.AddDays(StartDate, dataSpanLeadTime);
                InternalLeadDate = callendar.AddDays(StartDate, dataSpanSafetyTime);

            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Plain values carried with the recommendation; CalculateDates does not read them.
        /// </summary>
        public decimal Quantity { get; set; }
        public string ItemCode { get; set; }
        public string Revision { get; set; }
        public string WhsCode { get; set; }

        public string CardCode {get; set;}
        public string Address { get; set; }
        public string ShipiingType {get; set;}

    }
}
