/*
 * Holds the CashDiscountParams entries that CashDiscountsService.GetCashDiscountList returns, each
 * identifying one cash discount by code.
 */
#pragma warning disable 1591

using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface CashDiscountsParams : IDisposable, IBaseSap
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        /// <summary>
        /// Takes its index as object, not int.
        /// </summary>
        CashDiscountParams Item(object vtIndex);
        CashDiscountParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
