/*
 * Collection of CreditLine with Count, enumeration, Item by object index, Add and XML export, but
 * no XML import.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface CreditLines : IDisposable, IBaseSap
    {

        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        CreditLine Item(object vtIndex);
        CreditLine Add();
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
    }
}
