/*
 * Collection of ColumnPreferences entries: Count and an enumerator for reading, Item by an object
 * index, Add for a new entry, and XML export.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface ColumnsPreferences : IDisposable, IBaseSap
    {

        Int32 Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ColumnPreferences Item(object vtIndex);
        ColumnPreferences Add();
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
    }
}
