/*
 * Declares a disposable value entry for an embedded chart, holding a Guid string, an int Order and
 * a ColumnName string. It offers XML export to a file or string, a schema getter, and XML import
 * from a file or string.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface WebClientVariantEmbeddedChartValue1 : IDisposable, IBaseSap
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
