/*
 * Puts reading the current time behind GetCurrentTime, so an implementation chooses the clock.
 */
using System;

namespace CylaLia.Base.Tools
{
    public interface ITimeService
    {
        DateTime GetCurrentTime();
    }
}
