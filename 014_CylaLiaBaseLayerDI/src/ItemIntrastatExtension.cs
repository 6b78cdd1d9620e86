/*
 * Intrastat data for one item. It holds a commodity code, a supplementary unit and its factor, and
 * import and export pairs for region state, nature of transaction and statistical procedure. It
 * also covers country fields, service codes and methods, a document type and two yes/no flags.
 * ItemCode and StatisticalCode are read-only.
 */
using System;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.BaseLayer.DI
{
    [Log]
    [SAP]
    public interface ItemIntrastatExtension : IDisposable, CylaLia.BaseLayer.IBaseSap
    {

        #region Class attributes


        string ItemCode { get; }
        int CommodityCode {get; set; }
        int SupplementaryUnit {get; set; }
        double FactorOfSupplementaryUnit {get; set; }
        /// <summary>
        /// Each import field has a matching export field, so a change to one direction leaves the
        /// other untouched.
        /// </summary>
        int ImportRegionState {get; set; }
        int ExportRegionState {get; set; }
        int ImportNatureOfTransaction {get; set; }
        int ExportNatureOfTransaction {get; set; }
        int ImportStatisticalProcedure {get; set; }
        int ExportStatisticalProcedure {get; set; }
        string CountryOfOrigin {get; set; }
        int ServiceCode {get; set; }
        CylaLia.BaseLayer.DI.BoDocumentTypes Type {get; set; }
        CylaLia.BaseLayer.DI.BoServiceSupplyMethods ServiceSupplyMethod {get; set; }
        CylaLia.BaseLayer.DI.BoServicePaymentMethods ServicePaymentMethod {get; set; }
        string ImportRegionCountry {get; set; }
        string ExportRegionCountry {get; set; }
        CylaLia.BaseLayer.DI.BoYesNoEnum UseWeightInCalculation {get; set; }
        CylaLia.BaseLayer.DI.BoYesNoEnum IntrastatRelevant {get; set; }
        string StatisticalCode { get; }

        #endregion
    }//class
}//namespace
