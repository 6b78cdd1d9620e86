/*
 * Declares a list of BranchParams with Count, Item(object) and Add, and with XML export but no
 * import. GetEnumerator returns the non-generic IEnumerator, so foreach yields object and needs a
 * cast.
 */
using System;
using System.Collections;
using System.Runtime.Remoting;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BranchesParams : IBaseSap, System.IDisposable
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        BranchParams Item(object vtIndex);
        BranchParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
