/*
 * Serves as the key object for discount groups. AbsEntry is settable while Type and ObjectCode are
 * get-only, the reverse of EnhancedDiscountGroup, where AbsEntry is read-only.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP("IEnhancedDiscountGroupParams", "N/A")]
    public interface EnhancedDiscountGroupParams : IDisposable, IBaseSap 
    {
        int AbsEntry { get; set; }
        DiscountGroupTypeEnum Type { get; }
        string ObjectCode { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
