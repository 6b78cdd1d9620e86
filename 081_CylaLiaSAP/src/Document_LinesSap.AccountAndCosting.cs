/*
 * Exposes a document line's account, costing, project, catalogue and barcode values through the
 * CylaLia Document_Lines interface by passing each get and set straight to the SAP document_lines
 * object. String values pass unchanged; only UseBaseUnits converts between the two BoYesNoEnum
 * types.
 */
using CylaLia.SAP.Wrapper;

using SAPbobsCOM;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    internal partial class Document_LinesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Document_Lines
    {
        public string AccountCode

		{
		get {
			return  document_lines.AccountCode;
		}
		set{
			document_lines.AccountCode = value;
		}
		}
        public CylaLia.BaseLayer.DI.BoYesNoEnum UseBaseUnits

		{
		get {
			// Maps the SAP enum value to the interface's own BoYesNoEnum, so callers never handle
			// SAPbobsCOM types.
			return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>( document_lines.UseBaseUnits);
		}
		set{
			// Maps back to the SAP enum before storing it on the SAP line.
			document_lines.UseBaseUnits = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>( value);
		}
		}
        public string SupplierCatNum

		{
		get {
			return  document_lines.SupplierCatNum;
		}
		set{
			document_lines.SupplierCatNum = value;
		}
		}
        public string CostingCode

		{
		get {
			return  document_lines.CostingCode;
		}
		set{
			document_lines.CostingCode = value;
		}
		}
        public string ProjectCode

		{
		get {
			return  document_lines.ProjectCode;
		}
		set{
			document_lines.ProjectCode = value;
		}
		}
        public string BarCode

		{
		get {
			return  document_lines.BarCode;
		}
		set{
			document_lines.BarCode = value;
		}
		}
    }
}
