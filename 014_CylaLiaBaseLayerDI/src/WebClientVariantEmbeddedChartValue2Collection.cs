/*
 * Declares a disposable set of WebClientVariantEmbeddedChartValue2 entries. It exposes Count and a
 * non-generic enumerator for traversal, Item to fetch an entry by an untyped object index, and Add
 * to create and return a new entry. Remove takes the same kind of index, and the set exports its
 * contents and schema as XML.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface WebClientVariantEmbeddedChartValue2Collection : IDisposable, IBaseSap
	{
		#region Public properties

		int Count { get; }

		#endregion

		#region Public methods

		/// <returns>System.Collections.IEnumerator</returns>
		IEnumerator GetEnumerator();

		/// <param name="vtIndex">System.Object</param>
		/// <returns>CylaLia.BaseLayer.DI.WebClientVariantEmbeddedChartValue2</returns>
		WebClientVariantEmbeddedChartValue2 Item(object vtIndex);

		/// <returns>CylaLia.BaseLayer.DI.WebClientVariantEmbeddedChartValue2</returns>
		WebClientVariantEmbeddedChartValue2 Add();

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
