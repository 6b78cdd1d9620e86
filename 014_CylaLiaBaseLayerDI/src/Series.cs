/*
 * Declares a numbering series record with settable InitialNumber, NextNumber and LastNumber, plus
 * Prefix, Suffix, Document and type fields. Series and IsManual are read-only.
 * SeriesService.AddSeries takes this object and returns a SeriesParams, and GetSeries takes a
 * SeriesParams and returns a record.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface Series : IDisposable, IBaseSap
	{
		string Document { get; set; }
		int InitialNumber { get; set; }
		int Series { get; }
		int LastNumber { get; set; }
		string Name { get; set; }
		int NextNumber { get; set; }
		string Prefix { get; set; }
		string Remarks { get; set; }
		string Suffix { get; set; }
		BoSeriesGroupEnum GroupCode { get; set; }
		BoYesNoEnum Locked { get; set; }
		string PeriodIndicator { get; set; }
		string DocumentSubType { get; set; }
		BoYesNoEnum IsDigitalSeries { get; set; }
		int DigitNumber { get; set; }
		BoSeriesTypeEnum SeriesType { get; set; }
		int BPLID { get; set; }
		string ATDocumentType { get; set; }
		BoYesNoEnum IsElectronicCommEnabled { get; set; }
		BoYesNoEnum IsManual { get; }
		BoYesNoEnum CostAccountOnly { get; set; }
		Fields UserFields { get; }
		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
		void FromXMLFile(string bstrFileName);
		void FromXMLString(string bstrXML);
	}
}
