/*
 * Declares a disposable sort entry with a Guid, an int Order, a ColumnName and a Direction string.
 * It is the only column entry here with a fourth field, and it round-trips through XML files or
 * strings.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface WebClientVariantSortBy : IDisposable, IBaseSap
	{
		#region Public properties

		string Guid { get; set; }

		int Order { get; set; }

		string ColumnName { get; set; }

		string Direction { get; set; }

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
