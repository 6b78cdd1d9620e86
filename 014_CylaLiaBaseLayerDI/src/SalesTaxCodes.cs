/*
 * Declares a disposable tax code record keyed by a string code, with its rows in the Lines
 * collection. Rate has only a getter here, so it is read rather than set. A caller fills the
 * header and lines, then calls Add, or calls GetByKey, edits and calls Update.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface SalesTaxCodes : IDisposable, IBaseSap
	{
		BoYesNoEnum ValidForAR { get; set; }
		BoYesNoEnum ValidForAP { get; set; }
		int UserSignature { get; }
		double Rate { get; }
		string Name { get; set; }
		BoYesNoEnum Freight { get; set; }
		string Code { get; set; }
		int Add();
		bool GetByKey(string Key);
		SalesTaxCodes_Lines Lines { get; }
		void SaveXML(ref string FileName);
		int Update();
		string GetAsXML();
		void SaveToFile(string FileName);
		DataBrowser Browser { get; }
		UserFields UserFields { get; }
		BoYesNoEnum IsItemLevel { get; set; }
		BoYesNoEnum Inactive { get; set; }
		BoYesNoEnum FADebit { get; set; }
		int TypeFormulaCombId { get; set; }
		string CFOPIn { get; set; }
		string CFOPOut { get; set; }
	}
}
