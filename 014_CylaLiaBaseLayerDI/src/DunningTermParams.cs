/*
 * Serves as the key that DunningTermsService uses to get or delete a dunning term, and it is what
 * AddDunningTerm returns. Only Code can be set, while Name can only be read.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP]
    public interface DunningTermParams : IDisposable, IBaseSap {
        string Code { get; set; }
        string Name { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
