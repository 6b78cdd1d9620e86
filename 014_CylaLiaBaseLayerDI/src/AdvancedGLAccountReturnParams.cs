/*
 * Declares a result record whose only data member, AccountCode, is read-only, plus the usual XML
 * write and load methods.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [CylaLia.BaseLayer.SAP]
    public interface AdvancedGLAccountReturnParams : IDisposable, IBaseSap
    {

        string AccountCode { get; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }
}
