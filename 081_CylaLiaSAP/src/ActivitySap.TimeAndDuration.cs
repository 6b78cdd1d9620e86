/*
 * Exposes the type, location and timing fields of the wrapped SAPbobsCOM activity as pass-through
 * properties, so each get or set reads or writes the underlying COM object directly without
 * keeping a local copy.
 */
using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    internal partial class ActivitySap : BaseCOMBridge, BaseLayer.DI.Activity
    {
        public int ActivityType { get { return this.activity.ActivityType; } set { this.activity.ActivityType = value; } }

        public int Location { get { return this.activity.Location; } set { this.activity.Location = value; } }

        public DateTime StartTime { get { return this.activity.StartTime; } set { this.activity.StartTime = value; } }

        public DateTime EndTime { get { return this.activity.EndTime; } set { this.activity.EndTime = value; } }

        public double Duration { get { return this.activity.Duration; } set { this.activity.Duration = value; } }

        /// <summary>
        /// Converts between the base layer's BoDurations and the SAPbobsCOM BoDurations in both
        /// directions through Wrapper.ConvertEnum.
        /// </summary>
        public BaseLayer.DI.BoDurations DurationType { get { return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoDurations>(this.activity.DurationType); } set { this.activity.DurationType = Wrapper.Wrapper.ConvertEnum<BoDurations>(value); } }
    }
}
