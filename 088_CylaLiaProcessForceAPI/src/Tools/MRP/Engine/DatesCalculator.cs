/*
 * Shifts MRP dates by time spans on a calendar chosen by recommendation type: Buy uses the
 * purchase calendar, every other type uses the production calendar, and lead dates use a separate
 * MrpCalendar instance. Both type calendars start as MrpCalendar. Each is replaced by a company
 * calendar, loaded from the manager's container during construction, when the configuration
 * scenario's matching holiday flag is Yes. AddDays and SubstractDays pass negative spans to each
 * other, negated, so the calendars themselves only receive non-negative spans.
 */
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.API.Tools.MRP.Rules;
using CylaLia.ProcessForce.Scheduling.Callendars;
using PostSharp.Patterns.Diagnostics;
using System;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine
{
    public class DatesCalculator : IDatesCalculator
    {
        internal ICallendar PurchaseCallendar;
        internal ICallendar ProductionCallendar;
        /// <summary>
        /// 24 hour callendar
        /// </summary>
        ICallendar _24hCallendar;
        MRPManager _manager;

        public DatesCalculator(MRPManager rPManager)
        {
            _manager = rPManager;
            _24hCallendar = new MrpCalendar();

            Configure(rPManager.Configuration);
        }

        private void Configure(CylaLia.ProcessForce.API.Documents.MRP.Scenario.IScenario configurationScenario)
        {
            PurchaseCallendar = new MrpCalendar();
            ProductionCallendar = new MrpCalendar();
            if (configurationScenario.U_ConsHolidaysProd == YesNoType.Yes || configurationScenario.U_ConsHolidaysPur == YesNoType.Yes)
            {
                // The company calendar is loaded at most once, so when both holiday flags are Yes
                // the purchase and production calendars share the same instance.
                BaseCallendar c = GetCompanyCallendar(configurationScenario);
                if (configurationScenario.U_ConsHolidaysProd == YesNoType.Yes)
                    ProductionCallendar = c as CompanyCallendar;
                if (configurationScenario.U_ConsHolidaysPur == YesNoType.Yes)
                    PurchaseCallendar = c as CompanyCallendar;
            }
        }

        private bool isPurchase(MRPType type)
        {
            return type == MRPType.Buy;
        }

        [Log]
        public DateTime AddDays(MRPType type, DateTime date, TimeSpan span)
        {
            // A negative span, for example minus two days, becomes a SubstractDays call with plus
            // two days; a zero span stays here and goes to a calendar's AddDays.
            if (span.TotalMilliseconds < 0)
                return SubstractDays(type, date, span.Negate());

            if (isPurchase(type))
                return PurchaseCallendar.AddDays(date, span);

            return ProductionCallendar.AddDays(date, span);
        }

        private BaseCallendar GetCompanyCallendar(CylaLia.ProcessForce.API.Documents.MRP.Scenario.IScenario scenario)
        {
            return (_manager.Container.GetInstance<IBaseLoader>("Calendar") as ITypedBaseLoader<BaseCallendar>).Load(scenario);
        }

        [Log]
        public DateTime SubstractDays(MRPType type, DateTime date, TimeSpan span)
        {
            if (span.TotalMilliseconds < 0)
                return AddDays(type, date, span.Negate());

            if (isPurchase(type))
                return PurchaseCallendar.SubstractDays(date, span);

            return ProductionCallendar.SubstractDays(date, span);
        }

        [Log]
        public void CalculateLeadDates(IRecommendationDatesInformation datesInformation)
        {
            // The two dates chain: InternalLeadDate is InputDate plus InternalLeadTime, and
            // LeadDate adds LeadTime on top of InternalLeadDate. Both use the lead-date calendar
            // whatever the type is.
            datesInformation.InternalLeadDate = _24hCallendar.AddDays(datesInformation.InputDate, datesInformation.InternalLeadTime);
            datesInformation.LeadDate = _24hCallendar.AddDays(datesInformation.InternalLeadDate, datesInformation.LeadTime);
        }
    }
}
