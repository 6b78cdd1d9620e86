/*
 * Implements ITimeService by returning the machine's local current time.
 */
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.Base.Tools
{
    public class WMSSimpleTimeService : ITimeService
    {
        public DateTime GetCurrentTime()
        {
            return DateTime.Now;
        }
    }
}
