/*
 * Attribute that tags any kind of code element with an SAP interface, layer and business object.
 * Each constructor chains to the shorter one and adds one value, and Version is set by name in the
 * attribute usage.
 */
using System;

namespace CylaLia.BaseLayer {

	/// <summary>
	/// AllowMultiple lets one element carry several tags, and Inherited=false keeps them off
	/// derived types.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, Inherited = false, AllowMultiple = true)]
	internal sealed class SAPAttribute : Attribute {

		public SAPAttribute() {
		}

		/// <summary>
		/// Name of the SAP interface the marked type mirrors.
		/// </summary>
		public SAPAttribute(string sapInterface) {
			SapInterface = sapInterface;
		}

		public SAPAttribute(string sapInterface, string layer) : this(sapInterface) {
			Layer = layer;
		}

		public SAPAttribute(string sapInterface, string layer, string businessObject) : this(sapInterface, layer) {
			BusinessObject = businessObject;
		}

		public string SapInterface { get; }

		public string Layer { get; }

		public string BusinessObject { get; }

		public string Version { get; set; }

		public override string ToString() {
			return "SAPAttribute";
		}
	}
}
