/*
 * A usage record holds six CFOP code strings: incoming and outgoing, each split into in-state,
 * out-state and import or export. It also has a Description and a ThirdParty flag. ID is
 * read-only, so records are loaded with GetByKey and written with Add, Update or Remove.
 */
namespace CylaLia.BaseLayer.DI {
	using System;

	[SAP]
	public interface NotaFiscalUsage : IDisposable, IBaseSap {
		UserFields UserFields { get; }

		int ID { get; }

		string Usage { get; set; }

		DataBrowser Browser { get; }

		string IncomingInStateCFOPCode { get; set; }

		string IncomingOutStateCFOPCode { get; set; }

		string IncomingImportCFOPCode { get; set; }

		string OutgoingInStateCFOPCode { get; set; }

		string OutgoingOutStateCFOPCode { get; set; }

		string OutgoingExportCFOPCode { get; set; }

		string Description { get; set; }

		BoYesNoEnum ThirdParty { get; set; }

		int Add();

		int Update();

		int Remove();

		bool GetByKey(int ID);

		string GetAsXML();

		void SaveXML(ref string FileName);

		void SaveToFile(string FileName);
	}
}
