/*
 * Builds report lines for the selected employee from PDC tile rows whose start date falls between
 * Start and End. Each row can add a start line, an end line, or both to the shared Lines
 * collection. Dates arrive as yyyyMMdd strings and times as HHMM numbers, and they are combined
 * into DateTime values. SelectedEmployee, Start and End must be set before the call.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using Newtonsoft.Json.Linq;

namespace CylaLia.PDC.Data.Model
{
    internal partial class EmployeeReportModel : System.ComponentModel.INotifyPropertyChanged
    {
        private void GetPDCTiles()
        {
            // The filter uses only the start date, formatted to the day, so both bounds are
            // inclusive whatever time of day Start and End carry. Result blocks until the query
            // finishes.
            var PDCTiles = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(
                "SELECT t0.\"Code\", t1.\"U_StartDate\", t1.\"U_StartTime\", t1.\"U_EndDate\", t1.\"U_EndTime\", t1.\"Object\", t0.\"U_BaseNum\", t0.\"U_OprCode\", t0.\"U_OprName\", t0.\"U_RscCode\", rsc.\"U_RscName\", t0.\"U_RscLine\", t1.\"U_Type\" FROM \"@CT_PF_TRT1\" t1 INNER JOIN \"@CT_PF_OTRT\" t0 on t0.\"Code\" = t1.\"Code\" INNER JOIN \"@CT_PF_ORSC\" rsc on rsc.\"U_RscCode\" = t0.\"U_RscCode\"" +
                string.Format(" WHERE t0.\"U_EmplID\" = {0} AND t1.\"U_StartDate\" >= '{1}' AND t1.\"U_StartDate\" <= '{2}'",
                SelectedEmployee.EmpID,
                Start.ToString("yyyy-MM-dd"),
                End.ToString("yyyy-MM-dd"))).Result;

            foreach (var pdcTile in PDCTiles)
            {
                // DateTime.MinValue marks a missing date, and the later checks test against it.
                DateTime tileStartDateTime = DateTime.MinValue;
                DateTime tileFinishDateTime = DateTime.MinValue;
                if (!string.IsNullOrEmpty(pdcTile.U_StartDate.Value))
                {
                    tileStartDateTime =
                        DateTime.ParseExact(pdcTile.U_StartDate.Value, "yyyyMMdd",
                            System.Globalization.CultureInfo.InvariantCulture);
                }
                if (!string.IsNullOrEmpty(pdcTile.U_EndDate.Value))
                {
                    tileFinishDateTime =
                        DateTime.ParseExact(pdcTile.U_EndDate.Value, "yyyyMMdd",
                            System.Globalization.CultureInfo.InvariantCulture);
                }
                // Times are applied only when a start date exists. The end time is added inside
                // this block as well.
                if (tileStartDateTime != DateTime.MinValue)
                {
                    // An HHMM value such as 1430 splits by integer division into 14 hours, and the
                    // remainder gives 30 minutes, so the result is 14:30. An empty or non-numeric
                    // time makes int.Parse throw.
                    int pdcTileTime = int.Parse(pdcTile.U_StartTime.Value);
                    tileStartDateTime = tileStartDateTime.AddHours(Math.Floor((double)(pdcTileTime / 100)));
                    tileStartDateTime = tileStartDateTime.AddMinutes(pdcTileTime % 100);
                    if (tileFinishDateTime != DateTime.MinValue)
                    {
                        pdcTileTime = int.Parse(pdcTile.U_EndTime.Value);
                        tileFinishDateTime = tileFinishDateTime.AddHours(Math.Floor((double)(pdcTileTime / 100)));
                        tileFinishDateTime = tileFinishDateTime.AddMinutes(pdcTileTime % 100);
                    }
                    EmployeeReportLine rTileStart = new EmployeeReportLine();
                    rTileStart.Date = tileStartDateTime;
                    // Any type other than "R" is reported as setup.
                    if (pdcTile.U_Type.Value == "R")
                    {
                        rTileStart.Action = "Start Run";
                    }
                    else
                        rTileStart.Action = "Start Setup";
                    rTileStart.Type = "PDC tile";
                    rTileStart.Identifier = pdcTile.Code.Value;
                    // MOR and LineNum come from text columns, so a non-numeric value throws here
                    // and stops the whole loop.
                    rTileStart.MOR = int.Parse(pdcTile.U_BaseNum.Value);
                    rTileStart.Operation = string.Format("{0} - {1}", pdcTile.U_OprCode.Value, pdcTile.U_OprName.Value);
                    rTileStart.Resource = string.Format("{0} - {1}", pdcTile.U_RscCode.Value, pdcTile.U_RscName.Value);
                    rTileStart.LineNum = int.Parse(pdcTile.U_RscLine.Value);
                    // The start line gets a duration remark only when an end date exists. Its
                    // Duration property is left unset.
                    if (tileFinishDateTime != DateTime.MinValue)
                    {
                        var duration = tileFinishDateTime - tileStartDateTime;
                        // This shows the total whole hours and the Minutes component of the span, so
                        // 90 minutes reads "Duration: 1h 30m".
                        rTileStart.Remarks = string.Format("Duration: {0}h {1}m", (int)duration.TotalHours, duration.Minutes % 60);
                    }
                    Lines.Add(rTileStart);
                }
                // This check does not depend on the start block. A tile that finishes after End
                // shows only its start line, while one without a start date can still produce an
                // end line.
                if (tileFinishDateTime != DateTime.MinValue && tileFinishDateTime <= End)
                {
                    EmployeeReportLine rTileEnd = new EmployeeReportLine();
                    rTileEnd.Date = tileFinishDateTime;
                    if (pdcTile.U_Type.Value == "R")
                    {
                        rTileEnd.Action = "End Run";
                    }
                    else
                        rTileEnd.Action = "End Setup";
                    rTileEnd.Type = "PDC tile";
                    rTileEnd.Identifier = pdcTile.Code.Value;
                    rTileEnd.MOR = int.Parse(pdcTile.U_BaseNum.Value);
                    rTileEnd.Operation = string.Format("{0} - {1}", pdcTile.U_OprCode.Value, pdcTile.U_OprName.Value);
                    rTileEnd.Resource = string.Format("{0} - {1}", pdcTile.U_RscCode.Value, pdcTile.U_RscName.Value);
                    rTileEnd.LineNum = int.Parse(pdcTile.U_RscLine.Value);
                    // A tile from 08:00 to 16:30 on the same day gives "Duration: 8h 30m". Only
                    // end lines carry the Duration value.
                    var duration = tileFinishDateTime - tileStartDateTime;
                    rTileEnd.Remarks = string.Format("Duration: {0}h {1}m", (int)duration.TotalHours, duration.Minutes % 60);
                    rTileEnd.Duration = duration;
                    Lines.Add(rTileEnd);
                }
            }
        }
    }
}
