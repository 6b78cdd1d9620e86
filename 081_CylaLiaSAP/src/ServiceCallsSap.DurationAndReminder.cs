/*
 * Exposes a service call's end date, end time, duration, duration unit and reminder settings as
 * properties that read and write the wrapped servicecalls object, so this class carries no copy of
 * these values.
 */
#pragma warning disable 1591
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    internal partial class ServiceCallsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.ServiceCalls, IBaseSap
    {
        public System.DateTime EndDuedate { get => servicecalls.EndDuedate; set => servicecalls.EndDuedate = value; }
        public System.DateTime EndTime { get => servicecalls.EndTime; set => servicecalls.EndTime = value; }
        public double Duration { get => servicecalls.Duration; set => servicecalls.Duration = value; }
        /// <summary>
        /// The getter and setter convert in opposite directions between the two BoDurations enums
        /// through Wrapper.ConvertEnum, so the value must exist in both.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoDurations DurationType { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoDurations>(servicecalls.DurationType); set => servicecalls.DurationType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoDurations>(value); }
        /// <summary>
        /// Reminder is converted between the CylaLia and SAPbobsCOM BoYesNoEnum types the same way.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum Reminder { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(servicecalls.Reminder); set => servicecalls.Reminder = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        public double ReminderPeriod { get => servicecalls.ReminderPeriod; set => servicecalls.ReminderPeriod = value; }
    }
}
