/*
 * Declares a disposable, indexable set of WebClientVariantEmbeddedChartSize entries. Count and a
 * non-generic IEnumerator let callers walk the set, Item fetches one entry, Add creates and
 * returns a new entry, and Remove drops one. Item and Remove take an untyped object index, and the
 * whole set can be exported as XML.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface WebClientVariantEmbeddedChartSizeCollection : IDisposable, IBaseSap
	{
		#region Public properties

		int Count { get; }

		#endregion

		#region Public methods

		/// <returns>System.Collections.IEnumerator</returns>
		IEnumerator GetEnumerator();

		/// <param name="vtIndex">System.Object</param>
		/// <returns>CylaLia.BaseLayer.DI.WebClientVariantEmbeddedChartSize</returns>
		WebClientVariantEmbeddedChartSize Item(object vtIndex);

		/// <returns>CylaLia.BaseLayer.DI.WebClientVariantEmbeddedChartSize</returns>
		WebClientVariantEmbeddedChartSize Add();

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
