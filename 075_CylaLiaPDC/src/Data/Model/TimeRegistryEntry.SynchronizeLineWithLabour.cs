/*
 * Mirrors the newest local operation line onto each labour time entry whose parent code matches
 * this entry's code, then saves only the entries it altered. Child labour codes come from a query
 * on "@CT_PF_OTRT", and each entry is fetched by code and blocked on with .Result. An operation
 * whose End is DateTime.MinValue is treated as still running: the remote open line is closed at
 * server time and a new open line is appended. A finished operation instead closes a matching open
 * remote line, or seeds a first line starting at the tile's creation time.
 */
using CylaLia.PDC.Data.Base;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace CylaLia.PDC.Data.Model
{
	public partial class TimeRegistryEntry : INotifyPropertyChanged
	{
		/// <summary>
		/// Failures are logged and swallowed, so a failed sync leaves the remote entries partly
		/// updated or untouched.
		/// </summary>
		private void SynchronizeLineWithLabour()
		{
			try
			{
				// Only the last local line drives the sync; with no lines nothing happens.
				var activeOperation = Lines.LastOrDefault();
				if (activeOperation != null)
				{
					// Single quotes in code are doubled so the value stays inside the SQL string
					// literal.
					var labours = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>($@"SELECT ""Code"" FROM ""@CT_PF_OTRT"" WHERE ""U_ParentCode"" = '{code?.Replace("'", "''")}'").Result;
					foreach (var labour in labours)
					{
						TimeTempRegEntry timeTempRegEntry = BaseModel.AppEngineClient.Commands.GetTimeEntry(labour.Code.ToString()).Result;
						// A fetched entry is used only when its code matches the labour code,
						// ignoring case; empty or null results are skipped.
						if (timeTempRegEntry != null && !string.IsNullOrEmpty(timeTempRegEntry.Code) && string.Equals(timeTempRegEntry.Code, labour.Code.ToString(), StringComparison.CurrentCultureIgnoreCase))
						{
							var lineChanged = false;
							if (timeTempRegEntry.Lines == null)
								timeTempRegEntry.Lines = new List<TimeTempRegLines>();

							// An open local operation means a new remote line must be started.
							if (activeOperation.End == DateTime.MinValue)
							{
								if (timeTempRegEntry.Lines.Count == 0)
								{
									timeTempRegEntry.Lines.Add(new TimeTempRegLines
									{
										U_StartDate = activeOperation.Start,
										U_StartTime = activeOperation.Start,
										U_Type = activeOperation.Type,
										U_EndDate = activeOperation.End,
										U_EndTime = activeOperation.End
									});
									lineChanged = true;
								}
								else
								{
									// An earlier remote line left open is closed first, so at most
									// the newly appended line stays open.
									if (timeTempRegEntry.Lines.Last().U_EndDate == DateTime.MinValue || !timeTempRegEntry.Lines.Last().U_EndDate.HasValue)
									{
										timeTempRegEntry.Lines.Last().U_EndDate = GetServerDateTime();
										timeTempRegEntry.Lines.Last().U_EndTime = GetServerDateTime();
										var sDate = timeTempRegEntry.Lines.Last().U_StartDate.Value;
										var sTime = timeTempRegEntry.Lines.Last().U_StartTime.Value;
										var eDate = timeTempRegEntry.Lines.Last().U_EndDate.Value;
										var eTime = timeTempRegEntry.Lines.Last().U_EndTime.Value;
										// Seconds are dropped before comparing, so 10:15:40 start
										// and 10:15:10 end both become 10:15 and are kept; an end
										// of 10:14 would be reset to the start.
										var startD = new DateTime(sDate.Year, sDate.Month, sDate.Day, sTime.Hour, sTime.Minute, 0);
										var endD = new DateTime(eDate.Year, eDate.Month, eDate.Day, eTime.Hour, eTime.Minute, 0);
										if (endD < startD)
										{
											timeTempRegEntry.Lines.Last().U_EndTime = timeTempRegEntry.Lines.Last().U_StartTime;
											timeTempRegEntry.Lines.Last().U_EndDate = timeTempRegEntry.Lines.Last().U_StartDate;
										}
										
									}
									timeTempRegEntry.Lines.Add(new TimeTempRegLines
									{
										U_StartDate = activeOperation.Start,
										U_StartTime = activeOperation.Start,
										U_Type = activeOperation.Type,
										U_EndDate = activeOperation.End,
										U_EndTime = activeOperation.End
									});
									lineChanged = true;
								}
							}
							else
							{
								if (timeTempRegEntry.Lines.Count == 0)
								{
									// With no remote lines, the finished span is recorded from the
									// tile's creation time up to the operation's end.
									var date = GetTileCreatedDateTime(timeTempRegEntry.Code);
									timeTempRegEntry.Lines.Add(new TimeTempRegLines
									{
										U_StartDate = date,
										U_StartTime = date,
										U_Type = activeOperation.Type,
										U_EndDate = activeOperation.End,
										U_EndTime = activeOperation.End
									});
									lineChanged = true;
								}
								else
								{
									// Only an open remote line of the same type is closed; a
									// different type leaves the entry unchanged and unsaved.
									if ((timeTempRegEntry.Lines.Last().U_EndDate == DateTime.MinValue || !timeTempRegEntry.Lines.Last().U_EndDate.HasValue) && timeTempRegEntry.Lines.Last().U_Type == activeOperation.Type)
									{
										timeTempRegEntry.Lines.Last().U_EndDate = activeOperation.End;
										timeTempRegEntry.Lines.Last().U_EndTime = activeOperation.End;
										lineChanged = true;
									}
								}
								if (lineChanged)
								{
									var sDate = (timeTempRegEntry.Lines.Last().U_StartDate).Value;
									var sTime = (timeTempRegEntry.Lines.Last().U_StartTime).Value;
									var eDate = (timeTempRegEntry.Lines.Last().U_EndDate).Value;
									var eTime = (timeTempRegEntry.Lines.Last().U_EndTime).Value;
									var startD = new DateTime(sDate.Year, sDate.Month, sDate.Day, sTime.Hour, sTime.Minute, 0);
									var endD = new DateTime(eDate.Year, eDate.Month, eDate.Day, eTime.Hour, eTime.Minute, 0);
									if (endD < startD)
									{
										timeTempRegEntry.Lines.Last().U_EndTime = timeTempRegEntry.Lines.Last().U_StartTime;
										timeTempRegEntry.Lines.Last().U_EndDate = timeTempRegEntry.Lines.Last().U_StartDate;
									}
								}
							}
							if (lineChanged)
								BaseModel.AppEngineClient.Commands.UpdateTimeTempEntry(timeTempRegEntry.Code, timeTempRegEntry);
						}
					}
				}
			}
			catch (AggregateException aex)
			{
				// Exceptions from the blocking .Result calls arrive wrapped, so the inner
				// exception is logged when present.
				if (aex.InnerException != null)
				{
					logger.LogException(LogLevel.Error, aex.InnerException.Message, aex.InnerException);
				}
				else
				{
					logger.LogException(LogLevel.Error, aex.Message, aex);
				}
			}
			catch (Exception ex)
			{
				logger.Log(LogLevel.Error, "During synchronize team work, exception has been thrown.", ex);
			}
		}
	}
}
