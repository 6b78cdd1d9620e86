/*
 * Credit payment method record keyed by an int through GetByKey, with a get-only
 * PaymentMethodCode, amounts stored as doubles, and Add, Update and Remove returning int.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface CreditPaymentMethods : IDisposable, IBaseSap
    {

        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        int PaymentMethodCode { get; }
        String Name { get; set; }
        /// <summary>
        /// An int, the same type as the key CreditCards.GetByKey takes.
        /// </summary>
        int AssignedtoCreditCard { get; set; }
        String PaymentCode { get; set; }
        double MinimumCreditAmount { get; set; }
        double MinimumPaymentAmount { get; set; }
        double MaxQtyWithoutApproval { get; set; }
        InstallmentPaymentsPossiblityEnum InstallmentPaymentsPossible { get; set; }
        void SaveToFile(String bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(int lCode);
        int Add();
        int Update();
        int Remove();
    }
}
