/*
 * Declares a collection of alert document entries with Count, indexed Item, Add and write-only XML
 * output; it has no From methods.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.BaseLayer.DI
{
    [CylaLia.BaseLayer.SAP]
    public interface AlertManagementDocuments : IDisposable
    ,IBaseSap
    {

        int Count { get; }

        /// <summary>
        /// Because GetEnumerator is public, foreach works on this interface and yields each element
        /// typed as object.
        /// </summary>
        System.Collections.IEnumerator GetEnumerator();

        AlertManagementDocument Item(object vtIndex);

        AlertManagementDocument Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();
    }
}
