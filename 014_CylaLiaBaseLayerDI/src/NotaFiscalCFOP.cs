/*
 * A record carries settable Description, Code and Application values. It is loaded with GetByKey
 * and written with Add, Update or Remove, each returning an int.
 */
namespace CylaLia.BaseLayer.DI {
	using System;

	[SAP]
	public interface NotaFiscalCFOP : IDisposable, IBaseSap {
		UserFields UserFields { get; }

		string Description { get; set; }

		string Code { get; set; }

		string Application { get; set; }

		DataBrowser Browser { get; }

		int Add();

		int Update();

		int Remove();

		bool GetByKey(int ID);

		string GetAsXML();

		void SaveXML(ref string FileName);

		void SaveToFile(string FileName);
	}
}
