/*
 * Declares the editable list behind Resource.FixedAssets, with Count, object-indexed Item, Add,
 * Remove and XML export.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface ResourceFixedAssets : System.IDisposable , IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ResourceFixedAsset Item(object vtIndex);
        ResourceFixedAsset Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }
}
