/*
 * Declares a branch record whose Code is read-only while Name and Description are writable. It
 * also has members that convert the record to and from XML in a file or a string.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Runtime.Remoting;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface Branch : IBaseSap, System.IDisposable
    {
        int Code { get; }
        string Name { get; set; }
        string Description { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
