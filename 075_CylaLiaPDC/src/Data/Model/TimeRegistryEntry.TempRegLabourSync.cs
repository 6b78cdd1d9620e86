/*
 * Copies the newest local time registration line onto each temporary registration entry in the app
 * engine whose parent code equals this entry's code. The codes come from one query, then each
 * entry is loaded, gets a line appended or closed depending on whether the local line is still
 * running, and is written back only when something changed. Every engine call blocks on its task
 * result, and any failure is logged and swallowed rather than rethrown.
 */
using CylaLia.PDC.Data;
using CylaLia.PDC.Data.Base;
using CylaLia.PDC.Data.Model;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using System.Runtime.CompilerServices;

namespace CylaLia.PDC.Data.Model
{
    public partial class TimeRegistryEntry : INotifyPropertyChanged
    {
        /// <summary>
        /// Callers get no signal of failure, since every exception is caught and logged below.
        /// </summary>
        private void SynchronizeLineWithLabour()
        {
            try
            {
                // Only the last local line is synchronized; with no lines the method does nothing.
                var lastTimeRegLine = Lines.LastOrDefault();
                if (lastTimeRegLine != null)
                {
                    // Single quotes in the code are doubled before it goes into the SQL literal,
                    // so O'Neil is sent as O''Neil.
                    dynamic tempRegEntryCodes = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>($@"SELECT ""Code"" FROM ""@CT_PF_OTRT"" WHERE ""U_ParentCode"" = '{this.code?.Replace("'", "''")}'").Result;
                    foreach (dynamic tempRegEntryCode in tempRegEntryCodes)
                    {
                        CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry.TimeTempRegEntry tempRegEntry = BaseModel.AppEngineClient.Commands.GetTimeEntry(tempRegEntryCode.Code.ToString()).Result;
                        // An entry is used only if it loads, has a code, and that code matches the
                        // queried one ignoring case; otherwise it is skipped.
                        if (tempRegEntry != null && !String.IsNullOrEmpty(tempRegEntry.Code) && tempRegEntry.Code.Equals(tempRegEntryCode.Code.ToString(), StringComparison.CurrentCultureIgnoreCase))
                        {
                            bool changed = false;
                            // A missing line list becomes an empty one so the count checks below
                            // can run.
                            if (tempRegEntry.Lines == null)
                                tempRegEntry.Lines = new System.Collections.Generic.List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry.TimeTempRegLines>();
                            // An End of DateTime.MinValue marks a local line that is still
                            // running.
                            if (lastTimeRegLine.End == DateTime.MinValue) //if not clicked stop
                            {
                                // With no remote lines yet, the running line's start, type and
                                // unset end are copied straight across.
                                if (tempRegEntry.Lines.Count == 0)
                                {
                                    tempRegEntry.Lines.Add(new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry.TimeTempRegLines()
                                    {
                                        U_StartDate = lastTimeRegLine.Start,
                                        U_StartTime = lastTimeRegLine.Start,
                                        U_Type = lastTimeRegLine.Type,
                                        U_EndDate = lastTimeRegLine.End,
                                        U_EndTime = lastTimeRegLine.End
                                    });
                                    changed = true;
                                }
                                else
                                {
                                    // An open previous remote line, with an unset or MinValue end
                                    // date, is closed at the current server time before the new
                                    // running line is added.
                                    if (tempRegEntry.Lines.Last().U_EndDate == DateTime.MinValue || tempRegEntry.Lines.Last().U_EndDate == null)
                                    {
                                        tempRegEntry.Lines.Last().U_EndDate = GetServerDateTime();
                                        tempRegEntry.Lines.Last().U_EndTime = GetServerDateTime();

                                        DateTime dtStart = (DateTime)tempRegEntry.Lines.Last().U_StartDate, dtStartTime = (DateTime)tempRegEntry.Lines.Last().U_StartTime, dtEnd = (DateTime)tempRegEntry.Lines.Last().U_EndDate, dtEndTime = (DateTime)tempRegEntry.Lines.Last().U_EndTime;
                                        // Start and end are rebuilt to minute precision from the
                                        // day of the date field and the hour and minute of the
                                        // time field, so start time 14:37:50 counts as 14:37. If
                                        // the end falls before the start, it is clamped to the
                                        // start, leaving a zero-length line.
                                        DateTime dateTimeStart = new DateTime(dtStart.Year, dtStart.Month, dtStart.Day, dtStartTime.Hour, dtStartTime.Minute, 0);
                                        DateTime dateTimeEnd = new DateTime(dtEnd.Year, dtEnd.Month, dtEnd.Day, dtEndTime.Hour, dtEndTime.Minute, 0);
                                        if (dateTimeEnd < dateTimeStart)
                                        {
                                            tempRegEntry.Lines.Last().U_EndTime = tempRegEntry.Lines.Last().U_StartTime;
                                            tempRegEntry.Lines.Last().U_EndDate = tempRegEntry.Lines.Last().U_StartDate;
                                        }
                                    }


                                   
                                    // The running local line is appended whether or not the
                                    // previous remote line was already closed.
                                    tempRegEntry.Lines.Add(new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry.TimeTempRegLines()
                                    {
                                        U_StartDate = lastTimeRegLine.Start,
                                        U_StartTime = lastTimeRegLine.Start,
                                        U_Type = lastTimeRegLine.Type,
                                        U_EndDate = lastTimeRegLine.End,
                                        U_EndTime = lastTimeRegLine.End
                                    });
                                    changed = true;
                                }

                            }
                            else
                            {
                                // For a stopped local line with no remote lines, the start comes
                                // from GetTileCreatedDateTime for the entry rather than from the
                                // local start.
                                if (tempRegEntry.Lines.Count == 0)
                                {
                                    var tempRegDate = GetTileCreatedDateTime(tempRegEntry.Code);
                                    tempRegEntry.Lines.Add(new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry.TimeTempRegLines()
                                    {
                                        U_StartDate = tempRegDate,
                                        U_StartTime = tempRegDate,
                                        U_Type = lastTimeRegLine.Type,
                                        U_EndDate = lastTimeRegLine.End,
                                        U_EndTime = lastTimeRegLine.End
                                    });
                                    changed = true;
                                }
                                else
                                {
                                    // Otherwise only an open last remote line of the same type as
                                    // the local line is closed with the local end. A type mismatch
                                    // or an already closed line leaves changed false, so no update
                                    // is sent.
                                    if ((tempRegEntry.Lines.Last().U_EndDate == DateTime.MinValue || tempRegEntry.Lines.Last().U_EndDate == null) && tempRegEntry.Lines.Last().U_Type == lastTimeRegLine.Type)
                                    {
                                        tempRegEntry.Lines.Last().U_EndDate = lastTimeRegLine.End;
                                        tempRegEntry.Lines.Last().U_EndTime = lastTimeRegLine.End;
                                        changed = true;
                                    }
                                }
                                if (changed)
                                {
                                    // The same minute-precision check as in the running branch: an
                                    // end before the start is clamped to the start.
                                    DateTime dtStart = (DateTime)tempRegEntry.Lines.Last().U_StartDate, dtStartTime = (DateTime)tempRegEntry.Lines.Last().U_StartTime, dtEnd = (DateTime)tempRegEntry.Lines.Last().U_EndDate, dtEndTime = (DateTime)tempRegEntry.Lines.Last().U_EndTime;
                                    DateTime dateTimeStart = new DateTime(dtStart.Year, dtStart.Month, dtStart.Day, dtStartTime.Hour, dtStartTime.Minute, 0);
                                    DateTime dateTimeEnd = new DateTime(dtEnd.Year, dtEnd.Month, dtEnd.Day, dtEndTime.Hour, dtEndTime.Minute, 0);
                                    if (dateTimeEnd < dateTimeStart)
                                    {
                                        tempRegEntry.Lines.Last().U_EndTime = tempRegEntry.Lines.Last().U_StartTime;
                                        tempRegEntry.Lines.Last().U_EndDate = tempRegEntry.Lines.Last().U_StartDate;
                                    }
                                } 
                            }
                            // Entries left untouched by both branches are not written back.
                            if (changed)
                                BaseModel.AppEngineClient.Commands.UpdateTimeTempEntry(tempRegEntry.Code, tempRegEntry);
                        }
                    }
                }
            }
            catch (AggregateException aggregateEx)
            {
                // Blocking on a task wraps the real failure, so the inner exception is logged when
                // present.
                if (aggregateEx.InnerException != null)
                    logger.LogException(LogLevel.Error, aggregateEx.InnerException.Message, aggregateEx.InnerException);
                else
                    logger.LogException(LogLevel.Error, aggregateEx.Message, aggregateEx);
            }
            catch (Exception ex)
            {
                // Any other exception is logged with a fixed message and the method returns
                // normally.
                logger.Log(LogLevel.Error, "During synchronize team work, exception has been thrown.", ex);
            }
        }
    }
}
