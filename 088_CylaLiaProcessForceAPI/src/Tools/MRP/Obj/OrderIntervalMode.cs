/*
 * Enum of the three ways an order interval can be set, numbered 0 to 2.
 */
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using System;

namespace CylaLia.ProcessForce.API.Tools.MRP.Obj
{
    public enum OrderIntervalMode
    {
        DayOfWeek,
        DayOfMonth,
        EveryXDays
    }
}
