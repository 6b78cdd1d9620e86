/*
 * Declares a collection of alert recipients with Count, an object-typed Item index, Add and XML
 * output. It has no From methods.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.BaseLayer.DI
{
    [CylaLia.BaseLayer.SAP]
    public interface AlertManagementRecipients : IDisposable, IBaseSap
    {

        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        AlertManagementRecipient Item(object vtIndex);

        AlertManagementRecipient Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();
    }
}
