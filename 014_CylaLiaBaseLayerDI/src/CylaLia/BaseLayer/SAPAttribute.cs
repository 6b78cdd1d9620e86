using System;

namespace CylaLia.BaseLayer {

	/// <summary>
	/// Allows repeated use on any target, and subclasses don't inherit it.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, Inherited = false, AllowMultiple = true)]
	internal sealed class SAPAttribute : Attribute {

		public override string ToString() {
			return "SAPAttribute";
		}
	}
}
