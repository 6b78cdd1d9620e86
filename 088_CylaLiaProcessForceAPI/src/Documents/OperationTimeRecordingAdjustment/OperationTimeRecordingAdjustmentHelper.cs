/*
 * Copies the employee time records tied to one base line from one time recording adjustment
 * document into another, and sums the work durations of every record in a document. The copy
 * writes each field into the target collection's current line and then calls Add once per copied
 * record.
 */
using PostSharp.Patterns.Diagnostics;

using System;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    public class OperationTimeRecordingAdjustmentHelper
    {
        [Log("detailed")]
        internal static void CopyEmplyeeTimeRecording(IOperationTimeRecordingAdjustment fromUdo, IOperationTimeRecordingAdjustment toUdo, int baseLine)
        {
            // copy employee time recording
            var employeeTimeRecords = fromUdo.EmployeeTimeRecords.Where(etr => etr.U_BaseLine == baseLine);

            // Selects the last line of the target collection before any fields are written; Count
            // - 1 is -1 when the collection is empty.
            toUdo.EmployeeTimeRecords.SetCurrentLine(toUdo.EmployeeTimeRecords.Count - 1);

            foreach (var etr in employeeTimeRecords)
            {
                // Records with an employee ID of zero or less are not copied.
                if (etr.U_EmplID <= 0)
                    continue;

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
        public static TimeSpan CalcTotalWorkTime(IOperationTimeRecordingAdjustment udo)
        {
            // A document with no records returns TimeSpan.Zero.
            TimeSpan workTime = TimeSpan.Zero;

            foreach (var record in udo.EmployeeTimeRecords)
            {
                workTime += record.WorkDuration;
            }
            return workTime;
        }
    }
}
