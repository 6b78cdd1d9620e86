/*
 * Works with cash discounts in two shapes: CashDiscount carries the full data and
 * CashDiscountParams identifies one record; AddCashDiscount returns params, which GetCashDiscount
 * and DeleteCashDiscount accept.
 */
#pragma warning disable 1591

using System;

namespace CylaLia.BaseLayer.DI
{
    public enum CashDiscountsServiceDataInterfaces
    {
        cdsCashDiscount,
        cdsCashDiscountsParams,
        cdsCashDiscountParams
    }

    [SAP]
    public interface CashDiscountsService : IDisposable, IBaseSap
    {
        /// <summary>
        /// Returns object, so the caller casts it to the type the enum value names.
        /// </summary>
        object GetDataInterface(CashDiscountsServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        CashDiscountParams AddCashDiscount(CashDiscount pICashDiscount);
        void UpdateCashDiscount(CashDiscount pICashDiscount);
        void DeleteCashDiscount(CashDiscountParams pICashDiscountParams);
        CashDiscount GetCashDiscount(CashDiscountParams pICashDiscountParams);
        CashDiscountsParams GetCashDiscountList();
    }
}
