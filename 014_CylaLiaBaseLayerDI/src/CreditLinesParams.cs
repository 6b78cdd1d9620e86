/*
 * Collection of CreditLineParams keys, the type GetValidCreditLineList returns, with Count,
 * enumeration, Item, Add and XML export.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface CreditLinesParams : IDisposable, IBaseSap
    {

        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        CreditLineParams Item(object vtIndex);
        CreditLineParams Add();
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
    }
}
