using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface VatGroups : IDisposable, IBaseSap
    {
        BoVatCategoryEnum Category { get; set; }
        string TaxAccount { get; set; }
        BoYesNoEnum EU { get; set; }
        string TriangularDeal { get; set; }
        BoYesNoEnum AcquisitionReverse { get; set; }
        Report349CodeListEnum Report349Code { get; set; }
        string VATInRevenueAccount { get; set; }
        string DownPaymentTaxOffsetAccount { get; set; }
        string CashDiscountAccount { get; set; }
        string VATDeductibleAccount { get; set; }
        UserFields UserFields { get; }
        DataBrowser Browser { get; }
        string Code { get; set; }
        string Name { get; set; }
        string VatCorrection { get; set; }
        /// <summary>
        /// Rates are held in VatGroups_Lines, each line carrying its own Effectivefrom date.
        /// </summary>
        VatGroups_Lines VatGroups_Lines { get; }
        string EqualizationTaxAccount { get; set; }
        string ServiceSupply { get; set; }
        /// <summary>
        /// Inactive is a BoYesNoEnum, not a bool, as are EU, AcquisitionReverse, Correction and
        /// ExcludedTaxSummary.
        /// </summary>
        BoYesNoEnum Inactive { get; set; }
        TaxTypeBlackListEnum TaxTypeBlackList { get; set; }
        int Update();
        int Remove();
        string GetAsXML();
        void SaveToFile(string FileName);
        double NonDeduct { get; set; }
        string AcquisitionTax { get; set; }
        string GoodsShipment { get; set; }
        string NonDeductAcc { get; set; }
        string DeferredTaxAcc { get; set; }
        BoYesNoEnum Correction { get; set; }
        VatGroupsTaxRegionEnum TaxRegion { get; set; }
        BoYesNoEnum ExcludedTaxSummary { get; set; }
        /// <summary>
        /// Lookup is by the group code string. This interface has Add, Update and Remove.
        /// </summary>
        bool GetByKey(string bstrGroupCode);
        void SaveXML(ref string FileName);
        int Add();
    }
}
