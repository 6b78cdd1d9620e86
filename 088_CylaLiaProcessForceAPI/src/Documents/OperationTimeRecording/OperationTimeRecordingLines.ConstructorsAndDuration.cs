/*
 * Holds the fields of an operation time recording line and provides its constructors, typed
 * enumeration and a duration calculation. Setting U_IsCleared raises U_IsClearedChanged only when
 * the value changes and RaiseEvents is set. CalculateDuration combines the start and end date and
 * time properties and writes U_WorkingHours, scaled by the number of resources.
 */
using System;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
    internal partial class OperationTimeRecordingLines : ChildBeans, IOperationTimeRecordingLines
    {
        /// <summary>
        /// Subscribers are kept in clearedChangedHandler, which the U_IsCleared setter invokes.
        /// </summary>
        public event EventHandler U_IsClearedChanged
        {
            add
            {
                clearedChangedHandler += value;
            }
            remove
            {
                clearedChangedHandler -= value;
            }
        }

        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_IsCleared
        {
            get
            {
                return _U_IsCleared;
            }
            set
            {
                // Assigning the current value does nothing and fires no event; when RaiseEvents is
                // false the value still changes but no handler is called.
                if (_U_IsCleared != value)
                {
                    _U_IsCleared = value;
                    if (clearedChangedHandler != null && RaiseEvents)
                        clearedChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        string _object = string.Empty;
        string _u_BaseDocNum = string.Empty;
        string _u_RelatedType = string.Empty;
        string _u_OprCode = string.Empty;
        string _u_RscCode = string.Empty;
        RecordingTimeType _u_TimeType = RecordingTimeType.QueueTime;
        /// <summary>
        /// By default a line is dated today, its start time is midnight and its end time has hour
        /// 23 and minute 59.
        /// </summary>
        DateTime _u_StartDate = DateTime.Today;
        DateTime _u_StartTime = DateTime.MinValue;
        DateTime _u_EndDate = DateTime.Today;
        DateTime _u_EndTime = DateTime.MaxValue;
        TimeSpan _u_Effort = TimeSpan.Zero;
        internal TimeSpan _u_WorkingHours = TimeSpan.Zero;
        int _u_NrOfResources = 1;
        string _u_Remarks = string.Empty;
        string _u_AcctCode = string.Empty;
        string _u_Project = string.Empty;
        string _u_OcrCode = string.Empty;
        string _u_OcrCode2 = string.Empty;
        string _u_OcrCode3 = string.Empty;
        string _u_OcrCode4 = string.Empty;
        string _u_OcrCode5 = string.Empty;
        YesNoType _U_CloseTask = YesNoType.No;
        YesNoType _U_Closed = YesNoType.No;
        YesNoType _U_IsCleared = YesNoType.No;
        internal string _operationstatus = string.Empty;
        public OperationTimeRecordingLines(bool master, IUDOBean bean)
            : base(master, bean)
        {
        }

        public OperationTimeRecordingLines(bool master)
            : base(master)
        {
        }

        public OperationTimeRecordingLines(ChildBeans master)
            : base(master)
        {
        }

        /// <summary>
        /// Hides the base enumerator so foreach yields IOperationTimeRecordingLines; the
        /// non-generic version below delegates here.
        /// </summary>
        public new IEnumerator<IOperationTimeRecordingLines> GetEnumerator()
        {
            return new ChildBeansEnum<IOperationTimeRecordingLines>(this);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void CalculateDuration()
        {
            // Takes only the day from each date and only the hour and minute from each time, so
            // seconds are dropped.
            DateTime start = new DateTime(U_StartDate.Year, U_StartDate.Month, U_StartDate.Day, U_StartTime.Hour, U_StartTime.Minute, 0);
            DateTime end = new DateTime(U_EndDate.Year, U_EndDate.Month, U_EndDate.Day, U_EndTime.Hour, U_EndTime.Minute, 0);
            TimeSpan duration = end - start;
            // Example: 08:00 to 10:30 on one day with 2 resources gives 150 minutes times 2, or 5
            // hours. An end before the start gives a negative value.
            U_WorkingHours = TimeSpan.FromSeconds(duration.TotalSeconds * U_NrOfResources);
        }
    }
}
