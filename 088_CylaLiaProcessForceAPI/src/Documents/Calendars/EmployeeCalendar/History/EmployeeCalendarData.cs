/*
 * Loads one employee's calendar document through the UDO factory and copies its rows into
 * in-memory collections: weekly working ranges keyed by day, dated exception ranges, and a
 * de-duplicated holiday list. The constructor checks the employee id. Initialize then opens the
 * document, throws if no calendar exists, and fills the three collections in turn before the
 * document is disposed. TimeRange holds a start and end time of day, rejects an end before its
 * start, and tests whether a time falls inside the range. Failures surface as the three exception
 * types declared below, with translated messages.
 */
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core.Factory;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.Calendars.EmployeeCalendar.History
{
  /// <summary>
  /// Thrown by Initialize when GetByEmployeeId finds no calendar for the employee.
  /// </summary>
  class CalendarDataDoesNotExistException : ApplicationException
  {
    public CalendarDataDoesNotExistException(string message) : base(message)
    {
    }

    public CalendarDataDoesNotExistException(string message, Exception ex) : base(message, ex)
    {
    }

  }
  /// <summary>
  /// Thrown by the configuration constructor when the employee id is zero or negative.
  /// </summary>
  class InvalidEmployeeIdException : ApplicationException
  {
    public InvalidEmployeeIdException(string message) : base(message)
    {
    }

    public InvalidEmployeeIdException(string message, Exception ex) : base(message, ex)
    {
    }

  }
  /// <summary>
  /// Thrown by the TimeRange constructor when the end time precedes the start time; because rows
  /// are converted while loading, one bad row aborts the whole configuration.
  /// </summary>
  class InvalidTimeRangeException : ApplicationException
  {
    public InvalidTimeRangeException(string message) : base(message)
    {
    }

    public InvalidTimeRangeException(string message, Exception ex) : base(message, ex)
    {
    }

  }
  /// <summary>
  /// Class used to hold configuration for an employee calendar data
  /// </summary>
  public class EmployeeCalendarDateConfiguration
  {
    /// <summary>
    /// Only ever set to a value above zero; the constructor throws before Initialize for anything
    /// else.
    /// </summary>
    int _employeeId;
    Dictionary<DayOfWeek, List<TimeRange>> _workingDays;
    Dictionary<DateTime, List<TimeRange>> _exceptions;
    List<DateTime> _holidays;
    /// <summary>
    /// Assigned before the id check so that Initialize can use it to create the calendar document.
    /// </summary>
    string Token;
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="token"></param>
    /// <param name="employeeId"></param>
    public EmployeeCalendarDateConfiguration(string token, int employeeId)
    {
      Token = token;
      // Zero and negative ids are rejected; for example, employeeId 0 throws
      // InvalidEmployeeIdException and no document is opened.
      if (employeeId > 0)
      {
        _employeeId = employeeId;
        this.Initialize();
      }
      else
        throw new InvalidEmployeeIdException(Translation.GetTranslatedMessage("CT_PF_EmployeeCalendarHistory_InvalidEmployeeId", employeeId));

    }
    void Initialize()
    {
      // The calendar document is released once its rows are copied, or when none is found.
      using (var udo = (IEmployeeCalendar)UdoFactoryClass.CreateDocument(Token, Core.ObjectTypes.EmployeeCalendar))
      {
        // The three fill steps below run only when a calendar was found for the employee.
        if (!udo.GetByEmployeeId(_employeeId))
        {
          throw new CalendarDataDoesNotExistException(Translation.GetTranslatedMessage("CT_PF_EmployeeCalendarHistory_NoCalendarDataException", _employeeId));

        }
        this.InitializeWorkingDays(udo);
        this.InitializeExceptions(udo);
        this.InitializeHolidays(udo);
      }
    }

    void InitializeWorkingDays(IEmployeeCalendar udo)
    {
      // All seven days are seeded with empty lists, so callers can index WorkingDays by any
      // DayOfWeek without a missing key; a day with no rows stays empty.
      _workingDays = new Dictionary<DayOfWeek, List<TimeRange>>();
      _workingDays.Add(DayOfWeek.Monday, new List<TimeRange>());
      _workingDays.Add(DayOfWeek.Tuesday, new List<TimeRange>());
      _workingDays.Add(DayOfWeek.Wednesday, new List<TimeRange>());
      _workingDays.Add(DayOfWeek.Thursday, new List<TimeRange>());
      _workingDays.Add(DayOfWeek.Friday, new List<TimeRange>());
      _workingDays.Add(DayOfWeek.Saturday, new List<TimeRange>());
      _workingDays.Add(DayOfWeek.Sunday, new List<TimeRange>());


      for (int scan = 0; scan < udo.WorkingHours.Count; scan++)
      {
        udo.WorkingHours.SetCurrentLine(scan);
        // Rows with an empty day code are skipped, as are codes other than the seven three-letter
        // values the switch handles. Only TimeOfDay is kept, so the date part of From and To is
        // discarded. Several rows for one day add several ranges.
        if (!string.IsNullOrEmpty(udo.WorkingHours.U_Day))
        {

          switch (udo.WorkingHours.U_Day)
          {
            case "MON":
              _workingDays[DayOfWeek.Monday].Add(new TimeRange(udo.WorkingHours.U_FromTime.TimeOfDay, udo.WorkingHours.U_ToTime.TimeOfDay));
              break;
            case "TUE":
              _workingDays[DayOfWeek.Tuesday].Add(new TimeRange(udo.WorkingHours.U_FromTime.TimeOfDay, udo.WorkingHours.U_ToTime.TimeOfDay));
              break;
            case "WED":
              _workingDays[DayOfWeek.Wednesday].Add(new TimeRange(udo.WorkingHours.U_FromTime.TimeOfDay, udo.WorkingHours.U_ToTime.TimeOfDay));
              break;
            case "THU":
              _workingDays[DayOfWeek.Thursday].Add(new TimeRange(udo.WorkingHours.U_FromTime.TimeOfDay, udo.WorkingHours.U_ToTime.TimeOfDay));
              break;
            case "FRI":
              _workingDays[DayOfWeek.Friday].Add(new TimeRange(udo.WorkingHours.U_FromTime.TimeOfDay, udo.WorkingHours.U_ToTime.TimeOfDay));
              break;
            case "SAT":
              _workingDays[DayOfWeek.Saturday].Add(new TimeRange(udo.WorkingHours.U_FromTime.TimeOfDay, udo.WorkingHours.U_ToTime.TimeOfDay));
              break;
            case "SUN":
              _workingDays[DayOfWeek.Sunday].Add(new TimeRange(udo.WorkingHours.U_FromTime.TimeOfDay, udo.WorkingHours.U_ToTime.TimeOfDay));
              break;
          }

        }

      }
    }
    void InitializeExceptions(IEmployeeCalendar udo)
    {
      _exceptions = new Dictionary<DateTime, List<TimeRange>>();

      // Reads rows 0 through Count-2, so the last row is not read; for example, with 4 rows,
      // indices 0, 1 and 2 are copied.
      for (int scan = 0; scan < udo.WorkingHoursExceptions.Count - 1; scan++)
      {
        udo.WorkingHoursExceptions.SetCurrentLine(scan);

        // Rows whose date is DateTime.MinValue or DateTime.MaxValue are skipped.
        if (udo.WorkingHoursExceptions.U_Date != DateTime.MinValue && udo.WorkingHoursExceptions.U_Date != DateTime.MaxValue)
        {
          // Rows with an identical DateTime key are grouped into one list, so two rows for the
          // same date give one entry with two ranges; the key includes any time component of
          // U_Date.
          if (_exceptions.ContainsKey(udo.WorkingHoursExceptions.U_Date))
          {
            _exceptions[udo.WorkingHoursExceptions.U_Date].Add(
              new TimeRange(udo.WorkingHoursExceptions.U_FromTime.TimeOfDay, udo.WorkingHoursExceptions.U_ToTime.TimeOfDay));
          }
          else
          {
            _exceptions.Add(udo.WorkingHoursExceptions.U_Date, new List<TimeRange>());
            _exceptions[udo.WorkingHoursExceptions.U_Date].Add(
              new TimeRange(udo.WorkingHoursExceptions.U_FromTime.TimeOfDay, udo.WorkingHoursExceptions.U_ToTime.TimeOfDay));
          }
        }
      }
    }
    void InitializeHolidays(IEmployeeCalendar udo)
    {
      _holidays = new List<DateTime>();
      // Same bound as the exceptions loop: the last row is not read.
      for (int scan = 0; scan < udo.Holidays.Count - 1; scan++)
      {
        udo.Holidays.SetCurrentLine(scan);
        // Keeps only dates strictly after MinValue and not equal to MaxValue, and drops repeats,
        // so each date appears once in first-seen order.
        if (udo.Holidays.U_Date > DateTime.MinValue && udo.Holidays.U_Date != DateTime.MaxValue && !_holidays.Contains(udo.Holidays.U_Date))
        {
          _holidays.Add(udo.Holidays.U_Date);
        }
      }

    }
    /// <summary>
    /// Dictionary of Working days and Ranges
    /// </summary>
    public Dictionary<DayOfWeek, List<TimeRange>> WorkingDays { get { return _workingDays; } }
    /// <summary>
    /// Exceptions to working days (Date, Ranges)
    /// </summary>
    public Dictionary<DateTime, List<TimeRange>> Exceptions { get { return _exceptions; } }
    /// <summary>
    /// List of holidays where person is not working at all
    /// </summary>
    public List<DateTime> Holidays { get { return _holidays; } }
  }
  /// <summary>
  /// Class used to hold TimeRange data
  /// </summary>
  public class TimeRange
  {
    /// <summary>
    /// The setters are public and do not repeat the constructor's ordering check.
    /// </summary>
    public TimeSpan StartTime { get; set; }
    public TimeSpan EndTime { get; set; }

    /// <summary>
    /// Equal start and end times are accepted as a zero-length range; only an end earlier than the
    /// start throws.
    /// </summary>
    public TimeRange(TimeSpan startTime, TimeSpan endTime)
    {
      if (endTime < startTime)
      {
        throw new InvalidTimeRangeException(Translation.GetTranslatedMessage("CT_PF_EmployeeCalendarHistory_InvalidTimeRangeException"));
      }

      StartTime = startTime;
      EndTime = endTime;
    }
    /// <summary>
    /// Both ends are inclusive: for 08:00–16:00, 16:00 returns true and 16:01 returns false.
    /// </summary>
    [PostSharp.Patterns.Diagnostics.Log]
    public bool CheckTimeBetweenRange(TimeSpan time)
    {
      if (StartTime <= time && time <= EndTime)
        return true;
      else
        return false;
    }
  }
}
