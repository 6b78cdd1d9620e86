using CylaLia.ProcessForce.API.Scheduling;
using CylaLia.ProcessForce.API.Tools;
using System;

namespace CylaLia.ProcessForce.API.Scheduling
{
    /// <summary>
    /// Interval contract that is comparable by value and can be copied, so callers can duplicate an
    /// interval before editing it.
    /// </summary>
    public interface ITimeInterval : IEquatable<ITimeInterval>, ICloneable
    {
        TimeSpan Duration { get;   }
        string Remarks { get; set; }
        DateTime FromDate { get; set; }
        DateTime ToDate { get; set; }
        /// <summary>
        /// Used to hold back reference to parent Entity
        /// </summary>
        object Reference { get; set; }
        void Validate();
    }

 }
