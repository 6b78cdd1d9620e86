using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface WTDEffectiveDate : IDisposable, IBaseSap
    {
        int LineNumber { get; }
        System.DateTime Effectivefrom { get; set; }
        double Rate { get; set; }
        /// <summary>
        /// Each effective date carries its own Rate and its own value ranges. LineNumber is
        /// read-only.
        /// </summary>
        WTDValueRangeCollection WTDValueRangeCollection { get; }
        Fields UserFields { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
