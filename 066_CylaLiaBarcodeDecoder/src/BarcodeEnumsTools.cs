/*
 * Translates a SupportedApplicationIdentifier into the prefix strings that mark that field in a
 * scanned barcode, for either the GS1 or the Odette decoder. GetAIStringValue picks a table by
 * DecoderType and passes the identifier to one of two private switch tables. Neither table keeps
 * state, and each call builds a fresh array. GS1 prefixes are IdentifierECC values written as
 * decimal text. Odette prefixes are IdentifierOdette values cast to single characters, and some
 * add an IdentifierECC number as a second candidate. An identifier can yield one, two or six
 * strings, and an unmapped identifier yields a one-element array holding an empty string.
 */
using CylaLia.Barcode.Decoder.GS1;
using CylaLia.Barcode.Decoder.Odette;

namespace CylaLia.Barcode.Decoder
{
    /// <summary>
    /// Holds only static lookups and caches nothing, so these switch tables are the single place
    /// where identifiers meet prefixes. A new identifier needs a case in each table that should
    /// recognise it.
    /// </summary>
    public sealed class BarcodeEnumsTools
    {
        /// <summary>
        /// Returns the candidate prefixes for ai under the chosen decoder, as a new array on every
        /// call, so callers may change it without affecting later calls. The length depends on the
        /// identifier: one for most GS1 cases, six for the variable-measure families, and up to two
        /// for Odette. Callers should loop over the result rather than read a fixed index.
        /// </summary>
        public static string[] GetAIStringValue(DecoderType decoder, SupportedApplicationIdentifier ai)
        {
            // Only the GS1 and Odette values have a table; every other DecoderType value takes the
            // default below.
            switch (decoder)
            {
                // The GS1 table gives IdentifierECC prefixes to nearly every identifier, including
                // in-house ones such as ItemCode, SU or FilterText.
                case DecoderType.GS1: return GetGS1AIString(ai);
                // The Odette table has cases for only fourteen identifiers; every other identifier
                // gets its default result.
                case DecoderType.Odette: return GetOdetteAIString(ai);

                // An unknown DecoderType yields a zero-length array, while both inner tables
                // default to a single empty string. A Length == 0 check catches only this case. If
                // the result is used with String.StartsWith, the empty entry from the inner
                // defaults matches every input, because every string starts with an empty string.
                default: return new string[] { };
            }
        }

        /// <summary>
        /// Maps an identifier to GS1 prefixes by reading the integer value of an IdentifierECC
        /// member and turning it into decimal text. Most cases return one string; the measure and
        /// amount families return six.
        /// </summary>
        private static string[] GetGS1AIString(SupportedApplicationIdentifier ai)
        {
            // Cases match on the enum value. Any SupportedApplicationIdentifier without a case
            // here reaches the default and gets a one-element array holding an empty string, with
            // no exception.
            switch (ai)
            {
                // Only the first three cases format with "00", which pads to at least two digits:
                // a value of 0 becomes "00" and 1 becomes "01", while the "" + int form used later
                // would give "0" and "1". A value of 10 or more prints the same either way.
                case SupportedApplicationIdentifier.SSCC: return new string[] { ((int)IdentifierECC._00___Serial_Shipping_Container_Code_SSCC).ToString("00") };
                // Same two-digit padding as SSCC, so a single-digit value keeps its leading zero
                // in the returned text.
                case SupportedApplicationIdentifier.GTIN: return new string[] { ((int)IdentifierECC._01___Global_Trade_Item_Number_GTIN).ToString("00") };
                // Padding here must stay in step with the two cases above; writing this case with
                // string concatenation would drop the leading zero from any value below 10.
                case SupportedApplicationIdentifier.GTINInLogisticUnit: return new string[] { ((int)IdentifierECC._02___Global_Trade_Item_Number_of_Contained_Trade_Items_GTIN).ToString("00") };
                // From here on the text comes from string concatenation, which calls
                // int.ToString() with no format. A value of 7 gives "7", with no padding, so the
                // prefix length equals the number of decimal digits in the member's value.
                case SupportedApplicationIdentifier.BatchNumber: return new string[] { "" + (int)IdentifierECC._10___Batch_or_Lot_Number };
                // ProductionDate, DueDate and PackagingDate each return one prefix. The YYMMDD
                // hint in the member names tells nothing about parsing; this method supplies only
                // the prefix and nothing about the data that follows it.
                case SupportedApplicationIdentifier.ProductionDate: return new string[] { "" + (int)IdentifierECC._11___Production_Date_YYMMDD };
                // DueDate has no case in the Odette table, so under that decoder it falls to the
                // empty-string default.
                case SupportedApplicationIdentifier.DueDate: return new string[] { "" + (int)IdentifierECC._12___Due_Date_YYMMDD };
                case SupportedApplicationIdentifier.PackagingDate: return new string[] { "" + (int)IdentifierECC._13___Packaging_Date_YYMMDD };
                // BestBefore reads from the member named _15___, whose name has no description
                // after the number; only its integer value matters here.
                case SupportedApplicationIdentifier.BestBefore: return new string[] { "" + (int)IdentifierECC._15___ };
                // ExpiryDate has no Odette case either, so only the GS1 decoder gets a prefix for
                // it.
                case SupportedApplicationIdentifier.ExpiryDate: return new string[] { "" + (int)IdentifierECC._17___Expiry_Date_YYMMDD };
                case SupportedApplicationIdentifier.VariantNumber: return new string[] { "" + (int)IdentifierECC._20___Variant_Number };
                // SerialNumber gets an ECC prefix here. In the Odette table it gets only an Odette
                // character and no ECC fallback, unlike BatchNumber, which gets both.
                case SupportedApplicationIdentifier.SerialNumber: return new string[] { "" + (int)IdentifierECC._21___Serial_Number };
                // VMTICount resolves to a single member, unlike the measure families further down,
                // which return six.
                case SupportedApplicationIdentifier.VMTICount: return new string[] { "" + (int)IdentifierECC._30___Variable_Count };
                // TradeUnit also returns one prefix, although its member number in the name shares
                // a leading 31 with the six-entry weight and dimension families below.
                case SupportedApplicationIdentifier.TradeUnit: return new string[] { "" + (int)IdentifierECC._31___Trade_Unit };
                // NumberOfUnitInLogisticUnit is a single-prefix case with no Odette counterpart.
                case SupportedApplicationIdentifier.NumberOfUnitInLogisticUnit: return new string[] { "" + (int)IdentifierECC._37___Number_of_Units_Contained };
                // MutuallyAgreedInformation is the only member in this run whose name is not
                // marked Company_Internal or Temporary.
                case SupportedApplicationIdentifier.MutuallyAgreedInformation: return new string[] { "" + (int)IdentifierECC._90___Mutually_Agreed_Information };
                // ItemCode through FilterText map one-to-one onto the members numbered 91 to 99 in
                // their names, and no two of these cases share a member. The Odette table reuses
                // the 91, 92, 93, 94, 95 and 99 members for ItemCode, BinOrWhs, SU, BP, Quantity
                // and FilterText, so these cases and the Odette ones must change together for both
                // decoders to agree.
                case SupportedApplicationIdentifier.ItemCode: return new string[] { "" + (int)IdentifierECC._91___Company_Internal_Information };
                // BinOrWhs returns the same text here as in the Odette table, where it has no
                // Odette character at all.
                case SupportedApplicationIdentifier.BinOrWhs: return new string[] { "" + (int)IdentifierECC._92___Company_Internal_Information };
                // SU, like BinOrWhs, gives identical output under both decoders, because the
                // Odette table returns only this same member's number.
                case SupportedApplicationIdentifier.SU: return new string[] { "" + (int)IdentifierECC._93___Company_Internal_Information };
                // BP gets only this number under GS1, but under Odette it gets an Odette character
                // first and this number second.
                case SupportedApplicationIdentifier.BP: return new string[] { "" + (int)IdentifierECC._94___Company_Internal_Information };
                // Quantity follows the same pattern as BP: one prefix here, and the Odette table
                // puts its own character ahead of this number.
                case SupportedApplicationIdentifier.Quantity: return new string[] { "" + (int)IdentifierECC._95___Company_Internal_Information };
                // CustomPrefix1, CustomPrefix2 and Revision have no Odette case, so they resolve
                // only under GS1.
                case SupportedApplicationIdentifier.CustomPrefix1: return new string[] { "" + (int)IdentifierECC._96___Company_Internal_Information };
                case SupportedApplicationIdentifier.CustomPrefix2: return new string[] { "" + (int)IdentifierECC._97___Temporary_Company_Internal_Information };
                case SupportedApplicationIdentifier.Revision: return new string[] { "" + (int)IdentifierECC._98___Temporary_Company_Internal_Information };
                case SupportedApplicationIdentifier.FilterText: return new string[] { "" + (int)IdentifierECC._99___Temporary_Company_Internal_Information };
                // Three-digit member names start here. With concatenation these prefixes are as
                // long as their values have digits, so a caller must not assume every prefix has
                // two characters.
                case SupportedApplicationIdentifier.AdditionalItemIdentification: return new string[] { "" + (int)IdentifierECC._240___Additional_Item_Identification };
                case SupportedApplicationIdentifier.PartNumber: return new string[] { "" + (int)IdentifierECC._241___Customer_Part_Number };
                // MadeToOrderVariationNumber and PackagingComponentNumber each return one prefix
                // and have no Odette mapping.
                case SupportedApplicationIdentifier.MadeToOrderVariationNumber: return new string[] { "" + (int)IdentifierECC._242___Made_to_Order_Variation_Number };
                case SupportedApplicationIdentifier.PackagingComponentNumber: return new string[] { "" + (int)IdentifierECC._243___Packaging_Component_Number };
                // SecondarySerialNumber is separate from SerialNumber and never returned for it,
                // so a caller wanting either must ask for each.
                case SupportedApplicationIdentifier.SecondarySerialNumber: return new string[] { "" + (int)IdentifierECC._250___Secondary_Serial_Number };
                case SupportedApplicationIdentifier.SourceEntityReference: return new string[] { "" + (int)IdentifierECC._251___Reference_to_Source_Entity };
                // DocNum falls through to DocEntry's return, so both give the same single prefix
                // from the member named _253___. A matched prefix cannot tell which of the two was
                // meant. The Odette table likewise gives both one shared character, together with
                // PurchaseOrderNo.
                case SupportedApplicationIdentifier.DocNum:
                case SupportedApplicationIdentifier.DocEntry: return new string[] { "" + (int)IdentifierECC._253___Reference_to_Source_Entity };
                // GLNExtensionComponent and GCN are single-prefix cases with no Odette mapping.
                case SupportedApplicationIdentifier.GLNExtensionComponent: return new string[] { "" + (int)IdentifierECC._254___GLN_Extension_Component };
                case SupportedApplicationIdentifier.GCN: return new string[] { "" + (int)IdentifierECC._255___Global_Coupon_Number_GCN };
                // PurchaseOrderNo uses the _400 member here, while the Odette table sends it to
                // the same character as DocNum and DocEntry, so its meaning under Odette overlaps
                // with those two.
                case SupportedApplicationIdentifier.PurchaseOrderNo: return new string[] { "" + (int)IdentifierECC._400___Customer_Purchase_Order_Number };
                // GINC and GSIN are separate identifiers, each with its own member; neither is an
                // extra entry in the other's array.
                case SupportedApplicationIdentifier.GINC: return new string[] { "" + (int)IdentifierECC._401___Global_Identification_Number_for_Consignment_GINC };
                case SupportedApplicationIdentifier.GSIN: return new string[] { "" + (int)IdentifierECC._402___Global_Shipment_Identification_Number_GSIN };
                // RoutingCode returns one prefix and has no Odette case.
                case SupportedApplicationIdentifier.RoutingCode: return new string[] { "" + (int)IdentifierECC._403___Routing_Code };
                // The six GLN cases each return one member, and ShipTo, BillTo and the rest are
                // kept apart, so each needs its own case to be recognised.
                case SupportedApplicationIdentifier.GLNShipTo: return new string[] { "" + (int)IdentifierECC._410___Global_Location_Number_ShipTo_Deliver_To_GLN };
                case SupportedApplicationIdentifier.GLNBillTo: return new string[] { "" + (int)IdentifierECC._411___Global_Location_Number_BillTo_Invoice_To_GLN };
                case SupportedApplicationIdentifier.GLNPurchasedItem: return new string[] { "" + (int)IdentifierECC._412___Global_Location_Number_of_the_Party_from_Whom_Trade_Item_or_Service_was_Purchased_GLN };
                case SupportedApplicationIdentifier.GLNShipFor: return new string[] { "" + (int)IdentifierECC._413___Global_Location_Number_for_Ship_For_Physical_GLN };
                // GLNPhysicalLocationID and GLNInvoicingParty close the GLN run, each again with a
                // single member.
                case SupportedApplicationIdentifier.GLNPhysicalLocationID: return new string[] { "" + (int)IdentifierECC._414___Global_Location_Number_Identifying_a_Physical_Location_GLN };
                case SupportedApplicationIdentifier.GLNInvoicingParty: return new string[] { "" + (int)IdentifierECC._415___Global_Location_Number_of_the_Invoicing_Party_GLN };
                // The postal code with country code is a separate identifier and a separate
                // member, not a second entry in this array.
                case SupportedApplicationIdentifier.ShipToPostalCode: return new string[] { "" + (int)IdentifierECC._420___Ship_To_Deliver_To_Postal_Code_Within_a_Single_Postal_Authority };
                case SupportedApplicationIdentifier.ShipToPostalCodeWithCountryCode: return new string[] { "" + (int)IdentifierECC._421___Ship_To_Deliver_To_Postal_Code_with_ISO_Country_Code };
                // The country cases from OriginCountry to OriginCountrySubdivision each map to one
                // member, so a caller needing several country fields asks for each identifier.
                case SupportedApplicationIdentifier.OriginCountry: return new string[] { "" + (int)IdentifierECC._422___Country_of_Origin };
                case SupportedApplicationIdentifier.InitialProcessingCountry: return new string[] { "" + (int)IdentifierECC._423___Country_of_Initial_Processing };
                case SupportedApplicationIdentifier.ProcessingCountry: return new string[] { "" + (int)IdentifierECC._424___Country_of_Processing };
                case SupportedApplicationIdentifier.DisassemblyCountry: return new string[] { "" + (int)IdentifierECC._425___Country_of_Disassembly };
                // ProcessChainCoveringCountry and OriginCountrySubdivision follow the same
                // single-member pattern as the country cases above.
                case SupportedApplicationIdentifier.ProcessChainCoveringCountry: return new string[] { "" + (int)IdentifierECC._426___Country_Covering_Full_Process_Chain };
                case SupportedApplicationIdentifier.OriginCountrySubdivision: return new string[] { "" + (int)IdentifierECC._427___Country_Subdivision_of_Origin };
                // Three national health reimbursement cases, each a separate identifier with one
                // prefix and no Odette mapping.
                case SupportedApplicationIdentifier.NHRNGermanyPZN: return new string[] { "" + (int)IdentifierECC._710___NHRN_Germany_PZN };
                case SupportedApplicationIdentifier.NHRNFranceCIP: return new string[] { "" + (int)IdentifierECC._711___NHRN_France_CIP };
                case SupportedApplicationIdentifier.NHRNSpainCN: return new string[] { "" + (int)IdentifierECC._712___NHRN_Spain_CN };
                // First variable-measure family. Each such case returns six prefixes, from the
                // members whose names end in 0 through 5, in that order. Every family below keeps
                // the same order, so a caller that uses the index of a matched entry gets a
                // consistent position across families. Adding, dropping or reordering an entry in
                // one family breaks that.
                case SupportedApplicationIdentifier.VMTINetWeightInKilograms: return new string[] { "" + (int)IdentifierECC._3100___spec3_4_3_p116_vm,
                                                                                                    "" + (int)IdentifierECC._3101___spec3_4_3_p116_vm,
                                                                                                    "" + (int)IdentifierECC._3102___spec3_4_3_p116_vm,
                                                                                                    "" + (int)IdentifierECC._3103___spec3_4_3_p116_vm,
                                                                                                    "" + (int)IdentifierECC._3104___spec3_4_3_p116_vm,
                                                                                                    "" + (int)IdentifierECC._3105___spec3_4_3_p116_vm};
                // Dimensions come as first, second and third per unit, and each is its own
                // identifier, so a caller reading all three sides of an item asks three times.
                case SupportedApplicationIdentifier.VMTIFirstDimensionInMeters: return new string[] { "" + (int)IdentifierECC._3110___spec3_4_3_p121_vm,
                                                                                                      "" + (int)IdentifierECC._3111___spec3_4_3_p121_vm,
                                                                                                      "" + (int)IdentifierECC._3112___spec3_4_3_p121_vm,
                                                                                                      "" + (int)IdentifierECC._3113___spec3_4_3_p121_vm,
                                                                                                      "" + (int)IdentifierECC._3114___spec3_4_3_p121_vm,
                                                                                                      "" + (int)IdentifierECC._3115___spec3_4_3_p121_vm};
                // Second dimension in metres, same six-entry shape and member order as the first.
                case SupportedApplicationIdentifier.VMTISecondDimensionInMeters: return new string[] { "" + (int)IdentifierECC._3120___spec3_4_3_p126_vm,
                                                                                                       "" + (int)IdentifierECC._3121___spec3_4_3_p126_vm,
                                                                                                       "" + (int)IdentifierECC._3122___spec3_4_3_p126_vm,
                                                                                                       "" + (int)IdentifierECC._3123___spec3_4_3_p126_vm,
                                                                                                       "" + (int)IdentifierECC._3124___spec3_4_3_p126_vm,
                                                                                                       "" + (int)IdentifierECC._3125___spec3_4_3_p126_vm};
                // Third dimension in metres completes the metric dimension set for trade items.
                case SupportedApplicationIdentifier.VMTIThirdDimensionInMeters: return new string[] { "" + (int)IdentifierECC._3130___spec3_4_3_p131_vm,
                                                                                                      "" + (int)IdentifierECC._3131___spec3_4_3_p131_vm,
                                                                                                      "" + (int)IdentifierECC._3132___spec3_4_3_p131_vm,
                                                                                                      "" + (int)IdentifierECC._3133___spec3_4_3_p131_vm,
                                                                                                      "" + (int)IdentifierECC._3134___spec3_4_3_p131_vm,
                                                                                                      "" + (int)IdentifierECC._3135___spec3_4_3_p131_vm};
                // Litres and cubic metres are separate identifiers for net volume, each with its
                // own six members; nothing here converts between them.
                case SupportedApplicationIdentifier.VMTINetVolumeInLitres: return new string[] { "" + (int)IdentifierECC._3150___spec3_4_3_p134_vm_litres,
                                                                                                 "" + (int)IdentifierECC._3151___spec3_4_3_p134_vm_litres,
                                                                                                 "" + (int)IdentifierECC._3152___spec3_4_3_p134_vm_litres,
                                                                                                 "" + (int)IdentifierECC._3153___spec3_4_3_p134_vm_litres,
                                                                                                 "" + (int)IdentifierECC._3154___spec3_4_3_p134_vm_litres,
                                                                                                 "" + (int)IdentifierECC._3155___spec3_4_3_p134_vm_litres};
                // Cubic metres, six entries, ordered like every other family.
                case SupportedApplicationIdentifier.VMTINetVolumeCubicInMeters: return new string[] { "" + (int)IdentifierECC._3160___spec3_4_3_p136_vm_cubic_meters,
                                                                                                      "" + (int)IdentifierECC._3161___spec3_4_3_p136_vm_cubic_meters,
                                                                                                      "" + (int)IdentifierECC._3162___spec3_4_3_p136_vm_cubic_meters,
                                                                                                      "" + (int)IdentifierECC._3163___spec3_4_3_p136_vm_cubic_meters,
                                                                                                      "" + (int)IdentifierECC._3164___spec3_4_3_p136_vm_cubic_meters,
                                                                                                      "" + (int)IdentifierECC._3165___spec3_4_3_p136_vm_cubic_meters};
                // Pound weight is its own identifier with its own members; there is no link to the
                // kilogram family beyond sharing the same six-entry layout.
                case SupportedApplicationIdentifier.VMTINetWeightInPounds: return new string[] { "" + (int)IdentifierECC._3200___spec3_4_3_p138_vm_pounds,
                                                                                                 "" + (int)IdentifierECC._3201___spec3_4_3_p138_vm_pounds,
                                                                                                 "" + (int)IdentifierECC._3202___spec3_4_3_p138_vm_pounds,
                                                                                                 "" + (int)IdentifierECC._3203___spec3_4_3_p138_vm_pounds,
                                                                                                 "" + (int)IdentifierECC._3204___spec3_4_3_p138_vm_pounds,
                                                                                                 "" + (int)IdentifierECC._3205___spec3_4_3_p138_vm_pounds};
                // Inches, feet and yards are distinct identifiers for each dimension. In these
                // imperial families every member name ends in _vm_inches, so the case label, not
                // the member suffix, is what ties a prefix set to inches, feet or yards.
                case SupportedApplicationIdentifier.VMTIFirstDimensionInInches: return new string[] { "" + (int)IdentifierECC._3210___spec3_4_3_p140_vm_inches,
                                                                                                      "" + (int)IdentifierECC._3211___spec3_4_3_p140_vm_inches,
                                                                                                      "" + (int)IdentifierECC._3212___spec3_4_3_p140_vm_inches,
                                                                                                      "" + (int)IdentifierECC._3213___spec3_4_3_p140_vm_inches,
                                                                                                      "" + (int)IdentifierECC._3214___spec3_4_3_p140_vm_inches,
                                                                                                      "" + (int)IdentifierECC._3215___spec3_4_3_p140_vm_inches};
                // Feet for the first dimension; its members come from the _322x-named group, not
                // from the inches group above.
                case SupportedApplicationIdentifier.VMTIFirstDimensionInFeet: return new string[] { "" + (int)IdentifierECC._3220___spec3_4_3_p142_vm_inches,
                                                                                                    "" + (int)IdentifierECC._3221___spec3_4_3_p142_vm_inches,
                                                                                                    "" + (int)IdentifierECC._3222___spec3_4_3_p142_vm_inches,
                                                                                                    "" + (int)IdentifierECC._3223___spec3_4_3_p142_vm_inches,
                                                                                                    "" + (int)IdentifierECC._3224___spec3_4_3_p142_vm_inches,
                                                                                                    "" + (int)IdentifierECC._3225___spec3_4_3_p142_vm_inches};
                // Yards for the first dimension; six entries from the _323x-named group.
                case SupportedApplicationIdentifier.VMTIFirstDimensionInYards: return new string[] { "" + (int)IdentifierECC._3230___spec3_4_3_p144_vm_inches,
                                                                                                     "" + (int)IdentifierECC._3231___spec3_4_3_p144_vm_inches,
                                                                                                     "" + (int)IdentifierECC._3232___spec3_4_3_p144_vm_inches,
                                                                                                     "" + (int)IdentifierECC._3233___spec3_4_3_p144_vm_inches,
                                                                                                     "" + (int)IdentifierECC._3234___spec3_4_3_p144_vm_inches,
                                                                                                     "" + (int)IdentifierECC._3235___spec3_4_3_p144_vm_inches};
                // Second dimension in inches starts the second imperial triple, keeping the
                // inches, feet, yards order of the first.
                case SupportedApplicationIdentifier.VMTISecondDimensionInInches: return new string[] { "" + (int)IdentifierECC._3240___spec3_4_3_p146_vm_inches,
                                                                                                       "" + (int)IdentifierECC._3241___spec3_4_3_p146_vm_inches,
                                                                                                       "" + (int)IdentifierECC._3242___spec3_4_3_p146_vm_inches,
                                                                                                       "" + (int)IdentifierECC._3243___spec3_4_3_p146_vm_inches,
                                                                                                       "" + (int)IdentifierECC._3244___spec3_4_3_p146_vm_inches,
                                                                                                       "" + (int)IdentifierECC._3245___spec3_4_3_p146_vm_inches};
                // Second dimension in feet, from the _325x-named members.
                case SupportedApplicationIdentifier.VMTISecondDimensionInFeet: return new string[] { "" + (int)IdentifierECC._3250___spec3_4_3_p148_vm_inches,
                                                                                                     "" + (int)IdentifierECC._3251___spec3_4_3_p148_vm_inches,
                                                                                                     "" + (int)IdentifierECC._3252___spec3_4_3_p148_vm_inches,
                                                                                                     "" + (int)IdentifierECC._3253___spec3_4_3_p148_vm_inches,
                                                                                                     "" + (int)IdentifierECC._3254___spec3_4_3_p148_vm_inches,
                                                                                                     "" + (int)IdentifierECC._3255___spec3_4_3_p148_vm_inches};
                // Second dimension in yards, from the _326x-named members.
                case SupportedApplicationIdentifier.VMTISecondDimensionInYards: return new string[] { "" + (int)IdentifierECC._3260___spec3_4_3_p150_vm_inches,
                                                                                                      "" + (int)IdentifierECC._3261___spec3_4_3_p150_vm_inches,
                                                                                                      "" + (int)IdentifierECC._3262___spec3_4_3_p150_vm_inches,
                                                                                                      "" + (int)IdentifierECC._3263___spec3_4_3_p150_vm_inches,
                                                                                                      "" + (int)IdentifierECC._3264___spec3_4_3_p150_vm_inches,
                                                                                                      "" + (int)IdentifierECC._3265___spec3_4_3_p150_vm_inches};
                // Third dimension in inches begins the last imperial triple.
                case SupportedApplicationIdentifier.VMTIThirdDimensionInInches: return new string[] { "" + (int)IdentifierECC._3270___spec3_4_3_p152_vm_inches,
                                                                                                      "" + (int)IdentifierECC._3271___spec3_4_3_p152_vm_inches,
                                                                                                      "" + (int)IdentifierECC._3272___spec3_4_3_p152_vm_inches,
                                                                                                      "" + (int)IdentifierECC._3273___spec3_4_3_p152_vm_inches,
                                                                                                      "" + (int)IdentifierECC._3274___spec3_4_3_p152_vm_inches,
                                                                                                      "" + (int)IdentifierECC._3275___spec3_4_3_p152_vm_inches};
                // Third dimension in feet, from the _328x-named members.
                case SupportedApplicationIdentifier.VMTIThirdDimensionInFeet: return new string[] { "" + (int)IdentifierECC._3280___spec3_4_3_p154_vm_inches,
                                                                                                    "" + (int)IdentifierECC._3281___spec3_4_3_p154_vm_inches,
                                                                                                    "" + (int)IdentifierECC._3282___spec3_4_3_p154_vm_inches,
                                                                                                    "" + (int)IdentifierECC._3283___spec3_4_3_p154_vm_inches,
                                                                                                    "" + (int)IdentifierECC._3284___spec3_4_3_p154_vm_inches,
                                                                                                    "" + (int)IdentifierECC._3285___spec3_4_3_p154_vm_inches};
                // Third dimension in yards ends the trade-item imperial dimensions.
                case SupportedApplicationIdentifier.VMTIThirdDimensionInYards: return new string[] { "" + (int)IdentifierECC._3290___spec3_4_3_p156_vm_inches,
                                                                                                     "" + (int)IdentifierECC._3291___spec3_4_3_p156_vm_inches,
                                                                                                     "" + (int)IdentifierECC._3292___spec3_4_3_p156_vm_inches,
                                                                                                     "" + (int)IdentifierECC._3293___spec3_4_3_p156_vm_inches,
                                                                                                     "" + (int)IdentifierECC._3294___spec3_4_3_p156_vm_inches,
                                                                                                     "" + (int)IdentifierECC._3295___spec3_4_3_p156_vm_inches};
                // Logistic families mirror the VMTI ones but select different members, so a
                // trade-item weight and a logistic weight never share a prefix in this table.
                case SupportedApplicationIdentifier.LogisticWeightInKilograms: return new string[] { "" + (int)IdentifierECC._3300___spec3_4_4_p158_vm,
                                                                                                    "" + (int)IdentifierECC._3301___spec3_4_4_p158_vm,
                                                                                                    "" + (int)IdentifierECC._3302___spec3_4_4_p158_vm,
                                                                                                    "" + (int)IdentifierECC._3303___spec3_4_4_p158_vm,
                                                                                                    "" + (int)IdentifierECC._3304___spec3_4_4_p158_vm,
                                                                                                    "" + (int)IdentifierECC._3305___spec3_4_4_p158_vm};
                // Logistic first dimension in metres; six entries from the _331x-named members.
                case SupportedApplicationIdentifier.LogisticFirstDimensionInMeters: return new string[] { "" + (int)IdentifierECC._3310___spec3_4_4_p160_vm,
                                                                                                          "" + (int)IdentifierECC._3311___spec3_4_4_p160_vm,
                                                                                                          "" + (int)IdentifierECC._3312___spec3_4_4_p160_vm,
                                                                                                          "" + (int)IdentifierECC._3313___spec3_4_4_p160_vm,
                                                                                                          "" + (int)IdentifierECC._3314___spec3_4_4_p160_vm,
                                                                                                          "" + (int)IdentifierECC._3315___spec3_4_4_p160_vm};
                // Logistic second dimension in metres, same layout.
                case SupportedApplicationIdentifier.LogisticSecondDimensionInMeters: return new string[] { "" + (int)IdentifierECC._3320___spec3_4_4_p162_vm,
                                                                                                           "" + (int)IdentifierECC._3321___spec3_4_4_p162_vm,
                                                                                                           "" + (int)IdentifierECC._3322___spec3_4_4_p162_vm,
                                                                                                           "" + (int)IdentifierECC._3323___spec3_4_4_p162_vm,
                                                                                                           "" + (int)IdentifierECC._3324___spec3_4_4_p162_vm,
                                                                                                           "" + (int)IdentifierECC._3325___spec3_4_4_p162_vm};
                // Logistic third dimension in metres, same layout.
                case SupportedApplicationIdentifier.LogisticThirdDimensionInMeters: return new string[] { "" + (int)IdentifierECC._3330___spec3_4_4_p164_vm,
                                                                                                          "" + (int)IdentifierECC._3331___spec3_4_4_p164_vm,
                                                                                                          "" + (int)IdentifierECC._3332___spec3_4_4_p164_vm,
                                                                                                          "" + (int)IdentifierECC._3333___spec3_4_4_p164_vm,
                                                                                                          "" + (int)IdentifierECC._3334___spec3_4_4_p164_vm,
                                                                                                          "" + (int)IdentifierECC._3335___spec3_4_4_p164_vm};
                // The logistic group has area only in square metres at this point; the imperial
                // area cases appear further down under other identifiers.
                case SupportedApplicationIdentifier.LogisticAreaInSquareMeters: return new string[] { "" + (int)IdentifierECC._3340___spec3_4_4_p166_vm,
                                                                                                      "" + (int)IdentifierECC._3341___spec3_4_4_p166_vm,
                                                                                                      "" + (int)IdentifierECC._3342___spec3_4_4_p166_vm,
                                                                                                      "" + (int)IdentifierECC._3343___spec3_4_4_p166_vm,
                                                                                                      "" + (int)IdentifierECC._3344___spec3_4_4_p166_vm,
                                                                                                      "" + (int)IdentifierECC._3345___spec3_4_4_p166_vm};
                // Logistic volume in litres, separate from the VMTI litres family and built from
                // different members.
                case SupportedApplicationIdentifier.LogisticVolumeInLitres: return new string[] { "" + (int)IdentifierECC._3350___spec3_4_4_p168_vm_litres,
                                                                                                  "" + (int)IdentifierECC._3351___spec3_4_4_p168_vm_litres,
                                                                                                  "" + (int)IdentifierECC._3352___spec3_4_4_p168_vm_litres,
                                                                                                  "" + (int)IdentifierECC._3353___spec3_4_4_p168_vm_litres,
                                                                                                  "" + (int)IdentifierECC._3354___spec3_4_4_p168_vm_litres,
                                                                                                  "" + (int)IdentifierECC._3355___spec3_4_4_p168_vm_litres};
                // Logistic volume in cubic metres; six entries.
                case SupportedApplicationIdentifier.LogisticVolumeInCubicMeters: return new string[] { "" + (int)IdentifierECC._3360___spec3_4_4_p170_vm_cubic_meters,
                                                                                                       "" + (int)IdentifierECC._3361___spec3_4_4_p170_vm_cubic_meters,
                                                                                                       "" + (int)IdentifierECC._3362___spec3_4_4_p170_vm_cubic_meters,
                                                                                                       "" + (int)IdentifierECC._3363___spec3_4_4_p170_vm_cubic_meters,
                                                                                                       "" + (int)IdentifierECC._3364___spec3_4_4_p170_vm_cubic_meters,
                                                                                                       "" + (int)IdentifierECC._3365___spec3_4_4_p170_vm_cubic_meters};
                // Kilograms per square metre appears only as a logistic identifier in this table
                // and has no VMTI counterpart.
                case SupportedApplicationIdentifier.LogisticKilogramsPerSquareMeters: return new string[] { "" + (int)IdentifierECC._3370___spec3_4_4_p172_vm,
                                                                                                            "" + (int)IdentifierECC._3371___spec3_4_4_p172_vm,
                                                                                                            "" + (int)IdentifierECC._3372___spec3_4_4_p172_vm,
                                                                                                            "" + (int)IdentifierECC._3373___spec3_4_4_p172_vm,
                                                                                                            "" + (int)IdentifierECC._3374___spec3_4_4_p172_vm,
                                                                                                            "" + (int)IdentifierECC._3375___spec3_4_4_p172_vm};
                // Logistic weight in pounds, kept apart from the kilogram family above.
                case SupportedApplicationIdentifier.LogisticWeightInPounds: return new string[] { "" + (int)IdentifierECC._3400___spec3_4_4_p174_vm_pounds,
                                                                                                  "" + (int)IdentifierECC._3401___spec3_4_4_p174_vm_pounds,
                                                                                                  "" + (int)IdentifierECC._3402___spec3_4_4_p174_vm_pounds,
                                                                                                  "" + (int)IdentifierECC._3403___spec3_4_4_p174_vm_pounds,
                                                                                                  "" + (int)IdentifierECC._3404___spec3_4_4_p174_vm_pounds,
                                                                                                  "" + (int)IdentifierECC._3405___spec3_4_4_p174_vm_pounds};
                // Logistic imperial dimensions follow the same inches, feet, yards triple per side
                // as the VMTI ones; all of these member names also end in _vm_inches.
                case SupportedApplicationIdentifier.LogisticFirstDimensionInInches: return new string[] { "" + (int)IdentifierECC._3410___spec3_4_4_p176_vm_inches,
                                                                                                           "" + (int)IdentifierECC._3411___spec3_4_4_p176_vm_inches,
                                                                                                           "" + (int)IdentifierECC._3412___spec3_4_4_p176_vm_inches,
                                                                                                           "" + (int)IdentifierECC._3413___spec3_4_4_p176_vm_inches,
                                                                                                           "" + (int)IdentifierECC._3414___spec3_4_4_p176_vm_inches,
                                                                                                           "" + (int)IdentifierECC._3415___spec3_4_4_p176_vm_inches};
                // Logistic first dimension in feet.
                case SupportedApplicationIdentifier.LogisticFirstDimensionInFeet: return new string[] { "" + (int)IdentifierECC._3420___spec3_4_4_p178_vm_inches,
                                                                                                        "" + (int)IdentifierECC._3421___spec3_4_4_p178_vm_inches,
                                                                                                        "" + (int)IdentifierECC._3422___spec3_4_4_p178_vm_inches,
                                                                                                        "" + (int)IdentifierECC._3423___spec3_4_4_p178_vm_inches,
                                                                                                        "" + (int)IdentifierECC._3424___spec3_4_4_p178_vm_inches,
                                                                                                        "" + (int)IdentifierECC._3425___spec3_4_4_p178_vm_inches};
                // Logistic first dimension in yards.
                case SupportedApplicationIdentifier.LogisticFirstDimensionInYards: return new string[] { "" + (int)IdentifierECC._3430___spec3_4_4_p180_vm_inches,
                                                                                                         "" + (int)IdentifierECC._3431___spec3_4_4_p180_vm_inches,
                                                                                                         "" + (int)IdentifierECC._3432___spec3_4_4_p180_vm_inches,
                                                                                                         "" + (int)IdentifierECC._3433___spec3_4_4_p180_vm_inches,
                                                                                                         "" + (int)IdentifierECC._3434___spec3_4_4_p180_vm_inches,
                                                                                                         "" + (int)IdentifierECC._3435___spec3_4_4_p180_vm_inches};
                // Logistic second dimension in inches.
                case SupportedApplicationIdentifier.LogisticSecondDimensionInInches: return new string[] { "" + (int)IdentifierECC._3440___spec3_4_4_p182_vm_inches,
                                                                                                           "" + (int)IdentifierECC._3441___spec3_4_4_p182_vm_inches,
                                                                                                           "" + (int)IdentifierECC._3442___spec3_4_4_p182_vm_inches,
                                                                                                           "" + (int)IdentifierECC._3443___spec3_4_4_p182_vm_inches,
                                                                                                           "" + (int)IdentifierECC._3444___spec3_4_4_p182_vm_inches,
                                                                                                           "" + (int)IdentifierECC._3445___spec3_4_4_p182_vm_inches};
                // Logistic second dimension in feet.
                case SupportedApplicationIdentifier.LogisticSecondDimensionInFeet: return new string[] { "" + (int)IdentifierECC._3450___spec3_4_4_p184_vm_inches,
                                                                                                        "" + (int)IdentifierECC._3451___spec3_4_4_p184_vm_inches,
                                                                                                        "" + (int)IdentifierECC._3452___spec3_4_4_p184_vm_inches,
                                                                                                        "" + (int)IdentifierECC._3453___spec3_4_4_p184_vm_inches,
                                                                                                        "" + (int)IdentifierECC._3454___spec3_4_4_p184_vm_inches,
                                                                                                        "" + (int)IdentifierECC._3455___spec3_4_4_p184_vm_inches};
                // Logistic second dimension in yards.
                case SupportedApplicationIdentifier.LogisticSecondDimensionInYards: return new string[] { "" + (int)IdentifierECC._3460___spec3_4_4_p186_vm_inches,
                                                                                                         "" + (int)IdentifierECC._3461___spec3_4_4_p186_vm_inches,
                                                                                                         "" + (int)IdentifierECC._3462___spec3_4_4_p186_vm_inches,
                                                                                                         "" + (int)IdentifierECC._3463___spec3_4_4_p186_vm_inches,
                                                                                                         "" + (int)IdentifierECC._3464___spec3_4_4_p186_vm_inches,
                                                                                                         "" + (int)IdentifierECC._3465___spec3_4_4_p186_vm_inches};
                // Logistic third dimension in inches.
                case SupportedApplicationIdentifier.LogisticThirdDimensionInInches: return new string[] { "" + (int)IdentifierECC._3470___spec3_4_4_p188_vm_inches,
                                                                                                          "" + (int)IdentifierECC._3471___spec3_4_4_p188_vm_inches,
                                                                                                          "" + (int)IdentifierECC._3472___spec3_4_4_p188_vm_inches,
                                                                                                          "" + (int)IdentifierECC._3473___spec3_4_4_p188_vm_inches,
                                                                                                          "" + (int)IdentifierECC._3474___spec3_4_4_p188_vm_inches,
                                                                                                          "" + (int)IdentifierECC._3475___spec3_4_4_p188_vm_inches};
                // Logistic third dimension in feet.
                case SupportedApplicationIdentifier.LogisticThirdDimensionInFeet: return new string[] { "" + (int)IdentifierECC._3480___spec3_4_4_p190_vm_inches,
                                                                                                         "" + (int)IdentifierECC._3481___spec3_4_4_p190_vm_inches,
                                                                                                         "" + (int)IdentifierECC._3482___spec3_4_4_p190_vm_inches,
                                                                                                         "" + (int)IdentifierECC._3483___spec3_4_4_p190_vm_inches,
                                                                                                         "" + (int)IdentifierECC._3484___spec3_4_4_p190_vm_inches,
                                                                                                         "" + (int)IdentifierECC._3485___spec3_4_4_p190_vm_inches};
                // Logistic third dimension in yards closes the logistic imperial set.
                case SupportedApplicationIdentifier.LogisticThirdDimensionInYards: return new string[] { "" + (int)IdentifierECC._3490___spec3_4_4_p192_vm_inches,
                                                                                                          "" + (int)IdentifierECC._3491___spec3_4_4_p192_vm_inches,
                                                                                                          "" + (int)IdentifierECC._3492___spec3_4_4_p192_vm_inches,
                                                                                                          "" + (int)IdentifierECC._3493___spec3_4_4_p192_vm_inches,
                                                                                                          "" + (int)IdentifierECC._3494___spec3_4_4_p192_vm_inches,
                                                                                                          "" + (int)IdentifierECC._3495___spec3_4_4_p192_vm_inches};
                // VMTI area in square inches, feet and yards. The member names all end in
                // _square_inches whatever unit the case label names.
                case SupportedApplicationIdentifier.VMTIAreaInSquareInches: return new string[] { "" + (int)IdentifierECC._3500___spec3_4_5_p194_vm_square_inches,
                                                                                                  "" + (int)IdentifierECC._3501___spec3_4_5_p194_vm_square_inches,
                                                                                                  "" + (int)IdentifierECC._3502___spec3_4_5_p194_vm_square_inches,
                                                                                                  "" + (int)IdentifierECC._3503___spec3_4_5_p194_vm_square_inches,
                                                                                                  "" + (int)IdentifierECC._3504___spec3_4_5_p194_vm_square_inches,
                                                                                                  "" + (int)IdentifierECC._3505___spec3_4_5_p194_vm_square_inches};
                // VMTI area in square feet, six entries from the _351x-named members.
                case SupportedApplicationIdentifier.VMTIAreaInSquareFeet: return new string[] { "" + (int)IdentifierECC._3510___spec3_4_5_p196_vm_square_inches,
                                                                                                "" + (int)IdentifierECC._3511___spec3_4_5_p196_vm_square_inches,
                                                                                                "" + (int)IdentifierECC._3512___spec3_4_5_p196_vm_square_inches,
                                                                                                "" + (int)IdentifierECC._3513___spec3_4_5_p196_vm_square_inches,
                                                                                                "" + (int)IdentifierECC._3514___spec3_4_5_p196_vm_square_inches,
                                                                                                "" + (int)IdentifierECC._3515___spec3_4_5_p196_vm_square_inches};
                // VMTI area in square yards, six entries from the _352x-named members.
                case SupportedApplicationIdentifier.VMTIAreaInSquareYards: return new string[] { "" + (int)IdentifierECC._3520___spec3_4_5_p198_vm_square_inches,
                                                                                                 "" + (int)IdentifierECC._3521___spec3_4_5_p198_vm_square_inches,
                                                                                                 "" + (int)IdentifierECC._3522___spec3_4_5_p198_vm_square_inches,
                                                                                                 "" + (int)IdentifierECC._3523___spec3_4_5_p198_vm_square_inches,
                                                                                                 "" + (int)IdentifierECC._3524___spec3_4_5_p198_vm_square_inches,
                                                                                                 "" + (int)IdentifierECC._3525___spec3_4_5_p198_vm_square_inches};
                // AreaInSquareInches, AreaInSquareFeet and AreaInSquareYards carry neither a VMTI
                // nor a Logistic prefix in their names, yet still return six members each, like
                // the families above.
                case SupportedApplicationIdentifier.AreaInSquareInches: return new string[] { "" + (int)IdentifierECC._3530___spec3_4_5_p200_vm_square_inches,
                                                                                                  "" + (int)IdentifierECC._3531___spec3_4_5_p200_vm_square_inches,
                                                                                                  "" + (int)IdentifierECC._3532___spec3_4_5_p200_vm_square_inches,
                                                                                                  "" + (int)IdentifierECC._3533___spec3_4_5_p200_vm_square_inches,
                                                                                                  "" + (int)IdentifierECC._3534___spec3_4_5_p200_vm_square_inches,
                                                                                                  "" + (int)IdentifierECC._3535___spec3_4_5_p200_vm_square_inches};
                // Square feet, from the _354x-named members.
                case SupportedApplicationIdentifier.AreaInSquareFeet: return new string[] { "" + (int)IdentifierECC._3540___spec3_4_5_p202_vm_square_inches,
                                                                                                "" + (int)IdentifierECC._3541___spec3_4_5_p202_vm_square_inches,
                                                                                                "" + (int)IdentifierECC._3542___spec3_4_5_p202_vm_square_inches,
                                                                                                "" + (int)IdentifierECC._3543___spec3_4_5_p202_vm_square_inches,
                                                                                                "" + (int)IdentifierECC._3544___spec3_4_5_p202_vm_square_inches,
                                                                                                "" + (int)IdentifierECC._3545___spec3_4_5_p202_vm_square_inches};
                // Square yards, from the _355x-named members.
                case SupportedApplicationIdentifier.AreaInSquareYards: return new string[] { "" + (int)IdentifierECC._3550___spec3_4_5_p204_vm_square_inches,
                                                                                                 "" + (int)IdentifierECC._3551___spec3_4_5_p204_vm_square_inches,
                                                                                                 "" + (int)IdentifierECC._3552___spec3_4_5_p204_vm_square_inches,
                                                                                                 "" + (int)IdentifierECC._3553___spec3_4_5_p204_vm_square_inches,
                                                                                                 "" + (int)IdentifierECC._3554___spec3_4_5_p204_vm_square_inches,
                                                                                                 "" + (int)IdentifierECC._3555___spec3_4_5_p204_vm_square_inches};
                // Troy ounces and ounces are separate identifiers with separate member groups.
                case SupportedApplicationIdentifier.VMTINetWeightInTroyOunces: return new string[] { "" + (int)IdentifierECC._3560___spec3_4_5_p206_vm_troy_oz,
                                                                                                     "" + (int)IdentifierECC._3561___spec3_4_5_p206_vm_troy_oz,
                                                                                                     "" + (int)IdentifierECC._3562___spec3_4_5_p206_vm_troy_oz,
                                                                                                     "" + (int)IdentifierECC._3563___spec3_4_5_p206_vm_troy_oz,
                                                                                                     "" + (int)IdentifierECC._3564___spec3_4_5_p206_vm_troy_oz,
                                                                                                     "" + (int)IdentifierECC._3565___spec3_4_5_p206_vm_troy_oz};
                // Ounces net weight, six entries.
                case SupportedApplicationIdentifier.VMTINetWeightInOunces: return new string[] { "" + (int)IdentifierECC._3570___spec3_4_5_p208_vm_oz,
                                                                                                 "" + (int)IdentifierECC._3571___spec3_4_5_p208_vm_oz,
                                                                                                 "" + (int)IdentifierECC._3572___spec3_4_5_p208_vm_oz,
                                                                                                 "" + (int)IdentifierECC._3573___spec3_4_5_p208_vm_oz,
                                                                                                 "" + (int)IdentifierECC._3574___spec3_4_5_p208_vm_oz,
                                                                                                 "" + (int)IdentifierECC._3575___spec3_4_5_p208_vm_oz};
                // Quarts and US gallons come as VMTI and logistic pairs whose member names share
                // the p210 text, so the case label alone decides which group of members is
                // returned.
                case SupportedApplicationIdentifier.VMTINetVolumeInQuarts: return new string[] { "" + (int)IdentifierECC._3600___spec3_4_6_p210_vm_quarts,
                                                                                                 "" + (int)IdentifierECC._3601___spec3_4_6_p210_vm_quarts,
                                                                                                 "" + (int)IdentifierECC._3602___spec3_4_6_p210_vm_quarts,
                                                                                                 "" + (int)IdentifierECC._3603___spec3_4_6_p210_vm_quarts,
                                                                                                 "" + (int)IdentifierECC._3604___spec3_4_6_p210_vm_quarts,
                                                                                                 "" + (int)IdentifierECC._3605___spec3_4_6_p210_vm_quarts};
                // VMTI US gallons, from the _361x-named members.
                case SupportedApplicationIdentifier.VMTINetVolumeInGallonsUS: return new string[] { "" + (int)IdentifierECC._3610___spec3_4_6_p210_vm_gallons_US,
                                                                                                    "" + (int)IdentifierECC._3611___spec3_4_6_p210_vm_gallons_US,
                                                                                                    "" + (int)IdentifierECC._3612___spec3_4_6_p210_vm_gallons_US,
                                                                                                    "" + (int)IdentifierECC._3613___spec3_4_6_p210_vm_gallons_US,
                                                                                                    "" + (int)IdentifierECC._3614___spec3_4_6_p210_vm_gallons_US,
                                                                                                    "" + (int)IdentifierECC._3615___spec3_4_6_p210_vm_gallons_US};
                // Logistic quarts, from the _362x-named members, not the VMTI quart group.
                case SupportedApplicationIdentifier.LogisticVolumeInQuarts: return new string[] { "" + (int)IdentifierECC._3620___spec3_4_6_p210_vm_quarts,
                                                                                                  "" + (int)IdentifierECC._3621___spec3_4_6_p210_vm_quarts,
                                                                                                  "" + (int)IdentifierECC._3622___spec3_4_6_p210_vm_quarts,
                                                                                                  "" + (int)IdentifierECC._3623___spec3_4_6_p210_vm_quarts,
                                                                                                  "" + (int)IdentifierECC._3624___spec3_4_6_p210_vm_quarts,
                                                                                                  "" + (int)IdentifierECC._3625___spec3_4_6_p210_vm_quarts};
                // Logistic US gallons, from the _363x-named members.
                case SupportedApplicationIdentifier.LogisticVolumeInGallonsUS: return new string[] { "" + (int)IdentifierECC._3630___spec3_4_6_p210_vm_gallons_US,
                                                                                                     "" + (int)IdentifierECC._3631___spec3_4_6_p210_vm_gallons_US,
                                                                                                     "" + (int)IdentifierECC._3632___spec3_4_6_p210_vm_gallons_US,
                                                                                                     "" + (int)IdentifierECC._3633___spec3_4_6_p210_vm_gallons_US,
                                                                                                     "" + (int)IdentifierECC._3634___spec3_4_6_p210_vm_gallons_US,
                                                                                                     "" + (int)IdentifierECC._3635___spec3_4_6_p210_vm_gallons_US};
                // Cubic inches, feet and yards again come as a VMTI triple and then a logistic
                // triple.
                case SupportedApplicationIdentifier.VMTINetVolumeInCubicInches: return new string[] { "" + (int)IdentifierECC._3640___spec3_4_6_p220_vm_cubic_inches,
                                                                                                      "" + (int)IdentifierECC._3641___spec3_4_6_p220_vm_cubic_inches,
                                                                                                      "" + (int)IdentifierECC._3642___spec3_4_6_p220_vm_cubic_inches,
                                                                                                      "" + (int)IdentifierECC._3643___spec3_4_6_p220_vm_cubic_inches,
                                                                                                      "" + (int)IdentifierECC._3644___spec3_4_6_p220_vm_cubic_inches,
                                                                                                      "" + (int)IdentifierECC._3645___spec3_4_6_p220_vm_cubic_inches};
                // VMTI cubic feet, six entries.
                case SupportedApplicationIdentifier.VMTINetVolumeInCubicFeet: return new string[] { "" + (int)IdentifierECC._3650___spec3_4_6_p220_vm_cubic_feet, 
                                                                                                    "" + (int)IdentifierECC._3651___spec3_4_6_p220_vm_cubic_feet, 
                                                                                                    "" + (int)IdentifierECC._3652___spec3_4_6_p220_vm_cubic_feet, 
                                                                                                    "" + (int)IdentifierECC._3653___spec3_4_6_p220_vm_cubic_feet, 
                                                                                                    "" + (int)IdentifierECC._3654___spec3_4_6_p220_vm_cubic_feet, 
                                                                                                    "" + (int)IdentifierECC._3655___spec3_4_6_p220_vm_cubic_feet};
                // VMTI cubic yards, six entries.
                case SupportedApplicationIdentifier.VMTINetVolumeInCubicYards: return new string[] { "" + (int)IdentifierECC._3660___spec3_4_6_p220_vm_cubic_yards,
                                                                                                     "" + (int)IdentifierECC._3661___spec3_4_6_p220_vm_cubic_yards,
                                                                                                     "" + (int)IdentifierECC._3662___spec3_4_6_p220_vm_cubic_yards,
                                                                                                     "" + (int)IdentifierECC._3663___spec3_4_6_p220_vm_cubic_yards,
                                                                                                     "" + (int)IdentifierECC._3664___spec3_4_6_p220_vm_cubic_yards,
                                                                                                     "" + (int)IdentifierECC._3665___spec3_4_6_p220_vm_cubic_yards};
                // Logistic cubic inches begins the logistic cubic triple.
                case SupportedApplicationIdentifier.LogisticVolumeInCubicInches: return new string[] { "" + (int)IdentifierECC._3670___spec3_4_6_p222_vm_cubic_inches,
                                                                                                       "" + (int)IdentifierECC._3671___spec3_4_6_p222_vm_cubic_inches,
                                                                                                       "" + (int)IdentifierECC._3672___spec3_4_6_p222_vm_cubic_inches,
                                                                                                       "" + (int)IdentifierECC._3673___spec3_4_6_p222_vm_cubic_inches,
                                                                                                       "" + (int)IdentifierECC._3674___spec3_4_6_p222_vm_cubic_inches,
                                                                                                       "" + (int)IdentifierECC._3675___spec3_4_6_p222_vm_cubic_inches};
                // Logistic cubic feet.
                case SupportedApplicationIdentifier.LogisticVolumeInCubicFeet: return new string[] { "" + (int)IdentifierECC._3680___spec3_4_6_p222_vm_cubic_feet,
                                                                                                    "" + (int)IdentifierECC._3681___spec3_4_6_p222_vm_cubic_feet,
                                                                                                    "" + (int)IdentifierECC._3682___spec3_4_6_p222_vm_cubic_feet,
                                                                                                    "" + (int)IdentifierECC._3683___spec3_4_6_p222_vm_cubic_feet,
                                                                                                    "" + (int)IdentifierECC._3684___spec3_4_6_p222_vm_cubic_feet,
                                                                                                    "" + (int)IdentifierECC._3685___spec3_4_6_p222_vm_cubic_feet};
                // Logistic cubic yards, the last measure family.
                case SupportedApplicationIdentifier.LogisticVolumeInCubicYards: return new string[] { "" + (int)IdentifierECC._3690___spec3_4_6_p222_vm_cubic_yards,
                                                                                                     "" + (int)IdentifierECC._3691___spec3_4_6_p222_vm_cubic_yards,
                                                                                                     "" + (int)IdentifierECC._3692___spec3_4_6_p222_vm_cubic_yards,
                                                                                                     "" + (int)IdentifierECC._3693___spec3_4_6_p222_vm_cubic_yards,
                                                                                                     "" + (int)IdentifierECC._3694___spec3_4_6_p222_vm_cubic_yards,
                                                                                                     "" + (int)IdentifierECC._3695___spec3_4_6_p222_vm_cubic_yards};
                // Amount-payable families use the same six-entry layout as the measures. The ISO
                // currency variants are separate identifiers with their own members.
                case SupportedApplicationIdentifier.ApplicableAmountPayableLocalCurrency: return new string[] { "" + (int)IdentifierECC._3900___spec3_4_6_p224_vm_iso_currency,
                                                                                                                 "" + (int)IdentifierECC._3901___spec3_4_6_p224_vm_iso_currency,
                                                                                                                 "" + (int)IdentifierECC._3902___spec3_4_6_p224_vm_iso_currency,
                                                                                                                 "" + (int)IdentifierECC._3903___spec3_4_6_p224_vm_iso_currency,
                                                                                                                 "" + (int)IdentifierECC._3904___spec3_4_6_p224_vm_iso_currency,
                                                                                                                 "" + (int)IdentifierECC._3905___spec3_4_6_p224_vm_iso_currency};
                // Amount payable with ISO currency code, from the _391x-named members.
                case SupportedApplicationIdentifier.ApplicableAmountPayableWithISOCurrencyCode: return new string[] { "" + (int)IdentifierECC._3910___spec3_4_6_p227_vm_iso_currency,
                                                                                                                 "" + (int)IdentifierECC._3911___spec3_4_6_p227_vm_iso_currency,
                                                                                                                 "" + (int)IdentifierECC._3912___spec3_4_6_p227_vm_iso_currency,
                                                                                                                 "" + (int)IdentifierECC._3913___spec3_4_6_p227_vm_iso_currency,
                                                                                                                 "" + (int)IdentifierECC._3914___spec3_4_6_p227_vm_iso_currency,
                                                                                                                 "" + (int)IdentifierECC._3915___spec3_4_6_p227_vm_iso_currency};
                // The VTMI spelling is part of the identifier names as they stand, and these cases
                // are matched exactly like the others.
                case SupportedApplicationIdentifier.VTMIApplicableAmountPayable: return new string[] { "" + (int)IdentifierECC._3920___spec3_4_7_p230_vm_with_iso_currency_code,
                                                                                                       "" + (int)IdentifierECC._3921___spec3_4_7_p230_vm_with_iso_currency_code,
                                                                                                       "" + (int)IdentifierECC._3922___spec3_4_7_p230_vm_with_iso_currency_code,
                                                                                                       "" + (int)IdentifierECC._3923___spec3_4_7_p230_vm_with_iso_currency_code,
                                                                                                       "" + (int)IdentifierECC._3924___spec3_4_7_p230_vm_with_iso_currency_code,
                                                                                                       "" + (int)IdentifierECC._3925___spec3_4_7_p230_vm_with_iso_currency_code};
                // Last six-entry family, from the _393x-named members.
                case SupportedApplicationIdentifier.VTMIApplicableAmountPayableWithISOCurrencyCode: return new string[] { "" + (int)IdentifierECC._3930___spec3_4_8_p232_vm_with_iso_currency_code,
                                                                                                                          "" + (int)IdentifierECC._3931___spec3_4_8_p232_vm_with_iso_currency_code,
                                                                                                                          "" + (int)IdentifierECC._3932___spec3_4_8_p232_vm_with_iso_currency_code,
                                                                                                                          "" + (int)IdentifierECC._3933___spec3_4_8_p232_vm_with_iso_currency_code,
                                                                                                                          "" + (int)IdentifierECC._3934___spec3_4_8_p232_vm_with_iso_currency_code,
                                                                                                                          "" + (int)IdentifierECC._3935___spec3_4_8_p232_vm_with_iso_currency_code};
                // From here on each identifier returns one member again, even where the member
                // name points to a spec section.
                case SupportedApplicationIdentifier.NSN: return new string[] { "" + (int)IdentifierECC._7001___NATO_Stock_Number_NSN_spec3_4_9_p233 };
                case SupportedApplicationIdentifier.UNECEMeatClassification: return new string[] { "" + (int)IdentifierECC._7002___UN_ECE_meat_carcasses_and_cuts_classification_p233 };
                // ExpirationDateAndTime is distinct from ExpiryDate and returns a different
                // member.
                case SupportedApplicationIdentifier.ExpirationDateAndTime: return new string[] { "" + (int)IdentifierECC._7003___Expiration_Date_and_Time_spec3_4_10_p234 };
                case SupportedApplicationIdentifier.ActivePotency: return new string[] { "" + (int)IdentifierECC._7004___Active_Potency_spec3_4_11_p235 };
                case SupportedApplicationIdentifier.FishCatchArea: return new string[] { "" + (int)IdentifierECC._7005___Catch_Area_spec3_4_12_p236 };
                // FirstFreezeDate and HarvestDate are separate single-prefix identifiers.
                case SupportedApplicationIdentifier.FirstFreezeDate: return new string[] { "" + (int)IdentifierECC._7006___First_Freeze_Date_spec3_4_13_p237 };
                case SupportedApplicationIdentifier.HarvestDate: return new string[] { "" + (int)IdentifierECC._7007___Harvest_Date_spec3_4_14_p238 };
                // FishSpieces is spelled as the enum defines it; the case matches that name.
                case SupportedApplicationIdentifier.FishSpieces: return new string[] { "" + (int)IdentifierECC._7008___Species_for_Fishery_Purposes_spec3_4_15_p241 };
                case SupportedApplicationIdentifier.FishingGearType: return new string[] { "" + (int)IdentifierECC._7009___Fishing_Gear_Type_spec3_4_16_p242 };
                case SupportedApplicationIdentifier.ProductionMethod: return new string[] { "" + (int)IdentifierECC._7010___Production_Method_spec3_4_17_p243 };
                // ProcessorApprovalNumberWithCountryCode0 to 9 are ten separate identifiers with
                // one member each, rather than one identifier with a ten-entry array like the
                // measure families. A caller wanting any of them must ask for each one.
                case SupportedApplicationIdentifier.ProcessorApprovalNumberWithCountryCode0: return new string[] { "" + (int)IdentifierECC._7300___spec3_4_18_p244 };
                case SupportedApplicationIdentifier.ProcessorApprovalNumberWithCountryCode1: return new string[] { "" + (int)IdentifierECC._7301___spec3_4_18_p244 };
                case SupportedApplicationIdentifier.ProcessorApprovalNumberWithCountryCode2: return new string[] { "" + (int)IdentifierECC._7302___spec3_4_18_p244 };
                case SupportedApplicationIdentifier.ProcessorApprovalNumberWithCountryCode3: return new string[] { "" + (int)IdentifierECC._7303___spec3_4_18_p244 };
                case SupportedApplicationIdentifier.ProcessorApprovalNumberWithCountryCode4: return new string[] { "" + (int)IdentifierECC._7304___spec3_4_18_p244 };
                case SupportedApplicationIdentifier.ProcessorApprovalNumberWithCountryCode5: return new string[] { "" + (int)IdentifierECC._7305___spec3_4_18_p244 };
                case SupportedApplicationIdentifier.ProcessorApprovalNumberWithCountryCode6: return new string[] { "" + (int)IdentifierECC._7306___spec3_4_18_p244 };
                case SupportedApplicationIdentifier.ProcessorApprovalNumberWithCountryCode7: return new string[] { "" + (int)IdentifierECC._7307___spec3_4_18_p244 };
                case SupportedApplicationIdentifier.ProcessorApprovalNumberWithCountryCode8: return new string[] { "" + (int)IdentifierECC._7308___spec3_4_18_p244 };
                case SupportedApplicationIdentifier.ProcessorApprovalNumberWithCountryCode9: return new string[] { "" + (int)IdentifierECC._7309___spec3_4_18_p244 };
                // The 80xx-named members follow, again one prefix per identifier and none mapped
                // for Odette.
                case SupportedApplicationIdentifier.RollProducts: return new string[] { "" + (int)IdentifierECC._8001___spec3_4_20_p250 };
                case SupportedApplicationIdentifier.ElectronicSerialNumberForCellularMobileTelephones: return new string[] { "" + (int)IdentifierECC._8002___spec3_4_21_p253 };
                // Returnable and individual asset identifiers are separate cases with separate
                // members.
                case SupportedApplicationIdentifier.GlobalReturnableAssetIdentifier: return new string[] { "" + (int)IdentifierECC._8003___spec3_4_22_p257 };
                case SupportedApplicationIdentifier.GlobalIndividualAssetIdentifier: return new string[] { "" + (int)IdentifierECC._8004___spec3_4_23_p259 };
                // PricePerUnitOfMeasure returns one prefix, unlike the six-entry amount families
                // above.
                case SupportedApplicationIdentifier.PricePerUnitOfMeasure: return new string[] { "" + (int)IdentifierECC._8005___spec3_4_24_p261 };
                case SupportedApplicationIdentifier.ComponentsIdentification: return new string[] { "" + (int)IdentifierECC._8006___Identification_of_an_Individual_Trade_Item_Piece_spec3_4_25_p262 };
                case SupportedApplicationIdentifier.IBAN: return new string[] { "" + (int)IdentifierECC._8007___IBAN_spec3_4_26_p263 };
                // ProductionDateAndTime is separate from ProductionDate, which uses a different
                // member.
                case SupportedApplicationIdentifier.ProductionDateAndTime: return new string[] { "" + (int)IdentifierECC._8008___Date_and_Time_of_Production_spec3_4_27_p264 };
                // CPID and CPIDSerialNumber are two identifiers; the serial form is not returned
                // for CPID.
                case SupportedApplicationIdentifier.CPID: return new string[] { "" + (int)IdentifierECC._8010___Component_Part_Identifier_CPID_spec3_4_28_p266 };
                case SupportedApplicationIdentifier.CPIDSerialNumber: return new string[] { "" + (int)IdentifierECC._8011___Component_Part_Identifier_Serial_Number_CPID_SERIAL_spec3_4_29_p268 };
                case SupportedApplicationIdentifier.SoftwareVersion: return new string[] { "" + (int)IdentifierECC._8012___Software_Version_spec3_4_30_p268 };
                // GSRNProvider and GSRNRecipient each get their own member.
                case SupportedApplicationIdentifier.GSRNProvider: return new string[] { "" + (int)IdentifierECC._8017___Global_Service_Relation_Number_GSRN_Provider_spec3_4_31_p270 };
                case SupportedApplicationIdentifier.GSRNRecipient: return new string[] { "" + (int)IdentifierECC._8018___Global_Service_Relation_Number_GSRN_Recipient_spec3_4_32_p272 };
                case SupportedApplicationIdentifier.SRIN: return new string[] { "" + (int)IdentifierECC._8019___Service_Agreement_Number_SRIN_spec3_4_33_p273 };
                // PaymentSlipReference returns one prefix and has no Odette case.
                case SupportedApplicationIdentifier.PaymentSlipReference: return new string[] { "" + (int)IdentifierECC._8020___Payment_Slip_Reference_number_spec3_4_34_p275 };
                // The three coupon-related cases each return one member.
                case SupportedApplicationIdentifier.CouponCodeID: return new string[] { "" + (int)IdentifierECC._8110___Coupon_code_identification_for_use_in_North_America_spec3_4_35_p276 };
                case SupportedApplicationIdentifier.CouponLoyaltyPoints: return new string[] { "" + (int)IdentifierECC._8111___Loyalty_points_of_a_coupon_spec3_4_36_p277 };
                case SupportedApplicationIdentifier.ProductExtendedInfoURL: return new string[] { "" + (int)IdentifierECC._8112___Product_extended_information_in_URL_spec3_4_37_p278 };
                // Any identifier not listed above ends here with a single empty string, not an
                // empty array, which differs from the outer method's default.
                default: return new string[] {""};
            }
        }
        /// <summary>
        /// Builds Odette prefixes. Most entries are an IdentifierOdette value cast to char, which
        /// gives a one-character string whose character is the enum's underlying value read as a
        /// UTF-16 code unit. That differs from the GS1 table, which writes numbers as decimal
        /// digits. Some cases add an IdentifierECC number as a second candidate.
        /// </summary>
        private static string[] GetOdetteAIString(SupportedApplicationIdentifier ai)
        {
            // Only fourteen identifiers have a case here; all others get the empty-string default.
            switch (ai)
            {
                // ItemCode offers two prefixes, the Odette part-number character first and then
                // the same _91 number the GS1 table uses, so a caller checking both entries can
                // accept either form.
                case SupportedApplicationIdentifier.ItemCode: return new string[] {"" + (char)IdentifierOdette.P___PartNumber,
                                                                                 "" + (int)IdentifierECC._91___Company_Internal_Information};
                // BP pairs the character of the member named V___SupplierPackageQuantityMeasure
                // with the _94 number, with the Odette form first.
                case SupportedApplicationIdentifier.BP: return new string[] {"" + (char)IdentifierOdette.V___SupplierPackageQuantityMeasure,
                                                                             "" + (int)IdentifierECC._94___Company_Internal_Information};
                // Quantity pairs the Q-named character with the _95 number, the same number GS1
                // uses for Quantity.
                case SupportedApplicationIdentifier.Quantity: return new string[] { "" + (char)IdentifierOdette.Q___PackageQuantity ,
                                                                                     "" + (int)IdentifierECC._95___Company_Internal_Information};
                // DocEntry, PurchaseOrderNo and DocNum all return the same single character with
                // no GS1 fallback, so a matched prefix cannot tell them apart.
                case SupportedApplicationIdentifier.DocEntry: return new string[] {"" + (char)IdentifierOdette.N___SupplierSequenceNumber}; 
                // BatchNumber is the only batch-like case with both forms: the H-named character,
                // then the _10 number.
                case SupportedApplicationIdentifier.BatchNumber: return new string[] {"" + (char)IdentifierOdette.H___SupplierBatchNumber ,
                                                                                        "" + (int)IdentifierECC._10___Batch_or_Lot_Number};
                // SerialNumber and SSCC both map to the S-named character with no fallback, so
                // under Odette these two identifiers share one prefix.
                case SupportedApplicationIdentifier.SerialNumber: return new string[] {"" + (char)IdentifierOdette.S___SupplierSerialNumber}; 
                // SU gets no Odette character, only the _93 number, so its result is identical
                // under both decoders.
                case SupportedApplicationIdentifier.SU: return new string[] { "" + (int)IdentifierECC._93___Company_Internal_Information }; 
                // BinOrWhs likewise returns only the _92 number, matching the GS1 table.
                case SupportedApplicationIdentifier.BinOrWhs: return new string[] { "" + (int)IdentifierECC._92___Company_Internal_Information }; 
                // PurchaseOrderNo shares the N-named character with DocEntry and DocNum, unlike
                // GS1, where it has its own member.
                case SupportedApplicationIdentifier.PurchaseOrderNo: return new string[] {"" + (char)IdentifierOdette.N___SupplierSequenceNumber}; 
                // SSCC here is one character, not the two-digit padded number the GS1 table
                // returns for it.
                case SupportedApplicationIdentifier.SSCC: return new string[] {
                                                                                "" + (char)IdentifierOdette.S___SupplierSerialNumber
                                                                              }; 
                // ProductionDate maps to the member named D___ClosingShiftMonth; only its
                // character value is used, and no GS1 date prefix is offered as a fallback.
                case SupportedApplicationIdentifier.ProductionDate: return new string[] {"" + (char)IdentifierOdette.D___ClosingShiftMonth};
                // DocNum gives the same output as DocEntry, as it does in the GS1 table.
                case SupportedApplicationIdentifier.DocNum: return new string[] {"" + (char)IdentifierOdette.N___SupplierSequenceNumber}; 
                // FilterText returns only the _99 number, the same text GS1 gives.
                case SupportedApplicationIdentifier.FilterText: return new string[] { "" + (int)IdentifierECC._99___Temporary_Company_Internal_Information }; 
                // PartNumber shares the P-named character with ItemCode but has no _91 fallback,
                // so the two identifiers give arrays of length 1 and 2.
                case SupportedApplicationIdentifier.PartNumber: return new string[] {"" + (char)IdentifierOdette.P___PartNumber}; 
                // Unmapped identifiers get a single empty string, as in the GS1 table.
                default: return new string[] { "" };
            }
        }
    }
}
