/*
 * Declares a disposable selected-column entry with a Guid string, an int Order and a ColumnName
 * string. It round-trips through XML files or strings and can return its schema.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface WebClientVariantSelectedColumn : IDisposable, IBaseSap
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
