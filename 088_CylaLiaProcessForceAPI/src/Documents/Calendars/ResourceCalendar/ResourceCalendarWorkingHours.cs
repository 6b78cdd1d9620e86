/*
 * Models one working-hours row of a resource calendar: a day value plus from and to times, all
 * kept in the base class's FieldDictionary under their field names, with a total working time
 * derived from them. GetTotalTime, DS_TotalTimeHours and DS_TotalTimeMinutes share the same rules.
 * An empty day gives zero, and 00:00 to 00:00 means a full 24 hours. A to-time of 00:00 counts as
 * midnight at the end of the day. Otherwise the total is to-time minus from-time, and a negative
 * result becomes zero. SetTotalTime stores the formatted total in DS_TotalTime, which InitChild
 * registers against RCL1_TTime.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;

namespace CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar
{
    internal class ResourceCalendarWorkingHours : ChildBeans, IResourceCalendarWorkingHours
    {
        /// <summary>
        /// Enumerates the rows of this child collection through ChildBeansEnum, wrapping this
        /// instance.
        /// </summary>
        public IEnumerator<IResourceCalendarWorkingHours> GetEnumerator()
        {
            return new ChildBeansEnum<IResourceCalendarWorkingHours>(this);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public string Code
        {
            get { return (string) FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }

        public int LineId
        {
            get { return (int) FieldDictionary["LineId"].Value; }
            set { FieldDictionary["LineId"].Value = value; }
        }

        public string Object
        {
            get { return (string)FieldDictionary["Object"].Value; }
            set { FieldDictionary["Object"].Value = value; }
        }

        public int LogInst
        {
            get { return (int)FieldDictionary["LogInst"].Value; }
            set { FieldDictionary["LogInst"].Value = value; }
        }

        public string U_Day
        {
            get { return (string) FieldDictionary["U_Day"].Value; }
            set { FieldDictionary["U_Day"].Value = value; }
        }

        public DateTime U_FromTime
        {
            get { return (DateTime) FieldDictionary["U_FromTime"].Value; }
            set { FieldDictionary["U_FromTime"].Value = value; }
        }

        public DateTime U_ToTime
        {
            get { return (DateTime) FieldDictionary["U_ToTime"].Value; }
            set { FieldDictionary["U_ToTime"].Value = value; }
        }

        /// <summary>
        /// Read-only here; the KeyProperty attribute ties this value to the Code field.
        /// </summary>
        [KeyProperty("Code")]
        public string U_ParentCode
        {
            get
            {
                return (string) FieldDictionary["U_ParentCode"].Value;
            }
        }

        /// <summary>
        /// Holds the "HH:mm" text produced by GetTotalTime; it is filled only when SetTotalTime is
        /// called.
        /// </summary>
        public string DS_TotalTime
        {
            get => FieldDictionary["DS_TotalTime"].Value;
            set => FieldDictionary["DS_TotalTime"].Value = value;
        }

        internal void SetTotalTime()
        {
            DS_TotalTime = GetTotalTime();
        }


        /// <summary>
        /// Builds the total as a DateTime at 00:00 plus the span and formats it as "HH:mm". For
        /// example, 09:00 to 17:30 gives 8:30, formatted as "08:30".
        /// </summary>
        private string GetTotalTime()
        {
            DateTime workingTime;

            if (string.IsNullOrEmpty(U_Day))
            {
                workingTime = new DateTime(1, 1, 1, 0, 0, 0).Add(new TimeSpan());
                return workingTime.ToString("HH:mm");
            }

            // A row from 00:00 to 00:00 is treated as a whole day, so it returns the literal
            // "24:00", which the HH:mm format could not produce.
            if (U_FromTime.Hour == 0
                && U_FromTime.Minute == 0
                && U_ToTime.Hour == 0
                && U_ToTime.Minute == 0)
                return "24:00";

            // A to-time of 00:00 means the end of the day, so the span is 24 hours minus the
            // from-time; for example, 22:30 to 00:00 gives 1:30, formatted as "01:30".
            if (U_ToTime.Hour == 0 &&
                U_ToTime.Minute == 0)
            {
                TimeSpan beforeMidnight = new TimeSpan(24, 0, 0);
                TimeSpan afterMidnight = new TimeSpan(U_FromTime.Hour, U_FromTime.Minute, 0);
                TimeSpan diffMidnight = beforeMidnight - afterMidnight;
                if (diffMidnight.Hours >= 0 && diffMidnight.Minutes >= 0)
                {
                    workingTime = new DateTime(1, 1, 1, 0, 0, 0).Add(diffMidnight);
                    return workingTime.ToString("HH:mm");
                }
                else
                {
                    workingTime = new DateTime(1, 1, 1, 0, 0, 0);
                    return workingTime.ToString("HH:mm");
                }
            }

            // Both parts of the span must be non-negative, so a to-time earlier than the from-time
            // on the same date, such as 17:00 to 09:00 (a span of -8 hours), falls to "00:00".
            TimeSpan diff = U_ToTime - U_FromTime;
            if (diff.Hours >= 0 && diff.Minutes >= 0)
            {
                workingTime = new DateTime(1, 1, 1, 0, 0, 0).Add(diff);
                return workingTime.ToString("HH:mm");
            }
            else
            {
                workingTime = new DateTime(1, 1, 1, 0, 0, 0);
                return workingTime.ToString("HH:mm");
            }
        }

        /// <summary>
        /// Whole-hour part of the same total: 24 for a 00:00 to 00:00 row, 1 for 22:30 to 00:00,
        /// and 0 when the span is negative.
        /// </summary>
        public int DS_TotalTimeHours
        {
            get
            {
                if (string.IsNullOrEmpty(U_Day))
                    return 0;

                if (U_FromTime.Hour == 0
                    && U_FromTime.Minute == 0
                    && U_ToTime.Hour == 0
                    && U_ToTime.Minute == 0)
                    return 24;

                if (U_ToTime.Hour == 0 &&
                    U_ToTime.Minute == 0)
                {
                    TimeSpan beforeMidnight = new TimeSpan(24, 0, 0);
                    TimeSpan afterMidnight = new TimeSpan(U_FromTime.Hour, U_FromTime.Minute, 0);
                    TimeSpan diffMidnight = beforeMidnight - afterMidnight;

                    return diffMidnight.Hours;
                }

                TimeSpan diff = U_ToTime - U_FromTime;
                if (diff.Hours >= 0)
                    return diff.Hours;
                else
                    return 0;
            }
        }

        /// <summary>
        /// Minute part of the same total, from 0 to 59: 30 for 22:30 to 00:00, and 0 for a full-day
        /// row, because its 24 hours are carried entirely by DS_TotalTimeHours.
        /// </summary>
        public int DS_TotalTimeMinutes
        {
            get
            {
                if (string.IsNullOrEmpty(U_Day))
                    return 0;

                if (U_FromTime.Hour == 0
                    && U_FromTime.Minute == 0
                    && U_ToTime.Hour == 0
                    && U_ToTime.Minute == 0)
                    return 0;

                if (U_ToTime.Hour == 0 &&
                    U_ToTime.Minute == 0)
                {
                    TimeSpan beforeMidnight = new TimeSpan(24, 0, 0);
                    TimeSpan afterMidnight = new TimeSpan(U_FromTime.Hour, U_FromTime.Minute, 0);
                    TimeSpan diffMidnight = beforeMidnight - afterMidnight;

                    return diffMidnight.Minutes;
                }

                TimeSpan diff = U_ToTime - U_FromTime;
                if (diff.Minutes >= 0)
                    return diff.Minutes;
                else
                    return 0;
            }
        }

        /// <summary>
        /// The three constructors pass their arguments straight to ChildBeans.
        /// </summary>
        public ResourceCalendarWorkingHours(bool master) : base(master) { }
        public ResourceCalendarWorkingHours(ChildBeans childBeans) : base(childBeans) { }
        public ResourceCalendarWorkingHours(bool master, IUDOBean masterbean) : base(master, masterbean) { }

        /// <summary>
        /// Subscribes to value changes, declares DS_TotalTime as a string field bound to
        /// RCL1_TTime, and names RCL1_RowNo as the row-number field, all before base.InitChild
        /// runs.
        /// </summary>
        public override void InitChild()
        {
            ValueChanged += OnValueChanged;
            UDSDeclaration.Add(new UDSDeclaration("DS_TotalTime", "RCL1_TTime", typeof(string)));
            RowNumUDS = "RCL1_RowNo";
            base.InitChild();
        }

        /// <summary>
        /// A row counts as filled only when a day is set and
        /// ResourceCalendarTools.ValidateTimeRange accepts the from and to times.
        /// </summary>
        public override bool IsRowFilled()
        {
            if (!string.IsNullOrEmpty(U_Day) && ResourceCalendarTools.ValidateTimeRange(U_FromTime, U_ToTime))
                return true;

            return false;
        }

        private void OnValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            string propertyName = eventArgs.PropertyName;
        }
    }
}
