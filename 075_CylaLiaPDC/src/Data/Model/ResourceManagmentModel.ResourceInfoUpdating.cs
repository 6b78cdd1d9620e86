/*
 * Rebuilds the shared UpdateResourceInfoData list from a resource-info query and keeps only rows
 * whose resource code matches an entry in Resources. While holding a lock on that list, it runs
 * the query synchronously and clears the list. It then maps each matching row into a
 * ResourceDetailsRow, turning text fields into numbers, times, a downtime status and a resource
 * status. Finally it calls GetBookedTime on every collected row. Errors are logged rather than
 * rethrown, so a failed refresh can leave the list cleared or partly filled.
 */
using System;
using System.Linq;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using NLog;
using System.Dynamic;
using CylaLia.PDC.Data.Model.ResourceManagment;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace CylaLia.PDC.Data.Model
{
    public partial class ResourceManagmentModel : INotifyPropertyChanged
    {


        /// <summary>
        /// Callers get no task to await, so every exception is caught and logged inside the method
        /// body.
        /// </summary>
        private async void ProcessUpdatingResourceInfoAsync()
        {

            try
            {

                // Any other code that locks this same list waits until the rebuild and all
                // GetBookedTime calls have finished.
                lock (UpdateResourceInfoData)
                {


                    // The IsHana flag picks the query variant, and .Result blocks until the query
                    // completes, so a failed query surfaces as an AggregateException.
                    dynamic response = (BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(QueryBase.GetQuery(Query.GetResourceInfo, BaseModel.Configuration.IsHana))).Result;
                    UpdateResourceInfoData.Clear();
                    foreach (var row in response)
                    {
                        var _row = new ResourceDetailsRow()
                        {
                            RscCode = row.U_RscCode.Value,
                        };

                        // Rows for resources not listed in Resources are skipped entirely, so none
                        // of their fields are parsed.
                        if (Resources.Any(p => p.ResourceCode == _row.RscCode))
                        {
                            _row.EmplID = int.Parse(row.U_EmplID.Value);
                            _row.EmplName = row.Emplname.Value;
                            _row.MorNum = int.Parse(row.DocNum.Value);
                            // The date is set only when U_RunStartDate is non-empty; otherwise the
                            // row's existing RunStartTime value is kept before the time is added.
                            if (!string.IsNullOrEmpty(row.U_RunStartDate.Value))
                                _row.RunStartTime = DateTime.ParseExact(row.U_RunStartDate.Value, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);

                            // U_RunStartTime is read as an HHmm number, so 1430 adds Floor(14.30)
                            // = 14 hours and 1430 % 100 = 30 minutes, giving 14:30 on the run
                            // date.
                            int startTime = int.Parse(row.U_RunStartTime.Value);
                            _row.RunStartTime = _row.RunStartTime.AddHours((Math.Floor((double)startTime / 100)));
                            _row.RunStartTime = _row.RunStartTime.AddMinutes((startTime % 100));
                            _row.ItemName = row.U_Description.Value;
                            _row.TempCode = row.ORTENTRY.Value;
                            _row.PlannedQty = BaseModel.GetDouble(row.Planned.Value, 0);
                            _row.ActualQty = BaseModel.GetDouble(row.Actual.Value, 0);
                            string stat = row.DownStatus.Value as string;
                            if (stat != null)
                            {
                                switch (stat)
                                {
                                    case "R": { _row.DTStatus = Enums.DownTimeStatus.Repair; } break;
                                    case "I": { _row.DTStatus = Enums.DownTimeStatus.Idle; } break;
                                    case "W": { _row.DTStatus = Enums.DownTimeStatus.Waiting; } break;
                                    default: { _row.DTStatus = Enums.DownTimeStatus.NoDowntime; } break;
                                }
                            }
                            else
                                _row.DTStatus = Enums.DownTimeStatus.NoDowntime;

                            // CurrentRun is read as minutes, while RunTotal is read as seconds.
                            _row.CurrentRun = TimeSpan.FromMinutes((double)BaseModel.GetDouble(row.TempRunTime.Value, 0));
                            _row.RunTotal = TimeSpan.FromSeconds((double)BaseModel.GetDouble(row.U_RunTotal.Value, 0));
                            _row.RscLine = int.Parse(row.U_RscLine.Value);
                            _row.MorEntry = int.Parse(row.U_BaseEntry.Value);

                            string Status = row.Stats.Value;
                            string assigned = row.Assigned.Value;
                            // An empty Stats value is derived from Assigned, where "Y" in any case
                            // gives "A" and anything else gives "P"; a non-empty value is copied
                            // unchanged.
                            if (string.IsNullOrEmpty(Status))
                            {
                                if (assigned.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    _row.RscStatus = "A";
                                }
                                else
                                {
                                    _row.RscStatus = "P";
                                }
                            }
                            else
                            {
                                _row.RscStatus = Status;
                            }
                            _row.ItemCode = row.U_ItemCode.Value;
                            _row.OprCode = row.U_OprCode.Value;
                            _row.OprName = row.U_OprName.Value;
                            _row.OprSequence = int.Parse(row.U_OprSequence.Value);

                            UpdateResourceInfoData.Add(_row);
                        }
                    }

                    // Booked time is computed only after the whole list is built, and this still
                    // happens inside the lock.
                    foreach (var s in UpdateResourceInfoData)
                    {
                        s.GetBookedTime();
                    }
                }
            }
            catch (AggregateException ae)
            {
                // The inner exception is logged when present because .Result wraps the query's
                // actual failure.
                if (ae.InnerException != null)
                    logger.LogException(LogLevel.Error, ae.InnerException.Message, ae.InnerException);
                else
                    logger.LogException(LogLevel.Error, ae.Message, ae);
            }
            catch (Exception e)
            {
                // Other errors, such as a parse failure on one row's fields, are logged here and
                // end the refresh at that row.
                logger.Log(LogLevel.Error, e.Message, e);
            }
        }

    }
}
