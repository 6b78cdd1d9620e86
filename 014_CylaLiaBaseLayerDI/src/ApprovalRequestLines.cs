/*
 * Declares a collection of approval lines with Count, object-typed Item, Add and XML output, with
 * no From methods.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.BaseLayer.DI
{
    [CylaLia.BaseLayer.SAP]
    public interface ApprovalRequestLines : IDisposable, IBaseSap
    {

        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        ApprovalRequestLine Item(object vtIndex);

        ApprovalRequestLine Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();
    }
}
