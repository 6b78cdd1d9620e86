/*
 * Exposes the sales employee, contact person, reminder and handler settings of the wrapped
 * activity object, reading and writing straight through to the activity field. Integer and double
 * values pass unchanged, while each enum property is translated in both directions by
 * Wrapper.ConvertEnum, so callers only see BaseLayer.DI enum types.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    partial class ActivitySap : BaseCom.BaseCOMBridge, BaseLayer.DI.Activity, IDisposable
    {
        /// <summary>
        /// Nothing is cached, so each get returns the activity's current value.
        /// </summary>
        public int SalesEmployee
        {
            get
            {
                return activity.SalesEmployee;
            }
            set
            {
                activity.SalesEmployee = value;
            }
        }

        public int ContactPersonCode
        {
            get
            {
                return activity.ContactPersonCode;
            }
            set
            {
                activity.ContactPersonCode = value;
            }
        }
       
        /// <summary>
        /// The getter converts the activity's SAPbobsCOM value to the BaseLayer.DI type, and the
        /// setter converts back the other way.
        /// </summary>
        public BaseLayer.DI.BoYesNoEnum Reminder
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(activity.Reminder);
            }
            set
            {
                activity.Reminder = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// Passed through with no range check here.
        /// </summary>
        public double ReminderPeriod
        {
            get
            {
                return activity.ReminderPeriod;
            }
            set
            {
                activity.ReminderPeriod = value;
            }
        }

        /// <summary>
        /// Uses the same two-way enum conversion as Reminder, here between the two duration enum
        /// types.
        /// </summary>
        public BaseLayer.DI.BoDurations ReminderType
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoDurations>(activity.ReminderType);
            }
            set
            {
                activity.ReminderType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoDurations>(value);
            }
        }

        /// <summary>
        /// Forwarded like SalesEmployee, with no link between the two values kept here.
        /// </summary>
        public int HandledBy
        {
            get
            {
                return activity.HandledBy;
            }
            set
            {
                activity.HandledBy = value;
            }
        }
    }
}
