/*
 * Exposes the service call's numbering, date and time properties by passing reads and writes
 * through to the wrapped servicecalls object, so values reflect that object's current state.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;


namespace CylaLia.SAP
{
    internal partial class ServiceCallsSap : BaseCOMBridge, BaseLayer.DI.ServiceCalls
    {
        public DateTime ClosingDate { get => servicecalls.ClosingDate; set => servicecalls.ClosingDate = value; }
        public int Series { get => servicecalls.Series; set => servicecalls.Series = value; }
        public int DocNum { get => servicecalls.DocNum; set => servicecalls.DocNum = value; }
        /// <summary>
        /// Converts the yes/no value in both directions with Wrapper.ConvertEnum, so callers use
        /// BaseLayer.DI.BoYesNoEnum and never the SAPbobsCOM type.
        /// </summary>
        public BaseLayer.DI.BoYesNoEnum HandWritten { get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(servicecalls.HandWritten); set => servicecalls.HandWritten = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        /// <summary>
        /// Only a getter is exposed, so this value cannot be set through this interface.
        /// </summary>
        public string PeriodIndicator { get => servicecalls.PeriodIndicator; }
        public DateTime StartDate { get => servicecalls.StartDate; set => servicecalls.StartDate = value; }
        public DateTime StartTime { get => servicecalls.StartTime; set => servicecalls.StartTime = value; }
    }
}
