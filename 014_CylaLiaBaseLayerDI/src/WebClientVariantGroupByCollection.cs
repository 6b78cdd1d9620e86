/*
 * Declares a disposable set of WebClientVariantGroupBy entries. It provides Count, a non-generic
 * enumerator, and Item to look up an entry by an untyped object index. Add returns a new entry,
 * Remove drops one by index, and the whole set can be exported as XML along with its schema.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface WebClientVariantGroupByCollection : IDisposable, IBaseSap
	{
		#region Public properties

		int Count { get; }

		#endregion

		#region Public methods

		/// <returns>System.Collections.IEnumerator</returns>
		IEnumerator GetEnumerator();

		/// <param name="vtIndex">System.Object</param>
		/// <returns>CylaLia.BaseLayer.DI.WebClientVariantGroupBy</returns>
		WebClientVariantGroupBy Item(object vtIndex);

		/// <returns>CylaLia.BaseLayer.DI.WebClientVariantGroupBy</returns>
		WebClientVariantGroupBy Add();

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
