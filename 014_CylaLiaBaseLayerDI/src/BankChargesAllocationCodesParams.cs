/*
 * Collection of BankChargesAllocationCodeParams keys, the type the service's list call returns,
 * with Count, enumeration, untyped index lookup and Add.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BankChargesAllocationCodesParams : System.IDisposable, IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        BankChargesAllocationCodeParams Item(object vtIndex);
        BankChargesAllocationCodeParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
