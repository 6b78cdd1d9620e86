/*
 * Converts capacity calendar period rows between the API child object and the plugin model, in
 * both directions. ToModel reads every typed field plus U_LineNum. Update and FillNew write the
 * same fields by the same rules, and FillNewExtended first sets U_LineNum through the string
 * indexer. On each write path U_CalCode is assigned as is, while the nullable dates, times, period
 * code and availability are copied only when present, with UDFsToUdo last.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CapacityCalendar;
using CylaLia.ProcessForce.API.Documents.CapacityCalendar;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.CapacityCalendar
{
    public class CapacityCalendarPeriodsSerializer : ProcessForceUdoChildBeanSerializer<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CapacityCalendar.CapacityCalendarPeriods, ICapacityCalendarPeriods>
    {
        /// <summary>
        /// Builds a new model from the row without null checks, so each value, U_LineNum included,
        /// is copied as the row reports it.
        /// </summary>
        public override global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CapacityCalendar.CapacityCalendarPeriods ToModel(ICapacityCalendarPeriods udoChild)
        {
            var model = new global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CapacityCalendar.CapacityCalendarPeriods()
            {
                U_CalCode = udoChild.U_CalCode,
                U_CalPrdCode = udoChild.U_CalPrdCode,
                U_StartDate = udoChild.U_StartDate,
                U_StartTime = udoChild.U_StartTime,
                U_EndDate = udoChild.U_EndDate,
                U_EndTime = udoChild.U_EndTime,
                U_Availability = udoChild.U_Availability,
U_LineNum = udoChild.U_LineNum
            };

            this.UDFsToModel(udoChild, model);

            return model;
        }

        public override ICapacityCalendarPeriods Update(ICapacityCalendarPeriods udoChild, global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CapacityCalendar.CapacityCalendarPeriods model)
        {
            // Written without a null check, so a model whose U_CalCode is null clears the row's
            // calendar code, unlike the fields below.
            udoChild.U_CalCode = model.U_CalCode;
			// Each remaining field is guarded and unwrapped with .Value; e.g. a model with only
			// U_EndTime set changes U_EndTime and U_CalCode and leaves the dates, start time,
			// period code and availability untouched.
			if (model.U_CalPrdCode != null)
				udoChild.U_CalPrdCode = model.U_CalPrdCode.Value;

			if (model.U_StartDate != null)
				udoChild.U_StartDate = model.U_StartDate.Value;

			if (model.U_StartTime != null)
				udoChild.U_StartTime = model.U_StartTime.Value;

			if (model.U_EndDate != null)
				udoChild.U_EndDate = model.U_EndDate.Value;

			if (model.U_EndTime != null)
				udoChild.U_EndTime = model.U_EndTime.Value;

			if (model.U_Availability != null)
				udoChild.U_Availability = model.U_Availability.Value;
            this.UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        /// <summary>
        /// Same assignments as Update; U_LineNum is not written here, so the row keeps the line
        /// number it already has.
        /// </summary>
        public override ICapacityCalendarPeriods FillNew(ICapacityCalendarPeriods udoChild, global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CapacityCalendar.CapacityCalendarPeriods model)
        {
            udoChild.U_CalCode = model.U_CalCode;
			if (model.U_CalPrdCode != null)
				udoChild.U_CalPrdCode = model.U_CalPrdCode.Value;

			if (model.U_StartDate != null)
				udoChild.U_StartDate = model.U_StartDate.Value;

			if (model.U_StartTime != null)
				udoChild.U_StartTime = model.U_StartTime.Value;

			if (model.U_EndDate != null)
				udoChild.U_EndDate = model.U_EndDate.Value;

			if (model.U_EndTime != null)
				udoChild.U_EndTime = model.U_EndTime.Value;

			if (model.U_Availability != null)
				udoChild.U_Availability = model.U_Availability.Value;
            this.UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        protected override ICapacityCalendarPeriods FillNewExtended(ICapacityCalendarPeriods udoChild, global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CapacityCalendar.CapacityCalendarPeriods model)
        {
            // Only this path writes U_LineNum, by column name through the indexer and
            // unconditionally, before the typed fields.
            udoChild["U_LineNum"] = model.U_LineNum;
            udoChild.U_CalCode = model.U_CalCode;
			if (model.U_CalPrdCode != null)
				udoChild.U_CalPrdCode = model.U_CalPrdCode.Value;

			if (model.U_StartDate != null)
				udoChild.U_StartDate = model.U_StartDate.Value;

			if (model.U_StartTime != null)
				udoChild.U_StartTime = model.U_StartTime.Value;

			if (model.U_EndDate != null)
				udoChild.U_EndDate = model.U_EndDate.Value;

			if (model.U_EndTime != null)
				udoChild.U_EndTime = model.U_EndTime.Value;

			if (model.U_Availability != null)
				udoChild.U_Availability = model.U_Availability.Value;
            this.UDFsToUdo(udoChild, model, true);

            return udoChild;
        }
    }
}
