/*
 * Bulk-changes the status of maintenance orders and converts between duration text and TimeSpan
 * values. UpdateMOStatuses loads each order by DocEntry through the UDO factory. It changes the
 * status only when the order matches the from-status, and collects per-order failures in one
 * Result instead of stopping. The parsing helpers read "s", "h:m" or "h:m:s" text, and the
 * formatter writes total hours with two-digit minutes and seconds. CheckHoursPerDayValue limits a
 * duration to between one second and 24 hours.
 */
using CylaLia.Core.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common
{
    internal partial class MaintenanceOrderTools
    {
        internal static Result UpdateMOStatuses(string token, List<string> moDocEntries, string statusFrom, string statusTo)
        {
            try
            {
                Result result = new Result();

                // An empty list, or equal from and to statuses, returns an empty Result without
                // loading or updating any order.
                if (moDocEntries.Count > 0 && statusFrom != statusTo)
                {
                    try
                    {
                        foreach (string docEntry in moDocEntries)
                        {
                            try
                            {
                                IMaintenanceOrder mo = UdoFactoryClass.CreateDocument(token, ObjectTypes.MaintenanceOrder);

                                // A nonzero return from GetByKey means the order could not be
                                // loaded; the error is recorded and the loop moves on to the next
                                // entry.
                                if (mo.GetByKey(docEntry) != 0)
                                {
                                    result.Add(new Error(null, string.Format("Can't load MO with DocEntry {0}", docEntry)));
                                    continue;
                                }

                                // An empty statusFrom changes the order whatever its current
                                // status. Otherwise, orders in any other status are skipped and no
                                // error is added.
                                if (string.IsNullOrEmpty(statusFrom) || mo.U_MOStatus == MaintenanceOrderStatusConverter.Convert(statusFrom))
                                {
                                    mo.U_MOStatus = MaintenanceOrderStatusConverter.Convert(statusTo);
                                    if (mo.Update() != 0)
                                    {
                                        result.Add(new Error(null, string.Format("Can't update MO with DocEntry {0}", docEntry)));
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Exceptions are caught per entry, so one bad order does not stop
                                // the remaining orders from being processed.
                                result.Add(new Error(null, string.Format("MO DocEntry {0}: {1}", docEntry, ex.Message)));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        result.Add(new Error(null, ex.Message));
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Accepts ':', ';' or ',' as separators. For example, "90" gives 00:01:30, "1;30" gives
        /// 01:30:00 and "2,5,9" gives 02:05:09. More than three parts gives false with Zero.
        /// </summary>
        internal static bool ConvertStringAsTimeSpan(string value, out TimeSpan? ts)
        {
            try
            {
                string[] items = value.Split(new char[] { ':', ';', ',' });

                if (items.Length == 0)
                {
                    ts = TimeSpan.Zero;
                    return false;
                }

                if (items.Length == 1)
                {
                    int ss = Convert.ToInt32(items[0]);

                    ts = new TimeSpan(0, 0, ss);

                    return true;
                }

                if (items.Length == 2)
                {
                    int hours = Convert.ToInt32(items[0]);
                    int minutes = Convert.ToInt32(items[1]);

                    ts = new TimeSpan(hours, minutes, 0);
                    return true;
                }

                if (items.Length == 3)
                {
                    int minutes = Convert.ToInt32(items[1]);
                    int seconds = Convert.ToInt32(items[2]);
                    int hours = Convert.ToInt32(items[0]);

                    ts = new TimeSpan(hours, minutes, seconds);
                    return true;
                }

                // On failure the out value is TimeSpan.Zero, not null.
                ts = TimeSpan.Zero;
                return false;
            }
            catch (Exception ex)
            {
                ts = TimeSpan.Zero;
                return false;
            }
        }

        /// <summary>
        /// Uses the same parsing rules as the overload above but returns Zero on every failure.
        /// Callers therefore cannot tell an input of "0" from unparseable text; use the bool
        /// overload when that matters.
        /// </summary>
        internal static TimeSpan ConvertStringAsTimeSpan(string value)
        {
            try
            {
                string[] items = value.Split(new char[] { ':', ';', ',' });

                if (items.Length == 0)
                    return TimeSpan.Zero;

                if (items.Length == 1)
                {
                    int ss = Convert.ToInt32(items[0]);

                    return new TimeSpan(0, 0, ss);
                }

                if (items.Length == 2)
                {
                    int hours = Convert.ToInt32(items[0]);
                    int minutes = Convert.ToInt32(items[1]);

                    return new TimeSpan(hours, minutes, 0);
                }

                if (items.Length == 3)
                {
                    int minutes = Convert.ToInt32(items[1]);
                    int seconds = Convert.ToInt32(items[2]);
                    int hours = Convert.ToInt32(items[0]);

                    return new TimeSpan(hours, minutes, seconds);
                }

                return TimeSpan.Zero;
            }
            catch (Exception ex)
            {
                return TimeSpan.Zero;
            }
        }

        internal static string ConvertTimeSpanAsString(TimeSpan ts)
        {
            try
            {
                string result = "0:00:00";
                try
                {
                    // Days are folded into the hour count, so 1 day 2 h 3 min 4 s formats as
                    // "26:03:04" rather than wrapping at 24.
                    result = String.Format("{0}:{1:D2}:{2:D2}", (ts.Days * 24) + ts.Hours, ts.Minutes, ts.Seconds);
                }
                catch (Exception ex)
                {
                    result = "0:00:00";
                }

                return result;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// A null value makes both lifted comparisons false, so the method returns false. Both
        /// bounds are inclusive: 00:00:01 through exactly 24:00:00.
        /// </summary>
        internal static bool CheckHoursPerDayValue(TimeSpan? ts)
        {
            try
            {
                TimeSpan minimumValue = new TimeSpan(0, 0, 1);
                TimeSpan maximumValue = new TimeSpan(24, 0, 0);

                return (ts >= minimumValue && ts <= maximumValue);
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
