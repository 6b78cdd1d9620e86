/*
 * Declares a withholding tax code record keyed by a string: GetByKey takes the code as a string,
 * while Add, Update and Remove return an int. Its settings combine enums for category, base type,
 * withholding type, rounding, return type and TDS type with many AP and AR account strings. Rate
 * history lives in the get-only Lines collection, whose entries hold their own progressive and
 * value range lines. SaveToFile, SaveXML and GetAsXML write the record as XML.
 */
namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface WithholdingTaxCodes : System.IDisposable, IBaseSap
	{
		#region Public properties

		DataBrowser Browser { get; }

		UserFields UserFields { get; }

		string WTCode { get; set; }

		string WTName { get; set; }

		WithholdingTaxCodeCategoryEnum Category { get; set; }

		WithholdingTaxCodeBaseTypeEnum BaseType { get; set; }

		double BaseAmount { get; set; }

		string OfficialCode { get; set; }

		string Account { get; set; }

		WithholdingTypeEnum WithholdingType { get; set; }

		RoundingTypeEnum RoundingType { get; set; }

		/// <summary>
		/// Lines has no setter, so rows are added, selected and deleted through
		/// WithholdingTaxCodes_Lines itself.
		/// </summary>
		WithholdingTaxCodes_Lines Lines { get; }

		int Section { get; set; }

		double Threshold { get; set; }

		double Surcharge { get; set; }

		BoYesNoEnum Concessional { get; set; }

		int Assessee { get; set; }

		string APTDSAccount { get; set; }

		string APSurchargeAccount { get; set; }

		string APCessAccount { get; set; }

		string APHSCAccount { get; set; }

		string ARTDSAccount { get; set; }

		string ARSurchargeAccount { get; set; }

		string ARCessAccount { get; set; }

		string ARHSCAccount { get; set; }

		int Location { get; set; }

		ReturnTypeEnum ReturnType { get; set; }

		BoYesNoEnum Inactive { get; set; }

		int CSTCodeIncomingID { get; set; }

		int CSTCodeOutgoingID { get; set; }

		string NatureOfCalculationBaseCode { get; set; }

		int TypeID { get; set; }

		/// <summary>
		/// Rate and Effectivefrom are get-only on the code, while the same names are settable on
		/// each entry of Lines.
		/// </summary>
		double Rate { get; }

		System.DateTime Effectivefrom { get; }

		double MinimumTaxableAmount { get; set; }

		BoYesNoEnum IsProgressiveTax { get; set; }

		string Currency { get; set; }

		TdsTypeEnum TdsType { get; set; }

		/// <summary>
		/// The GST accounts come in AP and AR pairs for IGST, CGST, SGST, UTGST and cess.
		/// </summary>
		string APIGSTAccount { get; set; }

		string APCGSTAccount { get; set; }

		string APSGSTAccount { get; set; }

		string ARIGSTAccount { get; set; }

		string ARCGSTAccount { get; set; }

		string ARSGSTAccount { get; set; }

		string APUTGSTAccount { get; set; }

		string APCessGSTAccount { get; set; }

		string ARUTGSTAccount { get; set; }

		string ARCessGSTAccount { get; set; }

		#endregion

		#region Public methods

		/// <param name="bstrFileName">System.String</param>
		void SaveToFile(string bstrFileName);

		/// <param name="pbstrFileName">Object reference parameter</param>
		void SaveXML(ref string pbstrFileName);

		/// <returns>System.String</returns>
		string GetAsXML();

		/// <param name="bstrWtCode">System.String</param>
		/// <returns>System.Boolean</returns>
		bool GetByKey(string bstrWtCode);

		/// <returns>System.Int32</returns>
		int Add();

		/// <returns>System.Int32</returns>
		int Update();

		/// <returns>System.Int32</returns>
		int Remove();

		#endregion
	}
}
