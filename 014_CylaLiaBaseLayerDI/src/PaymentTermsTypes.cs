/*
 * Declares a payment terms record that is loaded by GroupNum with GetByKey and saved with Add,
 * Update or Remove, with Close and UpdateWithBPs as further int-returning operations.
 */
using System;
namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface PaymentTermsTypes : IDisposable, IBaseSap
    {
        DataBrowser Browser { get; }
        int Add();
        void SaveXML(ref string FileName);
        int Update();
        int Remove();
        bool GetByKey( int GroupNum);
        int Close();
        string GetAsXML();
        void SaveToFile(string FileName);
        int UpdateWithBPs();
        /// <summary>
        /// GroupNumber and NumberOfInstallments are read-only; the remaining scalar fields here are
        /// settable.
        /// </summary>
        int GroupNumber { get; }
        string PaymentTermsGroupName { get; set; }
        /// <summary>
        /// StartFrom, OpenReceipt and BaselineDate take enum values rather than plain ints.
        /// </summary>
        BoPayTermDueTypes StartFrom { get; set; }
        int NumberOfAdditionalMonths { get; set; }
        int NumberOfAdditionalDays { get; set; }
        double CreditLimit { get; set; }
        double GeneralDiscount { get; set; }
        double InterestOnArrears { get; set; }
        int PriceListNo { get; set; }
        double LoadLimit { get; set; }
        BoOpenIncPayment OpenReceipt { get; set; }
        string DiscountCode { get; set; }
        string DunningCode { get; set; }
        BoBaselineDate BaselineDate { get; set; }
        int NumberOfInstallments { get; }
        int NumberOfToleranceDays { get; set; }
        UserFields UserFields { get; }
    }
}
