/*
 * Declares a disposable grouping entry made of a Guid string, an int Order and the ColumnName it
 * refers to. Like the other column entries here, it round-trips through XML files or strings and
 * can return its schema.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface WebClientVariantGroupBy : IDisposable, IBaseSap
	{
		#region Public properties

		string Guid { get; set; }

		int Order { get; set; }

		string ColumnName { get; set; }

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
