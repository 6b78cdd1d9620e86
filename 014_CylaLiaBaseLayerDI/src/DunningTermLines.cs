/*
 * Holds the levels of a DunningTerm, which can be indexed, appended with Add and removed. Because
 * a public GetEnumerator is present, foreach works over it even though IEnumerable is not
 * declared.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI {
    [SAP]
    public interface DunningTermLines : IDisposable, IBaseSap {
        int Count { get; }
        IEnumerator GetEnumerator();
        /// <summary>
        /// The index is passed as object, not int.
        /// </summary>
        DunningTermLine Item(object vtIndex);
        /// <summary>
        /// Returns the line that was appended, so fields are set on the returned DunningTermLine.
        /// </summary>
        DunningTermLine Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }
}
