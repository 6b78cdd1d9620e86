/*
 * Declares a disposable group record identified by a text Guid and tied to an integer UserID. It
 * carries ViewType, ViewId, ObjectName and DefaultVariant strings, and supports XML export to a
 * file or string, schema lookup, and import from a file or string.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface WebClientVariantGroup : IDisposable, IBaseSap
	{
		#region Public properties

		string Guid { get; set; }

		int UserID { get; set; }

		string ViewType { get; set; }

		string ViewId { get; set; }

		string ObjectName { get; set; }

		string DefaultVariant { get; set; }

		#endregion

		#region Public methods

		/// <param name="bstrFileName">System.String</param>
		void ToXMLFile(string bstrFileName);

		/// <returns>System.String</returns>
		string ToXMLString();

		/// <returns>System.String</returns>
		string GetXMLSchema();

		/// <param name="bstrFileName">System.String</param>
		void FromXMLFile(string bstrFileName);

		/// <param name="bstrXML">System.String</param>
		void FromXMLString(string bstrXML);

		#endregion
	}
}
