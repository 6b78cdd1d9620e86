/*
 * Declares a collection of alert key records with Count, an object-typed Item index, Add and XML
 * output only, with no way to load from XML.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.BaseLayer.DI
{
    [CylaLia.BaseLayer.SAP]
    public interface AlertManagementParamsCollection : IDisposable, IBaseSap
    {

        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        AlertManagementParams Item(object vtIndex);

        AlertManagementParams Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();
    }
}
