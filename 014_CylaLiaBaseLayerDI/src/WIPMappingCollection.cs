using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface WIPMappingCollection : IDisposable, IBaseSap
    {
        int Count { get; }
        WIPMapping Item(object vtIndex);
        WIPMapping Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        /// <summary>
        /// Unlike its sibling collections, this one can remove entries, by the same untyped index
        /// that Item takes.
        /// </summary>
        void Remove(object vtIndex);
    }
}
