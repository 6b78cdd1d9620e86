/*
 * Attribute offering conversion between whole seconds and TimeSpan in both directions, each call
 * logged through PostSharp's Log aspect.
 */
using PostSharp.Reflection;
using PostSharp.Aspects;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core.DI.Attributes
{
    using System;

    public class TimeSpanType : Attribute
    {
        [Log("extreeme")]
        public TimeSpan Convert(int time)
        {
            var timeSpan = TimeSpan.FromSeconds(time);
            return timeSpan;
        }
        [Log("extreeme")]
        public int Convert(TimeSpan time)
        {
            // Fractional seconds round up, so 1.2 s gives 2 and -1.5 s gives -1.
            var totalSeconds = (int)Math.Ceiling(time.TotalSeconds);
            return totalSeconds;
        }
    }
}
