/*
 * Declares the key for a report setting: Code and ReportChoice are both settable here, while
 * ServiceAppReport exposes Code as read-only.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface ServiceAppReportParams : IDisposable, IBaseSap
	{
		int Code { get; set; }
		MobileAppReportChoiceEnum ReportChoice { get; set; }
		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
		void FromXMLFile(string bstrFileName);
		void FromXMLString(string bstrXML);
	}
}
