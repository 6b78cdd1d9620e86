/*
 * Declares the key form of a branch. Code is writable and Name read-only, the reverse of Branch,
 * and it has the same five XML members.
 */
using System;
using System.Runtime.Remoting;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BranchParams : IBaseSap, System.IDisposable
    {
        int Code { get; set; }
        string Name { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
