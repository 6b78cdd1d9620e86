/*
 * Declares an enhanced discount group. AbsEntry is read-only, while Type, ObjectCode,
 * DiscountRelations, the Active flag and a ValidFrom to ValidTo range are settable. Its lines are
 * reached through the get-only DiscountGroupLineCollection, and the whole group can be written to
 * or loaded from XML.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP("IEnhancedDiscountGroup", "N/A")]
    public interface EnhancedDiscountGroup : IDisposable, IBaseSap
    {
        int AbsEntry { get; }
        DiscountGroupTypeEnum Type { get; set; }
        string ObjectCode { get; set; }
        DiscountGroupRelationsEnum DiscountRelations { get; set; }
        BoYesNoEnum Active { get; set; }
        DateTime ValidFrom { get; set; }
        DateTime ValidTo { get; set; }
        DiscountGroupLineCollection DiscountGroupLineCollection { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);

    }
}
