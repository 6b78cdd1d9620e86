/*
 * Exposes the period, quarter, year, document type and first register number of the wrapped
 * taxreportfilter object through the base-layer TaxReportFilter interface. Enum properties are
 * translated between base-layer and SAPbobsCOM enum types by Wrapper.ConvertEnum, and integer
 * properties pass straight through.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.SAP
{
 internal partial class TaxReportFilterSap : BaseCOMBridge, CylaLia.BaseLayer.DI.TaxReportFilter
 {
 public CylaLia.BaseLayer.DI.TaxReportFilterPeriod Period
 {
 get
 {
 // The value is boxed to object before it is handed to the generic ConvertEnum.
 return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.TaxReportFilterPeriod>((object) this.taxreportfilter.Period);
 }
 set
 {
 // This converts in the opposite direction, from the base-layer enum into the SAPbobsCOM enum.
 this.taxreportfilter.Period = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.TaxReportFilterPeriod>((object) value);
 }
 }
 public int Quarter
 {
 get
 {
 return this.taxreportfilter.Quarter;
 }
 set
 {
 // The quarter is stored unchanged, with no range check here.
 this.taxreportfilter.Quarter = value;
 }
 }
 public int Year
 {
 get
 {
 return this.taxreportfilter.Year;
 }
 set
 {
 this.taxreportfilter.Year = value;
 }
 }
 public CylaLia.BaseLayer.DI.TaxReportFilterApArDocumentType DocumentType
 {
 get
 {
 return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.TaxReportFilterApArDocumentType>((object) this.taxreportfilter.DocumentType);
 }
 set
 {
 // The document type is converted like Period.
 this.taxreportfilter.DocumentType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.TaxReportFilterApArDocumentType>((object) value);
 }
 }
 public int FirstRegisterNumber
 {
 get
 {
 return this.taxreportfilter.FirstRegisterNumber;
 }
 set
 {
 this.taxreportfilter.FirstRegisterNumber = value;
 }
 }
 }
}
