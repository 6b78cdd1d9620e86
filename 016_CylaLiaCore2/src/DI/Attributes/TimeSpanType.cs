using System;
namespace CylaLia.Core2.DI.Attributes
{
	/// <summary>
	/// Attribute to add to a parameter in an ActionContract that is a time span.
	/// This converts the time to a numeric type for communication.
	/// </summary>
	public class TimeSpanType : Attribute
	{
		/// <summary>
		/// Converts from a numeric type to a time span
		/// </summary>
		/// <param name="time">Duration in seconds</param>
		/// <returns>Time span</returns>
		[System.Diagnostics.Contracts.Pure()]
		[PostSharp.Patterns.Diagnostics.Log]
		public TimeSpan Convert(int time)
		{
			// Only whole seconds arrive here, so a round trip through both overloads can lengthen
			// a duration: 1.2 s comes back as 2 s.
			return TimeSpan.FromSeconds(time);
		}

		/// <summary>
		/// Converts from a time span to a numeric type
		/// </summary>
		/// <param name="time">Time span</param>
		/// <returns>Duration in whole seconds, rounded up</returns>
		[System.Diagnostics.Contracts.Pure()]
		[PostSharp.Patterns.Diagnostics.Log]
		public int Convert(TimeSpan time)
		{
			double total = time.TotalSeconds;
			// Rounds up so that a fractional duration is never shortened when sent. For example,
			// 1.2 s becomes 2 and 0.001 s becomes 1. Negative values round toward zero, so -1.5 s
			// becomes -1.
			return (int)Math.Ceiling(total);
		}
	}
}
