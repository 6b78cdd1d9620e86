/*
 * A record is loaded by GetByKey and written with Add, Update or Remove, each returning an int.
 * TaxCategory is an int, while the outgoing code and description are strings.
 */
namespace CylaLia.BaseLayer.DI {
	using System;

	[SAP]
	public interface NotaFiscalCST : IDisposable, IBaseSap {
		UserFields UserFields { get; }

		string Code { get; set; }

		string Situation { get; set; }

		DataBrowser Browser { get; }

		int TaxCategory { get; set; }

		string CSTCodeOutgoing { get; set; }

		string DescriptionOutgoing { get; set; }

		int Add();

		int Update();

		int Remove();

		bool GetByKey(int ID);

		string GetAsXML();

		void SaveXML(ref string FileName);

		void SaveToFile(string FileName);
	}
}
