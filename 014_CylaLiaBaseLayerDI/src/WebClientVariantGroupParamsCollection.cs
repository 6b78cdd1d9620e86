/*
 * Declares a set of WebClientVariantGroupParams keys, which WebClientVariantGroupService.GetList
 * returns. It offers Count, enumeration, Item by an untyped index, Add and XML export. Unlike the
 * column collections in this namespace, it declares no Remove member.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface WebClientVariantGroupParamsCollection : IDisposable, IBaseSap
	{
		#region Public properties

		int Count { get; }

		#endregion

		#region Public methods

		/// <returns>System.Collections.IEnumerator</returns>
		IEnumerator GetEnumerator();

		/// <param name="vtIndex">System.Object</param>
		/// <returns>CylaLia.BaseLayer.DI.WebClientVariantGroupParams</returns>
		WebClientVariantGroupParams Item(object vtIndex);

		/// <returns>CylaLia.BaseLayer.DI.WebClientVariantGroupParams</returns>
		WebClientVariantGroupParams Add();

		/// <param name="bstrFileName">System.String</param>
		void ToXMLFile(string bstrFileName);

		/// <returns>System.String</returns>
		string ToXMLString();

		/// <returns>System.String</returns>
		string GetXMLSchema();

		#endregion
	}
}
