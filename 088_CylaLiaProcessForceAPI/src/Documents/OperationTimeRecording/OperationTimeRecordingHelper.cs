/*
 * Copies one base line's employee time rows from one time-recording object into another, and sums
 * the work durations of all employee time rows on an object.
 */
using System;
using System.Linq;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
    public class OperationTimeRecordingHelper
    {

        [Log("detailed")]
        internal static void CopyEmplyeeTimeRecording(IOperationTimeRecording fromUdo, IOperationTimeRecording toUdo, int baseLine)
        {
            // This LINQ filter is lazy and is only evaluated when the loop below runs.
            var records = fromUdo.EmployeeTimeRecords.Where(etr => etr.U_BaseLine == baseLine);

            toUdo.EmployeeTimeRecords.SetCurrentLine(toUdo.EmployeeTimeRecords.Count - 1);

            foreach (var etr in records)
            {
                // Rows whose employee ID is zero or negative are skipped, so no row is added for
                // them.
                if (etr.U_EmplID <= 0) continue;
                toUdo.EmployeeTimeRecords.U_BaseLine = etr.U_BaseLine;
                toUdo.EmployeeTimeRecords.U_DateFrom = etr.U_DateFrom;
                toUdo.EmployeeTimeRecords.U_DateTo = etr.U_DateTo;
                toUdo.EmployeeTimeRecords.U_EmplID = etr.U_EmplID;
                toUdo.EmployeeTimeRecords.U_TimeFrom = etr.U_TimeFrom;
                toUdo.EmployeeTimeRecords.U_TimeTo = etr.U_TimeTo;
                toUdo.EmployeeTimeRecords.U_TeamCode = etr.U_TeamCode;

                toUdo.EmployeeTimeRecords.Add();
            }
        }

        [Log("extreeme")]
        public static TimeSpan CalcTotalWorkTime(IOperationTimeRecording udo)
        {
            var total = TimeSpan.Zero;
            // An empty collection yields TimeSpan.Zero; for example, rows of 1h30m and 45m give
            // 2h15m.
            foreach (var etr in udo.EmployeeTimeRecords)
                total += etr.WorkDuration;
            return total;
        }
    }
}
