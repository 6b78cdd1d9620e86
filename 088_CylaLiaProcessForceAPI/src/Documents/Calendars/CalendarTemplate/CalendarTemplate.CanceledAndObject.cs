/*
 * Holds three calendar template values (Canceled, Object, LogInst), each in a private field with a
 * matching change event. A setter stores a value only when it differs from the current one. It
 * then raises that property's event if a handler is attached and RaiseEvents is true. The event
 * accessors forward subscriptions to the private delegates the setters invoke.
 */
using System;
namespace CylaLia.ProcessForce.API.Documents.Calendars.CalendarTemplate
{
  internal partial class CalendarTemplate : global::CylaLia.ProcessForce.API.Core.UDOBean, global::CylaLia.ProcessForce.API.Documents.Calendars.CalendarTemplate.ICalendarTemplate
  {
    public event global::System.EventHandler CanceledChanged
    {
      add
      {
        canceledChanged += value;
      }

      remove
      {
        canceledChanged -= value;
      }
    }
    public string Canceled
    {
      get
      {
        return _canceled;
      }

      set
      {
        // String != compares contents, so assigning an equal string raises nothing.
        if(_canceled != value)
        {
          _canceled = value;
          // With RaiseEvents false the new value is still stored, just without notification.
          if(canceledChanged != null && RaiseEvents)
          {
            canceledChanged(this, global::System.EventArgs.Empty);
          }
        }
      }
    }
    public event global::System.EventHandler ObjectChanged
    {
      add
      {
        objectChanged += value;
      }

      remove
      {
        objectChanged -= value;
      }
    }
    public string Object
    {
      get
      {
        return _object;
      }

      set
      {
        if(_object != value)
        {
          _object = value;
          if(objectChanged != null && RaiseEvents)
          {
            objectChanged(this, global::System.EventArgs.Empty);
          }
        }
      }
    }
    public event global::System.EventHandler LogInstChanged
    {
      add
      {
        logInstChanged += value;
      }

      remove
      {
        logInstChanged -= value;
      }
    }
    public int LogInst
    {
      get
      {
        return _logInst;
      }

      set
      {
        if(_logInst != value)
        {
          _logInst = value;
          if(logInstChanged != null && RaiseEvents)
          {
            logInstChanged(this, global::System.EventArgs.Empty);
          }
        }
      }
    }
  }
}
