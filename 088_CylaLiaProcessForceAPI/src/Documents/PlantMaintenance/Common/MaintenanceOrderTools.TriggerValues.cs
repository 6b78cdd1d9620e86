/*
 * Computes when maintenance is next due, either by date or by meter reading, and when the warning
 * for that due point starts. Each due point is found by stepping forward from a base by a fixed
 * interval until it passes the comparison value. Each trigger point backs off from the due point
 * by a warning amount. If that backs off to before the comparison value, the trigger is the due
 * point itself. The date and meter pairs follow the same pattern and share no state.
 */
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common
{
    internal partial class MaintenanceOrderTools
    {
        /// <summary>
        /// Returns the first step past compareDate, so the result is always strictly later than
        /// compareDate unless an early exit applies. For example, base day 10, every 7 days and
        /// compare day 20 steps to 17, then 24, and returns day 24.
        /// </summary>
        internal static DateTime? GetRequiredDate(string token, DateTime baseDate, DateTime compareDate, int performEvery, PerformEveryType performEveryType)
        {
            DateTime requiredDate = baseDate;

            // A zero interval would never advance the loop, so it returns the base unchanged, as
            // do bases before the cutoff.
            if (baseDate < new DateTime(2000, 1, 1) || performEvery == 0)
                return requiredDate;

            // The comparison is >=, so a due date equal to compareDate is pushed one more interval
            // forward.
            while (compareDate >= requiredDate)
            {
                switch (performEveryType)
                {
                    case PerformEveryType.Minutes:
                        requiredDate = requiredDate.AddMinutes(performEvery);
                        break;
                    case PerformEveryType.Hours:
                        requiredDate = requiredDate.AddHours(performEvery);
                        break;
                    case PerformEveryType.Days:
                        requiredDate = requiredDate.AddDays(performEvery);
                        break;
                    case PerformEveryType.Months:
                        requiredDate = requiredDate.AddMonths(performEvery);
                        break;
                    case PerformEveryType.Years:
                        requiredDate = requiredDate.AddYears(performEvery);
                        break;
                    // An unrecognised unit returns null rather than looping without progress.
                    default:
                        return null;
                }
            }

            return requiredDate;
        }

        /// <summary>
        /// The warning date is requiredDate moved back by freqWarning units. An unrecognised unit
        /// leaves it null, and null is returned.
        /// </summary>
        internal static DateTime? GetCurrentTriggerDate(string token, DateTime requiredDate, DateTime compareDate, int freqWarning, FrequencyWarningType freqWarningType)
        {
            DateTime? currentDate = null;

            if (requiredDate < new DateTime(2000, 1, 1))
                return currentDate;

            // The negated value lets the Add* calls move backwards in time.
            int freqVal = (0 - freqWarning);

            switch (freqWarningType)
            {
                case FrequencyWarningType.Minutes:
                    currentDate = requiredDate.AddMinutes(freqVal);
                    break;
                case FrequencyWarningType.Hours:
                    currentDate = requiredDate.AddHours(freqVal);
                    break;
                case FrequencyWarningType.Days:
                    currentDate = requiredDate.AddDays(freqVal);
                    break;
                case FrequencyWarningType.Months:
                    currentDate = requiredDate.AddMonths(freqVal);
                    break;
                case FrequencyWarningType.Years:
                    currentDate = requiredDate.AddYears(freqVal);
                    break;
            }

            // When the warning date is already earlier than compareDate, the due date is used
            // instead. An equal date keeps the warning date.
            if (currentDate != null && (DateTime)currentDate < compareDate)
                currentDate = requiredDate;

            return currentDate;
        }

        /// <summary>
        /// This is the meter counterpart of GetRequiredDate. For example, base 100, interval 50 and
        /// compare 180 steps to 150, then 200, and returns 200.
        /// </summary>
        internal static double GetRequiredMeterValue(double baseValue, double compareValue, double meterInterval)
        {
            double requiredValue = baseValue;

            if (meterInterval == 0)
                return requiredValue;

            while (compareValue >= requiredValue)
                requiredValue = requiredValue + meterInterval;

            return requiredValue;
        }

        /// <summary>
        /// For example, required 200 and warning 30 gives 170.
        /// </summary>
        internal static double GetCurrentTriggerMeterValue(double requiredValue, double compareValue, double meterWarning)
        {
            double currentValue = requiredValue - meterWarning;
            // With compare 180, 170 is below it, so 200 is returned.
            if (currentValue < compareValue)
                currentValue = requiredValue;
            return currentValue;
        }
    }
}
