/*
 * Declares a disposable set of WebClientVariantMChartValue1 entries, exposed by
 * WebClientVariantMChart. It offers Count, a non-generic enumerator, Item lookup by an untyped
 * object index, Add returning the new entry, and Remove by index. The full set can be written to
 * XML and described by its schema.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface WebClientVariantMChartValue1Collection : IDisposable, IBaseSap
	{
		#region Public properties

		int Count { get; }

		#endregion

		#region Public methods

		/// <returns>System.Collections.IEnumerator</returns>
		IEnumerator GetEnumerator();

		/// <param name="vtIndex">System.Object</param>
		/// <returns>CylaLia.BaseLayer.DI.WebClientVariantMChartValue1</returns>
		WebClientVariantMChartValue1 Item(object vtIndex);

		/// <returns>CylaLia.BaseLayer.DI.WebClientVariantMChartValue1</returns>
		WebClientVariantMChartValue1 Add();

		/// <param name="bstrFileName">System.String</param>
		void ToXMLFile(string bstrFileName);

		/// <returns>System.String</returns>
		string ToXMLString();

		/// <returns>System.String</returns>
		string GetXMLSchema();

		/// <param name="vtIndex">System.Object</param>
		void Remove(object vtIndex);

		#endregion
	}
}
