/*
 * Holds one period line of a capacity calendar. Each setter stores its value, sets NeedUpdate and
 * fires its own change event, but only when the value differs; the flag and the event both also
 * need RaiseEvents to be true. Every constructor subscribes to the U_CalCode change. As a result,
 * a new calendar code also gives the row a period code one above the highest among the master
 * bean's children. IsRowFilled decides whether the dates, times and availability make a usable
 * row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Documents.CapacityCalendar;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core;

namespace CylaLia.ProcessForce.API.Documents.CapacityCalendar
{
    internal class CapacityCalendarPeriods : ChildBeans, ICapacityCalendarPeriods
    {
        public event EventHandler CodeChanged;
        /// <summary>
        /// Setters compare strings with !=, so assigning identical text changes nothing and raises
        /// no event.
        /// </summary>
        private string _code= string.Empty;

        public string Code
        {
            get { return _code; }
            // When RaiseEvents is false the field is still written, but NeedUpdate stays as it was
            // and no listener hears of it.
            set { if (_code != value) { _code = value; if (RaiseEvents)NeedUpdate = true; if (CodeChanged != null && RaiseEvents)CodeChanged(this, EventArgs.Empty); } }
        }

        public event EventHandler LineIdChanged;
        private int _lineId;

        public int LineId
        {
            get { return _lineId; }
            set { if (_lineId != value) { _lineId = value; if (RaiseEvents)NeedUpdate = true; if (LineIdChanged != null && RaiseEvents)LineIdChanged(this, EventArgs.Empty); } }
        }

        public event EventHandler ObjectChanged;
        private string _object= string.Empty;

        public string Object
        {
            get { return _object; }
            set { if (_object != value) { _object = value; if (RaiseEvents)NeedUpdate = true; if (ObjectChanged != null && RaiseEvents)ObjectChanged(this, EventArgs.Empty); } }
        }

        public event EventHandler LogInstChanged;
        private int _logInst;

        public int LogInst
        {
            get { return _logInst; }
            set { if (_logInst != value) { _logInst = value; if (RaiseEvents)NeedUpdate = true; if (LogInstChanged != null && RaiseEvents)LogInstChanged(this, EventArgs.Empty); } }
        }

        public event EventHandler U_CalCodeChanged;
        private string _u_CalCode= string.Empty;

        public string U_CalCode
        {
            get { return _u_CalCode; }
            set { if (_u_CalCode != value) { _u_CalCode = value; if (RaiseEvents)NeedUpdate = true; if (U_CalCodeChanged != null && RaiseEvents)U_CalCodeChanged(this, EventArgs.Empty); } }
        }

        public event EventHandler U_CalPrdCodeChanged;
        private int _u_CalPrdCode;

        public int U_CalPrdCode
        {
            get { return _u_CalPrdCode; }
            set { if (_u_CalPrdCode != value) { _u_CalPrdCode = value; if (RaiseEvents)NeedUpdate = true; if (U_CalPrdCodeChanged != null && RaiseEvents)U_CalPrdCodeChanged(this, EventArgs.Empty); } }
        }

        public event EventHandler U_StartDateChanged;
        /// <summary>
        /// The four date and time fields all start at today's midnight, so a new row has equal
        /// dates and equal times and fails IsRowFilled until edited.
        /// </summary>
        private DateTime _u_StartDate = DateTime.Today;

        public DateTime U_StartDate
        {
            get { return _u_StartDate; }
            set { if (_u_StartDate != value) { _u_StartDate = value; if (RaiseEvents)NeedUpdate = true; if (U_StartDateChanged != null && RaiseEvents)U_StartDateChanged(this, EventArgs.Empty); } }
        }

        public event EventHandler U_StartTimeChanged;
        private DateTime _u_StartTime = DateTime.Today;

        [TimeType]
        public DateTime U_StartTime
        {
            get { return _u_StartTime; }
            // The comparison covers the whole DateTime, so a change to only the date part of a
            // time value still counts as a change.
            set { if (_u_StartTime != value) { _u_StartTime = value; if (RaiseEvents)NeedUpdate = true; if (U_StartTimeChanged != null && RaiseEvents)U_StartTimeChanged(this, EventArgs.Empty); } }
        }

        public event EventHandler U_EndDateChanged;
        private DateTime _u_EndDate= DateTime.Today;

        public DateTime U_EndDate
        {
            get { return _u_EndDate; }
            set { if (_u_EndDate != value) { _u_EndDate = value; if (RaiseEvents)NeedUpdate = true; if (U_EndDateChanged != null && RaiseEvents)U_EndDateChanged(this, EventArgs.Empty); } }
        }

        public event EventHandler U_EndTimeChanged;
        private DateTime _u_EndTime = DateTime.Today;
        
        [TimeType]
        public DateTime U_EndTime
        {
            get { return _u_EndTime; }
            set { if (_u_EndTime != value) { _u_EndTime = value; if (RaiseEvents)NeedUpdate = true; if (U_EndTimeChanged != null && RaiseEvents)U_EndTimeChanged(this, EventArgs.Empty); } }
        }

        public event EventHandler U_AvailabilityChanged;
        /// <summary>
        /// Starts at 0, which is inside the 0 to 100 range IsRowFilled accepts.
        /// </summary>
        private double _u_Availability;

        public double U_Availability
        {
            get { return _u_Availability; }
            set { if (_u_Availability != value) { _u_Availability = value; if (RaiseEvents)NeedUpdate = true; if (U_AvailabilityChanged != null && RaiseEvents)U_AvailabilityChanged(this, EventArgs.Empty); } }
        }

        public new IEnumerator<ICapacityCalendarPeriods> GetEnumerator()
        {
            // Returns the typed enumerator so foreach over this collection yields
            // ICapacityCalendarPeriods rows; the non-generic version below delegates here.
            return new ChildBeansEnum<ICapacityCalendarPeriods>(this);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// One-based display number: CurrentPos 0 gives "1", CurrentPos 4 gives "5".
        /// </summary>
        public string DS_RowNumber { get { return (CurrentPos + 1).ToString(); } }

        /// <summary>
        /// Because the event fires only with RaiseEvents on, the period code is renumbered only for
        /// changes made while events are raised.
        /// </summary>
        public CapacityCalendarPeriods(ChildBeans childBeans) : base(childBeans) { this.U_CalCodeChanged += new EventHandler(CapacityCalendarPeriods_U_CalCodeChanged); }
        public CapacityCalendarPeriods(bool master) : base(master) { this.U_CalCodeChanged += new EventHandler(CapacityCalendarPeriods_U_CalCodeChanged); }
        public CapacityCalendarPeriods(bool master, IUDOBean masterbean) : base(master, masterbean) { this.U_CalCodeChanged += new EventHandler(CapacityCalendarPeriods_U_CalCodeChanged); }

        private void CapacityCalendarPeriods_U_CalCodeChanged(object sender, EventArgs e)
        {
            // Assigning here goes through the setter, so a differing code also sets NeedUpdate and
            // raises U_CalPrdCodeChanged.
            U_CalPrdCode = GetNextCalPrdCode();
        }

        public override void InitChild()
        {
            // Registers the computed row number under the name "RowNoDs" before the base
            // initialisation runs.
            List_DynamicFields.Add("DS_RowNumber", "RowNoDs");            
            base.InitChild();
        }

        public override bool IsRowFilled()
        {
            // The row needs real dates, not MinValue or MaxValue. On one day the times must
            // differ: 1 Jan 08:00 to 1 Jan 16:00 passes, but 1 Jan 08:00 to 1 Jan 08:00 fails.
            // Availability must lie between 0 and 100 inclusive.
            return U_StartDate != DateTime.MinValue && U_StartDate != DateTime.MaxValue && 
                   U_EndDate    != DateTime.MinValue && U_EndDate != DateTime.MaxValue && 
                   ( (U_StartDate == U_EndDate && U_StartTime != U_EndTime) || (U_StartDate != U_EndDate) ) && 
                   U_Availability >= 0 && U_Availability <= 100;
        }

        private int GetNextCalPrdCode()
        {
            List<int> ints = new List<int>();
            // Reads the period code of every child of the master bean, casting each to the period
            // interface.
            foreach (IUDOChildBean item in MasterBean.Childs)
            {
                ints.Add((item as ICapacityCalendarPeriods).U_CalPrdCode);
            }
            // The guard keeps Max from throwing on an empty list. No children gives 1, and codes
            // 1, 2 and 5 give 6, so gaps are not reused.
            if (ints.Count == 0) return 1;
            return ints.Max() + 1;
        }
    }
}
