/*
 * Declares a disposable second-value entry for a chart, holding a text Guid, an integer Order and
 * a ColumnName. It exports to an XML file or string, returns its schema, and imports from either
 * form.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface WebClientVariantMChartValue2 : IDisposable, IBaseSap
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
