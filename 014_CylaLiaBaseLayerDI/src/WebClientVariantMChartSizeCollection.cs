/*
 * Declares a disposable set of WebClientVariantMChartSize entries, reached through
 * WebClientVariantMChart. It provides Count, non-generic enumeration, Item by an untyped object
 * index, and Add returning the created entry. Remove uses the same index, and the whole set
 * exports as XML along with its schema.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface WebClientVariantMChartSizeCollection : IDisposable, IBaseSap
	{
		#region Public properties

		int Count { get; }

		#endregion

		#region Public methods

		/// <returns>System.Collections.IEnumerator</returns>
		IEnumerator GetEnumerator();

		/// <param name="vtIndex">System.Object</param>
		/// <returns>CylaLia.BaseLayer.DI.WebClientVariantMChartSize</returns>
		WebClientVariantMChartSize Item(object vtIndex);

		/// <returns>CylaLia.BaseLayer.DI.WebClientVariantMChartSize</returns>
		WebClientVariantMChartSize Add();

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
