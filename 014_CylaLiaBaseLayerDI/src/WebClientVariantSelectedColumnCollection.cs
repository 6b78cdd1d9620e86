/*
 * Declares a disposable set of WebClientVariantSelectedColumn entries. Count and a non-generic
 * enumerator support traversal, and Item fetches an entry by an untyped object index. Add returns
 * a newly created entry and Remove drops one by the same kind of index. The whole set can be
 * written to an XML file or string and described by its schema.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface WebClientVariantSelectedColumnCollection : IDisposable, IBaseSap
	{
		#region Public properties

		int Count { get; }

		#endregion

		#region Public methods

		/// <returns>System.Collections.IEnumerator</returns>
		IEnumerator GetEnumerator();

		/// <param name="vtIndex">System.Object</param>
		/// <returns>CylaLia.BaseLayer.DI.WebClientVariantSelectedColumn</returns>
		WebClientVariantSelectedColumn Item(object vtIndex);

		/// <returns>CylaLia.BaseLayer.DI.WebClientVariantSelectedColumn</returns>
		WebClientVariantSelectedColumn Add();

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
