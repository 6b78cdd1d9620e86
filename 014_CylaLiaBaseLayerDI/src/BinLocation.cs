/*
 * Declares a bin location within a warehouse, described by four sublevels and ten attributes. It
 * carries item, batch, transaction and unit-of-measure restrictions, quantity and weight limits,
 * and flags. AbsEntry, BinCode, DateRestrictionChanged, IsSystemBin and UserFields are read-only;
 * everything else can be set and round-tripped through XML.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BinLocation : System.IDisposable, IBaseSap
    {
        int AbsEntry { get; }

        string Warehouse { get; set; }

        string Sublevel1 { get; set; }

        string Sublevel2 { get; set; }

        string Sublevel3 { get; set; }

        string Sublevel4 { get; set; }

        /// <summary>
        /// BinCode has no setter even though Warehouse and the sublevels do, so code that edits a
        /// bin cannot assign the code directly.
        /// </summary>
        string BinCode { get; }
        
        BoYesNoEnum Inactive { get; set; }
        
        string Description { get; set; }

        string AlternativeSortCode { get; set; }

        string BarCode { get; set; }

        string Attribute1 { get; set; }

        string Attribute2 { get; set; }

        string Attribute3 { get; set; }

        string Attribute4 { get; set; }

        string Attribute5 { get; set; }

        string Attribute6 { get; set; }

        string Attribute7 { get; set; }

        string Attribute8 { get; set; }

        string Attribute9 { get; set; }

        string Attribute10 { get; set; }
        
        /// <summary>
        /// SpecificItem and SpecificItemGroup sit beside RestrictedItemType, whose
        /// BinRestrictItemEnum values choose an item or item-group restriction.
        /// </summary>
        BinRestrictItemEnum RestrictedItemType { get; set; }
        
        string SpecificItem { get; set; }
        
        int SpecificItemGroup { get; set; }
        
        BinRestrictionBatchEnum BatchRestrictions { get; set; }
        
        BinRestrictTransactionEnum RestrictedTransType { get; set; }
        
        string RestrictionReason { get; set;}
        
        System.DateTime DateRestrictionChanged { get; }
        
        double MinimumQty { get; set; }
        
        double MaximumQty { get; set; }
        
        BoYesNoEnum IsSystemBin { get; }
        
        BoYesNoEnum ReceivingBinLocation { get; set; }
        
        BoYesNoEnum ExcludeAutoAllocOnIssue { get; set; }
        
        /// <summary>
        /// Two weight limits are kept, each with its own int unit: MaximumWeight goes with
        /// MaximumWeightUnit, and MaximumWeight1 goes with MaximumWeightUnit1.
        /// </summary>
        double MaximumWeight { get; set; }

        int MaximumWeightUnit { get; set; }


        double MaximumWeight1 { get; set; }


        int MaximumWeightUnit1 { get; set; }

        Fields UserFields { get; }

		BinRestrictUoMEnum RestrictedUoMType { get; set; }

        int SpecificUoM { get; set; }

        int SpecificUoMGroup { get; set; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();    
        
        void FromXMLFile(string bstrFileName);
        
        void FromXMLString(string bstrXML);
    }
}
