/*
 * One activity entry: an int ActivityID, type and labor item strings, and chargeable and absence
 * yes/no flags, all settable and round-tripped through XML.
 */
namespace CylaLia.BaseLayer.DI {
	using System;

	[SAP]
	public interface PMC_ActivityData : IDisposable, IBaseSap {
		int ActivityID { get; set; }

		string ActivityType { get; set; }

		string LaborItem { get; set; }

		BoYesNoEnum IsChargeable { get; set; }

		BoYesNoEnum IsAbsence { get; set; }

		void ToXMLFile(string bstrFileName);

		string ToXMLString();

		string GetXMLSchema();

		void FromXMLFile(string bstrFileName);

		void FromXMLString(string bstrXML);
	}
}
