/*
 * Declares a report setting with a read-only integer Code, system and customized report names and
 * a ReportChoice value.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface ServiceAppReport : IDisposable, IBaseSap
	{
		int Code { get; }
		string SystemReportName { get; set; }
		string CustomizedReportName { get; set; }
		MobileAppReportChoiceEnum ReportChoice { get; set; }
		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
		void FromXMLFile(string bstrFileName);
		void FromXMLString(string bstrXML);
	}
}
