/*
 * Declares a small disposable key object that holds only a Guid. WebClientVariantGroupService
 * takes it in Get and Delete and returns it from Add, and it supports the same XML round trip as
 * the full group.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface WebClientVariantGroupParams : IDisposable, IBaseSap
	{
		#region Public properties

		string Guid { get; set; }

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
