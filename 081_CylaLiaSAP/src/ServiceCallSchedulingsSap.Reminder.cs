/*
 * Exposes the reminder and calendar settings of the wrapped servicecallschedulings object through
 * the ServiceCallSchedulings interface. Each property reads from or writes to that object
 * directly, so no value is cached here. Enum values pass through Wrapper.ConvertEnum in both
 * directions, and numbers and dates pass through unchanged.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{

    internal partial class ServiceCallSchedulingsSap : BaseCOMBridge, ServiceCallSchedulings
    {
        /// <summary>
        /// On set, the value is converted to SAPbobsCOM.BoDurations. On get, the stored value is
        /// converted back to the library's BoDurations.
        /// </summary>
        public BoDurations DurationType { get => Wrapper.Wrapper.ConvertEnum<BoDurations>(servicecallschedulings.DurationType); set => servicecallschedulings.DurationType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoDurations>(value); }
        public BoYesNoEnum Reminder { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(servicecallschedulings.Reminder); set => servicecallschedulings.Reminder = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        /// <summary>
        /// Passed through as a plain double. Its unit is whatever ReminderType holds.
        /// </summary>
        public double ReminderPeriod { get => servicecallschedulings.ReminderPeriod; set => servicecallschedulings.ReminderPeriod = value; }
        public BoDurations ReminderType { get => Wrapper.Wrapper.ConvertEnum<BoDurations>(servicecallschedulings.ReminderType); set => servicecallschedulings.ReminderType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoDurations>(value); }
        /// <summary>
        /// These three properties have no setter, so callers can only read these values from the
        /// wrapped object.
        /// </summary>
        public BoYesNoEnum ReminderSent => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(servicecallschedulings.ReminderSent);
        public DateTime ReminderDate => servicecallschedulings.ReminderDate;
        public DateTime ReminderTime => servicecallschedulings.ReminderTime;
        /// <summary>
        /// Uses the same two-way BoYesNoEnum conversion as Reminder.
        /// </summary>
        public BoYesNoEnum DisplayInCalendar { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(servicecallschedulings.DisplayInCalendar); set => servicecallschedulings.DisplayInCalendar = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
    }
}
