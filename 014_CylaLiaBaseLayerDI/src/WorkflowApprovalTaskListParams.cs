/*
 * Declares a disposable parameter object with one settable Status string. It can be written to an
 * XML file or string, can return its XML schema, and can be loaded from an XML file or string.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface WorkflowApprovalTaskListParams : IDisposable, IBaseSap
	{
		#region Public properties

		string Status { get; set; }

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
