/*
 * Declares a disposable set of WebClientVariantMChart settings. It offers Count, a non-generic
 * enumerator, Item by an untyped object index, Add returning the new chart, and Remove by the same
 * kind of index. The entire set can be exported to an XML file or string and described by its
 * schema.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface WebClientVariantMChartCollection : IDisposable, IBaseSap
	{
		#region Public properties

		int Count { get; }

		#endregion

		#region Public methods

		/// <returns>System.Collections.IEnumerator</returns>
		IEnumerator GetEnumerator();

		/// <param name="vtIndex">System.Object</param>
		/// <returns>CylaLia.BaseLayer.DI.WebClientVariantMChart</returns>
		WebClientVariantMChart Item(object vtIndex);

		/// <returns>CylaLia.BaseLayer.DI.WebClientVariantMChart</returns>
		WebClientVariantMChart Add();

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
