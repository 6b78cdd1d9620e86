/*
 * Declares a collection of approval decisions with Count, object-typed Item, Add and XML output,
 * without any From methods.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.BaseLayer.DI
{
    [CylaLia.BaseLayer.SAP]
    public interface ApprovalRequestDecisions : IDisposable, IBaseSap
    {

        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        ApprovalRequestDecision Item(object vtIndex);

        ApprovalRequestDecision Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();
    }
}
