using System;
using System.Collections;
using System.Collections.Generic;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Configuration;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Calendars.CalendarTemplate
{
    ///<summary>
    ///Child of <see cref="ICalendarTemplate"/> - Working Hours
    ///</summary>
    internal class CalendarTemplateWorkingHours : ChildBeans, ICalendarTemplateWorkingHours
    {
        /// <summary>
        /// Initialize Child - should initialize List_DynamicFields
        /// <para>
        /// To init dynamic fields use for example:
        /// <code>
        /// List_DynamicFields.Add(VirtualFieldName,DatabaseFieldName);
        /// </code>
        /// </para>
        /// </summary>
        public override void InitChild()
        {
            //place here child dynamic fields
            List_DynamicFields.Add("DS_RowNo", "CTL1_RowNo");
            // Maps the virtual display fields to their database columns; DS_RowNo and DS_TotalTime
            // are computed by the getters below.
            List_DynamicFields.Add("DS_TotalTime", "CTL1_TTime");
        }
        /// <summary>
        /// Check if row is filled
        /// </summary>
        public override bool IsRowFilled()
        {
            // A row that has a day but a time range rejected by
            // CalendarTemplateTools.ValidateTimeRange is not filled.
            if (!string.IsNullOrEmpty(U_Day) && CalendarTemplateTools.ValidateTimeRange(U_FromTime, U_ToTime))
                return true;
            else return false;
        }
        /// <summary>
        /// Get Enumerator for child
        /// <para>Should return instance of <see cref="ChildBeansEnum{T}"/> </para>
        /// </summary>
        public IEnumerator<ICalendarTemplateWorkingHours> GetEnumerator()
        {
            return (IEnumerator<ICalendarTemplateWorkingHours>)new ChildBeansEnum<ICalendarTemplateWorkingHours>(this);
        }
        /// <summary>
        /// Get Enumerator for child
        /// <para>Should return instance of <see cref="ChildBeansEnum{T}"/> </para>
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            // Non-generic enumeration goes through the same enumerator as the generic one.
            return GetEnumerator();
        }
        /// <summary>
        /// The setters below all follow this pattern. Assigning an equal value does nothing. A new
        /// value is always stored, but NeedUpdate is set and the change event is raised only while
        /// RaiseEvents is true.
        /// </summary>
        public string Code { set { if (_code != value) { _code = value; if (RaiseEvents) NeedUpdate = true; if (CodeChanged != null && RaiseEvents) CodeChanged(this, EventArgs.Empty); } } get { return _code; } }
        private string _code = string.Empty;
        ///<summary> 
        ///Line Id <para>CalendarTemplateWorkingHours.LineId UserField (AN,Numeric,100)!</para> 
        ///</summary>
        public int LineId { set { if (_lineId != value) { _lineId = value; if (RaiseEvents) NeedUpdate = true; if (LineIdChanged != null && RaiseEvents) LineIdChanged(this, EventArgs.Empty); } } get { return _lineId; } }
        private int _lineId;
        ///<summary> 
        ///Object <para>CalendarTemplateWorkingHours.Object UserField (AN,Alpha,20)!</para> 
        ///</summary>
        public string Object { set { if (_object != value) { _object = value; if (RaiseEvents) NeedUpdate = true; if (ObjectChanged != null && RaiseEvents) ObjectChanged(this, EventArgs.Empty); } } get { return _object; } }
        private string _object = string.Empty;
        ///<summary> 
        ///LogInst <para>Instance number!</para> 
        ///</summary>
        public int LogInst { set { if (_logInst != value) { _logInst = value; if (RaiseEvents) NeedUpdate = true; if (LogInstChanged != null && RaiseEvents) LogInstChanged(this, EventArgs.Empty); } } get { return _logInst; } }
        private int _logInst;
        ///<summary> 
        ///Day <para>CalendarTemplateWorkingHours.U_Day UserField (AN,Alpha,20)!</para> 
        ///</summary>
        public string U_Day { set { if (_u_Day != value) { _u_Day = value; if (RaiseEvents) NeedUpdate = true; if (U_DayChanged != null && RaiseEvents) U_DayChanged(this, EventArgs.Empty); } } get { return _u_Day; } }
        private string _u_Day = string.Empty;
        ///<summary> 
        ///From <para>CalendarTemplateWorkingHours.U_FromTime UserField (AN,Time,31)!</para> 
        ///</summary>
        [TimeType] public DateTime U_FromTime { set { if (_u_FromTime != value) { _u_FromTime = value; if (RaiseEvents) NeedUpdate = true; if (U_FromTimeChanged != null && RaiseEvents) U_FromTimeChanged(this, EventArgs.Empty); } } get { return _u_FromTime; } }
        private DateTime _u_FromTime = DateTime.MinValue;
        ///<summary> 
        ///To <para>CalendarTemplateWorkingHours.U_ToTime UserField (AN,Time,31)!</para> 
        ///</summary>
        [TimeType] public DateTime U_ToTime { set { if (_u_ToTime != value) { _u_ToTime = value; if (RaiseEvents) NeedUpdate = true; if (U_ToTimeChanged != null && RaiseEvents) U_ToTimeChanged(this, EventArgs.Empty); } } get { return _u_ToTime; } }
        private DateTime _u_ToTime = DateTime.MinValue;
        ///<summary> 
        ///Calendar code <para>CalendarTemplateWorkingHours.U_TemplateCode UserField (AN,Alpha,20)!</para> 
        ///</summary>
        public string U_TemplateCode { set { if (_u_TemplateCode != value) { _u_TemplateCode = value; if (RaiseEvents) NeedUpdate = true; if (U_TemplateCodeChanged != null && RaiseEvents) U_TemplateCodeChanged(this, EventArgs.Empty); } } get { return _u_TemplateCode; } }
        private string _u_TemplateCode = string.Empty;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="master"></param>
        public CalendarTemplateWorkingHours(bool master) : base(master)
        {
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="childBeans"></param>
        public CalendarTemplateWorkingHours(ChildBeans childBeans) : base(childBeans)
        {
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="master"></param>
        /// <param name="masterbean"></param>
        public CalendarTemplateWorkingHours(bool master, IUDOBean masterbean) : base(master, masterbean)
        {
        }
        /// <summary>
        /// Raise when value changed [UserField]
        /// </summary>
        public event EventHandler CodeChanged;
        /// <summary>
        /// Raise when value changed [UserField]
        /// </summary>
        public event EventHandler LineIdChanged;
        /// <summary>
        /// Raise when value changed [UserField]
        /// </summary>
        public event EventHandler ObjectChanged;
        /// <summary>
        /// Raise when value changed [UserField]
        /// </summary>
        public event EventHandler LogInstChanged;
        /// <summary>
        /// Raise when value changed [UserField]
        /// </summary>
        public event EventHandler U_DayChanged;
        /// <summary>
        /// Raise when value changed [UserField]
        /// </summary>
        public event EventHandler U_FromTimeChanged;
        /// <summary>
        /// Raise when value changed [UserField]
        /// </summary>
        public event EventHandler U_ToTimeChanged;
        /// <summary>
        /// Raise when value changed [UserField]
        /// </summary>
        public event EventHandler U_TemplateCodeChanged;

        /// <summary>
        /// Number of line
        /// </summary>
        public string DS_RowNo
        {
            // The row number shown is CurrentPos plus one, so position 0 shows as 1.
            get { return (CurrentPos + 1).ToString(); }
        }
        /// <summary>
        /// Total time in format from <see cref="ConfigurationHolder.Configuration"/>
        /// </summary>
        public string DS_TotalTime
        {
            get
            {
                // Without a day the total is zero time, shown in the configured format.
                if (string.IsNullOrEmpty(U_Day))
                {
                    var time = new DateTime().Add(new TimeSpan());
                    return time.ToString(ConfigurationHolder.Configuration[Token].TimeFormat);
                }
                // Times default to DateTime.MinValue, so a row with a day but untouched times
                // lands here and counts as 24 hours.
                if (U_FromTime.Hour == 0 && U_FromTime.Minute == 0)
                {
                    // A full day is returned as the literal "24:00" rather than formatted, because
                    // adding 24 hours to a DateTime rolls over to 00:00 of the next day and would
                    // print as zero. This text does not follow the configured time format.
                    if (U_ToTime.Hour == 0 && U_ToTime.Minute == 0)
                        return "24:00";
                }
                // An end of 00:00 means midnight at the close of the day, so the span is taken
                // from 24:00: 22:00 to 00:00 gives 2:00. Only the hour and minute of the start are
                // used here.
                if (U_ToTime.Hour == 0 && U_ToTime.Minute == 0)
                {
                    TimeSpan from = new TimeSpan(24, 0, 0);
                    TimeSpan to = new TimeSpan(U_FromTime.Hour, U_FromTime.Minute, 0);
                    TimeSpan ts = from - to;
                    if (ts.Hours >= 0 && ts.Minutes >= 0)
                    {
                        var time = new DateTime().Add(ts);
                        return time.ToString(ConfigurationHolder.Configuration[Token].TimeFormat);
                    }
                    else
                    {
                        var time = new DateTime();
                        return time.ToString(ConfigurationHolder.Configuration[Token].TimeFormat);
                    }
                }
                // Subtracts the full DateTime values, so seconds and the date part count here,
                // unlike the midnight branch. 08:15 to 16:45 gives 8:30.
                TimeSpan ts2 = U_ToTime - U_FromTime;
                // A negative span has a negative hour or minute component, so an end before the
                // start reports zero time: 16:00 to 08:00 gives 00:00.
                if (ts2.Hours >= 0 && ts2.Minutes >= 0)
                {
                    var time = new DateTime().Add(ts2);
                    return time.ToString(ConfigurationHolder.Configuration[Token].TimeFormat);
                }
                else
                {
                    var time = new DateTime();
                    return time.ToString(ConfigurationHolder.Configuration[Token].TimeFormat);
                }
            }
        }
        /// <summary>
        /// Total time in format from hours
        /// </summary>
        public int DS_TotalTimeHours
        {
            get
            {
                if (string.IsNullOrEmpty(U_Day))
                {
                    return 0;
                }
                if (U_FromTime.Hour == 0 && U_FromTime.Minute == 0)
                {
                    // Pairs with DS_TotalTimeMinutes returning 0 for the same case, so the two
                    // together read as 24 hours 0 minutes.
                    if (U_ToTime.Hour == 0 && U_ToTime.Minute == 0)
                        return 24;
                }
                if (U_ToTime.Hour == 0 && U_ToTime.Minute == 0)
                {
                    TimeSpan from = new TimeSpan(24, 0, 0);
                    TimeSpan to = new TimeSpan(U_FromTime.Hour, U_FromTime.Minute, 0);
                    TimeSpan ts = from - to;
                    // Hours is the hour component, not the total, so minutes are dropped: a start
                    // of 22:30 gives 1:30 and returns 1.
                    return ts.Hours;
                }
                TimeSpan ts2 = U_ToTime - U_FromTime;
                // Only the hour component is returned; the minutes come from DS_TotalTimeMinutes,
                // so 08:15 to 16:45 gives 8 here and 30 there. A negative hour component is
                // reported as 0.
                if (ts2.Hours >= 0)
                {
                    return ts2.Hours;
                }
                return 0;
            }
        }
        /// <summary>
        /// Total time in format from minutes
        /// </summary>
        public int DS_TotalTimeMinutes
        {
            get
            {
                if (string.IsNullOrEmpty(U_Day))
                {
                    return 0;
                }
                if (U_FromTime.Hour == 0 && U_FromTime.Minute == 0)
                {
                    if (U_ToTime.Hour == 0 && U_ToTime.Minute == 0)
                    {
                        // Zero minutes so that, with the 24 from DS_TotalTimeHours, a full day
                        // reads as 24 hours 0 minutes.
                        return 0;
                    }
                }
                if (U_ToTime.Hour == 0 && U_ToTime.Minute == 0)
                {
                    TimeSpan from = new TimeSpan(24, 0, 0);
                    TimeSpan to = new TimeSpan(U_FromTime.Hour, U_FromTime.Minute, 0);
                    TimeSpan ts = from - to;
                    return ts.Minutes;
                }
                TimeSpan ts2 = U_ToTime - U_FromTime;
                // For an end before the start, the minute component is zero or negative, and a
                // negative one is reported as 0.
                if (ts2.Minutes >= 0)
                {
                    return ts2.Minutes;
                }
                return 0;
            }
        }
    }
}
