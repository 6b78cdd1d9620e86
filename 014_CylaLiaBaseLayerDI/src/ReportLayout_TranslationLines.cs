/*
 * Declares a disposable collection of ReportLayout_TranslationLine items, with counting, indexed
 * lookup, appending, removal and XML export but no XML import.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface ReportLayout_TranslationLines : System.IDisposable , IBaseSap
    {
        int Count { get; }
        /// <summary>
        /// The interface is not IEnumerable, but a public GetEnumerator still lets foreach work on
        /// it, and its elements arrive typed as object.
        /// </summary>
        System.Collections.IEnumerator GetEnumerator();
        ReportLayout_TranslationLine Item(object vtIndex);
        ReportLayout_TranslationLine Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }
}
