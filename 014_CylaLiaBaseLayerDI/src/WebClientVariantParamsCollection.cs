/*
 * Declares the set of WebClientVariantParams keys that WebClientVariantService.GetList returns. It
 * offers Count, enumeration, Item by an untyped index, Add and XML export. Unlike the column and
 * chart collections, it has no Remove member.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface WebClientVariantParamsCollection : IDisposable, IBaseSap
	{
		#region Public properties

		int Count { get; }

		#endregion

		#region Public methods

		/// <returns>System.Collections.IEnumerator</returns>
		IEnumerator GetEnumerator();

		/// <param name="vtIndex">System.Object</param>
		/// <returns>CylaLia.BaseLayer.DI.WebClientVariantParams</returns>
		WebClientVariantParams Item(object vtIndex);

		/// <returns>CylaLia.BaseLayer.DI.WebClientVariantParams</returns>
		WebClientVariantParams Add();

		/// <param name="bstrFileName">System.String</param>
		void ToXMLFile(string bstrFileName);

		/// <returns>System.String</returns>
		string ToXMLString();

		/// <returns>System.String</returns>
		string GetXMLSchema();

		#endregion
	}
}
