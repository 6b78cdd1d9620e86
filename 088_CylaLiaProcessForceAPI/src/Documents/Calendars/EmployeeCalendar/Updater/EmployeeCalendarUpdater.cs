/*
 * Overwrites the working hours, working-hour exceptions and holidays of each listed employee's
 * calendar with the rows of one calendar template. The full constructor loads the template by code
 * and throws if GetByKey returns non-zero. Update then runs Validate, which requires template data
 * and a non-empty employee list and checks that every employee has a calendar before any calendar
 * is changed. For each employee, the three row collections are cleared, refilled from the template
 * and saved, stopping at the first failure. Outcomes are reported as a bool, with the reason in
 * ErrorMessage rather than an exception.
 */
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.Calendars.CalendarTemplate;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.Calendars.EmployeeCalendar.Updater
{
  public class EmployeeCalendarUpdater
  {    
    private string _templateCode;
    private ICalendarTemplate _templateData;
    private List<int> _employees;
    
    /// <summary>
    /// Set whenever Update returns false, either by a validation or copy step or by the catch that
    /// wraps any exception.
    /// </summary>
    public string ErrorMessage { get; set; }
    internal string Token;

    /// <summary>
    /// With only a token, no template is loaded by key and the employee list is empty, so Update
    /// returns false from Validate.
    /// </summary>
    public EmployeeCalendarUpdater(string token)
    {
      Token = token;
      _templateData = (ICalendarTemplate)UdoFactoryClass.CreateDocument(token, CylaLia.ProcessForce.API.Core.ObjectTypes.CalendarTemplate);
      _employees = new List<int>();
    }

    public EmployeeCalendarUpdater(string token, string templateCode, List<int> employees): this(token)
    {
      _templateCode = templateCode;
      // Any non-zero result from GetByKey is treated as failure and stops construction.
      if (_templateData.GetByKey(templateCode) != 0)
      {
        throw new Exception("The calendar template code is invalid.");
      }

      _employees = employees;
    }
    /// <summary>
    /// Any exception thrown while validating or copying is caught and turned into false, with its
    /// message prefixed by "Critical error: ".
    /// </summary>
    [Log]
    public bool Update()
    {      
      try
      {
        return UpdateEmployeeCalendarEntries();
      }
      catch(Exception ex)
      {
        ErrorMessage = string.Format("Critical error: {0}", ex.Message);
        return false;
      }      
    }

    private bool Validate()
    {
      if(_templateData == null || string.IsNullOrEmpty(_templateData.Code))
      {
        ErrorMessage = "The calendar template data is invalid.";
        return false;
      }

      if(_employees == null || _employees.Count == 0)
      {
        ErrorMessage = "Employee collection is invalid.";
        return false;
      }

      // Every employee is checked before any calendar is written, so a missing calendar stops the
      // run with nothing changed; the documents loaded here are not reused by the update loop.
      foreach(var empId in _employees)
      {
        var employeeCalendarData = (IEmployeeCalendar)UdoFactoryClass.CreateDocument(Token, CylaLia.ProcessForce.API.Core.ObjectTypes.EmployeeCalendar);
        if(!employeeCalendarData.GetByEmployeeId(empId))
        {
          ErrorMessage = string.Format("There is no calendar data available for the '{0}' employee.", empId);
          return false;
        }
      }

      return true;
    }

    private bool UpdateEmployeeCalendarEntries()
    {
      if(!Validate())
      {
        return false;
      }

      foreach(var empId in _employees)
      {
        var employeeCalendar = (IEmployeeCalendar)UdoFactoryClass.CreateDocument(Token, CylaLia.ProcessForce.API.Core.ObjectTypes.EmployeeCalendar);        
        if(!employeeCalendar.GetByEmployeeId(empId))
        {
          ErrorMessage = string.Format("The '{0}' employee calendar data could not be retrieved.", empId);
          return false;
        }

        // Deletes from the front until one row remains; for example, 5 rows take 4 deletions.
        while(employeeCalendar.WorkingHours.Count > 1)
        {
          employeeCalendar.WorkingHours.DelRowAtPos(0);
        }
        // working hours
        for (int rowIndex = 0; rowIndex < _templateData.WorkingHours.Count - 1; rowIndex++)
        {
          // Template rows 0 through Count-2 are copied. Each is written into the calendar's last
          // row and then Add() is called; any result other than 1 stops the run.
          _templateData.WorkingHours.SetCurrentLine(rowIndex);
          employeeCalendar.WorkingHours.SetCurrentLine(employeeCalendar.WorkingHours.Count - 1);
          employeeCalendar.WorkingHours.U_Day = _templateData.WorkingHours.U_Day;
          employeeCalendar.WorkingHours.U_FromTime = _templateData.WorkingHours.U_FromTime;
          employeeCalendar.WorkingHours.U_ToTime = _templateData.WorkingHours.U_ToTime;

          if(employeeCalendar.WorkingHours.Add() != 1)
          {
            ErrorMessage = string.Format("The following working hours entry could not be added for the '{0}' employee: {1}.", empId, _templateData.WorkingHours.U_Day);
            return false;
          }
        }
        // working hours exceptions
        while(employeeCalendar.WorkingHoursExceptions.Count > 1)
        {
          employeeCalendar.WorkingHoursExceptions.DelRowAtPos(0);
        }

        for (int rowIndex = 0; rowIndex < _templateData.WorkingHoursExceptions.Count - 1; rowIndex++)
        {
          _templateData.WorkingHoursExceptions.SetCurrentLine(rowIndex);
          employeeCalendar.WorkingHoursExceptions.SetCurrentLine(employeeCalendar.WorkingHoursExceptions.Count - 1);          
          employeeCalendar.WorkingHoursExceptions.U_Date = _templateData.WorkingHoursExceptions.U_Date;
          employeeCalendar.WorkingHoursExceptions.U_FromTime = _templateData.WorkingHoursExceptions.U_FromTime;
          employeeCalendar.WorkingHoursExceptions.U_ToTime = _templateData.WorkingHoursExceptions.U_ToTime;          
          employeeCalendar.WorkingHoursExceptions.U_Remarks = _templateData.WorkingHoursExceptions.U_Remarks;
          if (employeeCalendar.WorkingHoursExceptions.Add() != 1)
          {
            ErrorMessage = string.Format("The following working hours exception entry could not be added for the '{0}' employee: {1}.", empId, _templateData.WorkingHoursExceptions.U_Date);
            return false;
          }
        }
        // employee calendar holidays
        while(employeeCalendar.Holidays.Count > 1)
        {
          // Holidays are cleared the same way, then refilled with date and remarks from the
          // template.
          employeeCalendar.Holidays.DelRowAtPos(0);
        }

        for (int rowIndex = 0; rowIndex < _templateData.Holidays.Count - 1; rowIndex++)
        {
          _templateData.Holidays.SetCurrentLine(rowIndex);
          employeeCalendar.Holidays.SetCurrentLine(employeeCalendar.Holidays.Count - 1);
          employeeCalendar.Holidays.U_Date = _templateData.Holidays.U_Date;
          employeeCalendar.Holidays.U_Remarks = _templateData.Holidays.U_Remarks;
          if (employeeCalendar.Holidays.Add() != 1)
          {
            ErrorMessage = string.Format("The following holiday entry could not be added for the '{0}' employee: {1}.", empId, _templateData.Holidays.U_Date);
            return false;
          }
        }

        // Update() must return 0. Otherwise the run stops, but employees saved earlier in the loop
        // keep their new rows.
        if (employeeCalendar.Update() != 0)
        {
          ErrorMessage = string.Format("The employee calendar data could not be updated for the '{0}' employee.", empId);
          return false;
        }
      }
      return true;
    }
  }
}
