/*
 * A translation record is loaded by GetByKey, which returns a bool, and written with Add, Update
 * or Remove, each returning an int. TableName, FieldAlias and PrimaryKeyofobject are settable,
 * while Numerator is read-only.
 */
namespace CylaLia.BaseLayer.DI {
	using System;

	[SAP]
	public interface MultiLanguageTranslations : IDisposable, IBaseSap {
		DataBrowser Browser { get; }

		UserFields UserFields { get; }

		int Numerator { get; }

		string TableName { get; set; }

		string FieldAlias { get; set; }

		string PrimaryKeyofobject { get; set; }

		TranslationsInUserLanguages TranslationsInUserLanguages { get; }

		void SaveToFile(string bstrFileName);

		void SaveXML(ref string pbstrFileName);

		string GetAsXML();

		bool GetByKey(int lAbsEntry);

		int Add();

		int Update();

		int Remove();
	}
}
