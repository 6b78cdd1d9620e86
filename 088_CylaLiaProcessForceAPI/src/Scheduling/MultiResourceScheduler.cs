/*
 * Builds one working calendar for a group of resources, in which a time counts as working only
 * when every resource is working at that moment. The constructor loads each resource's calendar
 * through the document factory. It then derives three shared tables: a standard week, dated work
 * exceptions and holidays. FindUnion intersects per-resource interval lists by walking forward
 * from a start time, and both the standard week and exception days use it.
 * GetIntervalsForSpecificDays consults those tables in order: holidays, then exceptions, then the
 * standard week.
 */
using CylaLia.Core.Connection;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar;
using CylaLia.ProcessForce.API.Scheduling.Core;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;
namespace CylaLia.ProcessForce.API.Scheduling {
	public class MultiResourceScheduler : Schedule {
		internal List<string> ResourceListCodes;
		internal Dictionary<string, IResourceCalendar> Resources;
		public MultiResourceScheduler(string token, List<string> resourcecodes) : base(token)
		{
			// LoadCalendars must run before BuildCalendar, because every builder iterates
			// Resources.
			ResourceListCodes = resourcecodes;
			ResourceInfinite = false;
			LoadCalendars();
			BuildCalendar();
		}
		/// <summary>
		/// Gathers the assigned operations of each given schedule whose ResourceInfinite is false
		/// into one TimeIntervals, then stores them as this scheduler's assigned operations.
		/// </summary>
		public void LoadAvalibility(List<Schedule> schedules)
		{
			try {
				assigned_Operations = new List<ITimeInterval>();
				TimeIntervals timeIntervals = new TimeIntervals();
				foreach (var schedule in schedules) {
					if (!schedule.ResourceInfinite)
						timeIntervals.AddRange(schedule.GetAssignedOperations());
				}
				assigned_Operations.ForEach(p => (p as TimeInterval).Validate());
				assigned_Operations = timeIntervals.ToList();
			} catch (Exception) { throw; }
		}
		/// <summary>
		/// Dictionary.Add throws ArgumentException if the same resource code appears twice in
		/// ResourceListCodes.
		/// </summary>
		private void LoadCalendars() {
			Resources = new Dictionary<string, IResourceCalendar>();
			foreach(var res in ResourceListCodes) {

				IResourceCalendar calendar = UdoFactoryClass.CreateDocument(Token, ObjectTypes.ResourceCalendar);
				calendar.GetByResourceCode(res);
				Resources.Add(res, calendar);
			}
		}
		/// <summary>
		/// Collects holidays from all resources, so a date that is a holiday for any one resource
		/// is excluded. Distinct removes dates that several calendars share.
		/// </summary>
		private void BuildHolidays() {
			holidays = new List<DateTime>();
			foreach (var resourceCalendar in Resources) {
				holidays.AddRange(resourceCalendar.Value.Holidays.Where(p => (p as ResourceCalendarHolidays).IsRowFilled()).Select(k => k.U_Date).ToArray());
			}
			holidays = holidays.Distinct().ToList();
		}
		private void BuildCalendar() {
			// The `as` cast works because BuildStandardWeek returns this exact dictionary type;
			// any other type would leave standardweek null.
			standardweek = BuildStandardWeek() as Dictionary<DayOfWeek, TimeIntervals>;
			workexceptions = BuildWorkExceptions();
			BuildHolidays();
		}
		public override TimeInterval GetFreeTimeFromDate(DateTime date, TimeSpan Effort, string references = "") {
			return base.GetFreeTimeFromDate(date, Effort, references);
		}
		public override TimeInterval GetFreeTimeToDate(DateTime fromDate, TimeSpan Effort, string references = "") {
			return base.GetFreeTimeToDate(fromDate, Effort,references);
		}
		/// <summary>
		/// Exception rows from different resources that share a date are appended to one list
		/// rather than intersected. In the code shown, this table is only tested with ContainsKey,
		/// and GetExceptionDay recomputes the actual intervals.
		/// </summary>
		private Dictionary<DateTime, TimeIntervals> BuildWorkExceptions() {
			var retDict = new Dictionary<DateTime, TimeIntervals>();
			foreach (var resourcecalendar in Resources.Values) {
				foreach (var calDate in resourcecalendar.WorkingHoursExceptions.Where(p => (p as ResourceCalendarWorkingHoursExceptions).IsRowFilled()).GroupBy(k => k.U_Date).Select(gr => new { Date = gr.Key, Items = gr })) {
					var intervals = new TimeIntervals();
					foreach (var interval in calDate.Items) {
						var add = new ScheduleInterval(GetDateTime(interval.U_Date, interval.U_FromTime), GetDateTime(interval.U_Date, interval.U_ToTime));
						// An end time of 00:00 means end of day, so 22:00–00:00 becomes
						// 22:00–23:59:59.999 on the same date.
						if ((add.ToDate.Hour == 0) && (add.ToDate.Minute == 0))
							add.ToDate = add.ToDate.AddHours(24).AddMilliseconds(-1);
						intervals.Add(add);
					}
					if (retDict.ContainsKey(calDate.Date)) {
						retDict[calDate.Date].AddRange(intervals);
					} else {
						retDict.Add(calDate.Date, intervals);
					}

				}
			}
			return retDict;
		}

		/// <summary>
		/// For each weekday index 0–6, builds every resource's intervals anchored on
		/// ConnectionHolder.GetCompanyDate(Token), so only time of day is compared. It then keeps
		/// the intersection across resources. A continuous calendar or a 24-hour row counts as the
		/// whole day.
		/// </summary>
		private object BuildStandardWeek() {
            Dictionary<DayOfWeek, TimeIntervals> WorkingHourses = new Dictionary<DayOfWeek, TimeIntervals>();
			for(int i=0;i<7; i++ ) {
				DayOfWeek day = (DayOfWeek)i;
				Dictionary<string, List<ITimeInterval>> tempintervals = new Dictionary<string, List<ITimeInterval>>();
				foreach (var resourcecalendar in Resources.Values) {
					List<ITimeInterval> dayintervals = new List<ITimeInterval>();
					if (resourcecalendar.HasContinousCalendar)
						dayintervals.Add(new ScheduleInterval(ConnectionHolder.GetCompanyDate(Token), ConnectionHolder.GetCompanyDate(Token).AddHours(24).AddMilliseconds(-1)));
					else {
						foreach (var interval in resourcecalendar.WorkingHours.Where(p => p.U_Day == CoreSchedule.DayOfWeekTable[i])) {
							if (interval.DS_TotalTimeHours == 24)
								dayintervals.Add(new ScheduleInterval(ConnectionHolder.GetCompanyDate(Token), ConnectionHolder.GetCompanyDate(Token).AddHours(24).AddMilliseconds(-1)));
							else {
								ScheduleInterval add = null;
								if (((interval.U_ToTime.Hour == 0) && (interval.U_ToTime.Minute == 0)))
									add = new ScheduleInterval(ConnectionHolder.GetCompanyDate(Token).AddHours(interval.U_FromTime.Hour).AddMinutes(interval.U_FromTime.Minute), ConnectionHolder.GetCompanyDate(Token).AddHours(24).AddMilliseconds(-1));
								else
									add = new ScheduleInterval(ConnectionHolder.GetCompanyDate(Token).AddHours(interval.U_FromTime.Hour).AddMinutes(interval.U_FromTime.Minute), ConnectionHolder.GetCompanyDate(Token).AddHours(interval.U_ToTime.Hour).AddMinutes(interval.U_ToTime.Minute));
								dayintervals.Add(add);
							}
						}
					}
					// Keys are U_ResourceCode, so two calendars reporting the same code would make
					// Add throw.
					tempintervals.Add(resourcecalendar.U_ResourceCode, dayintervals);
				}
				
				var result = new TimeIntervals();
				result.AddRange(FindUnion(tempintervals, DateTime.MinValue));
				WorkingHourses.Add(day, result);
			}
			return WorkingHourses;
		}

		/// <summary>
		/// Returns the earliest start at or after date. If no interval starts there, it returns the
		/// start of an interval that is still running, or MinValue if none is. Either fallback is
		/// not later than date, which lets FindUnion stop.
		/// </summary>
		private DateTime GetMinStartFromTime(List<ITimeInterval> lst, DateTime date) {
			if (lst.Where(k => k.FromDate >= date).Count() == 0) {
				if (lst.Where(p => p.ToDate > date).Count() > 0)
					return lst.Where(p => p.ToDate > date).First().FromDate;
				return DateTime.MinValue;
			}
			return lst.Where(k => k.FromDate >= date).Min(p => p.FromDate);
		}
		private DateTime GetMinEndfrmTime(List<ITimeInterval> lst, DateTime date) {
			var result = lst.Where(p => p.ToDate >= date);
			if (result.Count() == 0)
				return DateTime.MinValue;
			return result.Min(k => k.ToDate);
		}
		private bool CountainsDate(List<ITimeInterval> lst, DateTime date) {
			return lst.Where(p => (date <= p.ToDate) && (p.FromDate <= date)).Count() > 0;
		}
		private bool CountainsDate(Dictionary<string, List<ITimeInterval>> inIntervals, DateTime date) {
			foreach (var k in inIntervals) {
				if (!CountainsDate(k.Value, date)) {
					return false;
				}
			}
			return true;
		}
		private DateTime FindMaxStart(Dictionary<string, List<ITimeInterval>> inIntervals, DateTime startDate) {
			var maxdates = new List<DateTime>();
			foreach (var k in inIntervals) {
				maxdates.Add(GetMinStartFromTime(k.Value, startDate));
			}
			// With an empty dictionary, Max throws InvalidOperationException.
			return maxdates.Max();
		}
		private DateTime FindMinEnd(Dictionary<string, List<ITimeInterval>> inIntervals, DateTime date) {
			var maxdates = new List<DateTime>();
			foreach (var k in inIntervals) {
				maxdates.Add(GetMinEndfrmTime(k.Value, date));
			}
			return maxdates.Min();
		}
		/// <summary>
		/// Recursively intersects the resources' intervals after date, returning an empty list if
		/// any resource has no intervals. Example with A 08:00–16:00 and B 10:00–18:00: the maximum
		/// start is 10:00, which both cover. The minimum end is 16:00, which both cover, so
		/// 10:00–16:00 is added. From 16:00, A yields MinValue and B yields 10:00, so the start is
		/// not after 16:00 and the recursion ends.
		/// </summary>
		private List<ITimeInterval> FindUnion(Dictionary<string, List<ITimeInterval>> inIntervals, DateTime date) {
			var lst = new List<ITimeInterval>();
			if(inIntervals.Count(p=> p.Value.Count == 0) > 0) {
				return lst;
            }
			var startdate = FindMaxStart(inIntervals, date);
			// A start that does not move past date means no later common interval exists. This
			// check also guarantees the recursion ends.
			if (startdate <= date)
				return lst;
			if (CountainsDate(inIntervals, startdate)) {
				var endday = FindMinEnd(inIntervals, startdate);
				if (CountainsDate(inIntervals, endday)) {
					lst.Add(new ScheduleInterval(startdate, endday));
					lst.AddRange(FindUnion(inIntervals, endday));
					return lst;
				} else {
					return lst;
				}
			} else {
				// The latest start is outside some resource's interval, so the search retries from
				// that later point.
				return FindUnion(inIntervals, startdate);
			}
		}
		/// <summary>
		/// For each resource, uses its exceptions for that date if it has any, otherwise the
		/// weekday's standard intervals, which are already intersected. It then intersects across
		/// resources.
		/// </summary>
		public TimeIntervals GetExceptionDay(DateTime day) {
			DateTime date = day;
			var dictionary = new Dictionary<string, List<ITimeInterval>>();
			foreach (var resourcecalendar in Resources.Values) {
				TimeIntervals listFromCalendar = new TimeIntervals();
				if (resourcecalendar.WorkingHoursExceptions.Count(p => p.U_Date == date.Date) > 0) {
					foreach (var interval in resourcecalendar.WorkingHoursExceptions.Where(p => p.U_Date == day.Date)) {
						var add = new TimeInterval(GetDateTime(date, interval.U_FromTime), GetDateTime(date, interval.U_ToTime));
						if ((add.ToDate.Hour == 0) && (add.ToDate.Minute == 0))
							add.ToDate = add.ToDate.AddHours(24).AddMilliseconds(-1);
						listFromCalendar.Add(add);
					}
				} else {
					listFromCalendar = standardweek[date.DayOfWeek];
				}
				dictionary.Add(resourcecalendar.U_ResourceCode, listFromCalendar.ToList());

			}
			var result = FindUnion(dictionary, DateTime.MinValue);
			TimeIntervals retResult = new TimeIntervals();
			retResult.AddRange(result);
			return retResult;
		}
		public override TimeIntervals GetIntervalsForSpecificDays(DateTime day) {
			// Holidays take precedence over work exceptions, and exceptions take precedence over
			// the standard week.
			if(holidays.Contains(day.Date)) {
				return new TimeIntervals();
			}
            if (workexceptions.ContainsKey(day.Date)) {
				return GetExceptionDay(day.Date);
			}
			if (standardweek.ContainsKey(day.DayOfWeek)) {
				return GetStandartWeekDay(day);
			}
			return new TimeIntervals();
		}
	}
}
