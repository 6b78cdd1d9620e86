/*
 * Lists the identifiers a decoder can look up, such as item, partner, quantity, batch and
 * logistics fields. No member has an explicit value, so each value is its position, counting from
 * 0. Inserting, removing or reordering members therefore changes the number behind every later
 * name, which matters wherever these values are cast to int or stored as numbers. This is a
 * separate type from CustomDecoderAdditionalIdentifiers, even though both enums give 0 to their
 * first member (ItemCode here, Quantity there). Barcode2 reads only some of these members, and
 * unused names are simply never looked up.
 */
#region


#endregion

namespace CylaLia.Barcode.Decoder
{
    /// <summary>
    /// SupportedApplicationIdentifier enumeration, used by Identification keys.
    /// </summary>
    public enum SupportedApplicationIdentifier
    {
        /// <summary>
        /// ItemCode is 0, the default for an unassigned field of this type. An uninitialised
        /// identifier therefore reads as ItemCode rather than as "no identifier".
        /// </summary>
        ItemCode
        , BP
        , Quantity
        , DocEntry
        , BatchNumber
        , SerialNumber
        , SU
        , BinOrWhs
        , PurchaseOrderNo
        , SSCC
        , ProductionDate
        , GTIN
        , DocNum, 
        /// <summary>
        /// DocNum's trailing comma sits at the end of its line, so this member is just the next in
        /// sequence, FilterText with value 13, and is not a separate list.
        /// </summary>
        FilterText
        , Revision
        , PartNumber
        , ExpiryDate
        , CustomPrefix1
        , CustomPrefix2
, GTINInLogisticUnit
, DueDate
, PackagingDate
, BestBefore
, LastOfferDate
, VariantNumber
, TradeUnit
, NumberOfUnitInLogisticUnit
, VMTICount
, MutuallyAgreedInformation
, AdditionalItemIdentification
, MadeToOrderVariationNumber
, PackagingComponentNumber
, SecondarySerialNumber
, SourceEntityReference
, GLNExtensionComponent
, GCN
, GINC
, GSIN
, RoutingCode
, GLNShipTo
, GLNBillTo
, GLNPurchasedItem
, GLNShipFor
, GLNPhysicalLocationID
, GLNInvoicingParty
, ShipToPostalCode
, ShipToPostalCodeWithCountryCode
, OriginCountry
, InitialProcessingCountry
, ProcessingCountry
, DisassemblyCountry
, ProcessChainCoveringCountry
, OriginCountrySubdivision
, NHRNGermanyPZN
, NHRNFranceCIP
, NHRNSpainCN
, NSN
, UNECEMeatClassification
, ExpirationDateAndTime
, ActivePotency
, FishCatchArea
, FirstFreezeDate
, HarvestDate
, FishSpieces
, FishingGearType
, ProductionMethod
, ProcessorApprovalNumberWithCountryCode0
, ProcessorApprovalNumberWithCountryCode1
, ProcessorApprovalNumberWithCountryCode2
, ProcessorApprovalNumberWithCountryCode3
, ProcessorApprovalNumberWithCountryCode4
, ProcessorApprovalNumberWithCountryCode5
, ProcessorApprovalNumberWithCountryCode6
, ProcessorApprovalNumberWithCountryCode7
, ProcessorApprovalNumberWithCountryCode8
, ProcessorApprovalNumberWithCountryCode9
, RollProducts
, ElectronicSerialNumberForCellularMobileTelephones
, GlobalReturnableAssetIdentifier
, GlobalIndividualAssetIdentifier
, PricePerUnitOfMeasure
, ComponentsIdentification
, IBAN
, ProductionDateAndTime
, CPID
, CPIDSerialNumber
, SoftwareVersion
, GSRNProvider
, GSRNRecipient
, SRIN
, PaymentSlipReference
, CouponCodeID
, CouponLoyaltyPoints
, ProductExtendedInfoURL
, VMTINetWeightInKilograms
, VMTIFirstDimensionInMeters
, VMTISecondDimensionInMeters
, VMTIThirdDimensionInMeters
, VMTIAreaSquareInMeters
, VMTINetVolumeInLitres
, VMTINetVolumeCubicInMeters
, VMTINetWeightInPounds
, VMTIFirstDimensionInInches
, VMTIFirstDimensionInFeet
, VMTIFirstDimensionInYards
, VMTISecondDimensionInInches
, VMTISecondDimensionInFeet
, VMTISecondDimensionInYards
, VMTIThirdDimensionInInches
, VMTIThirdDimensionInFeet
, VMTIThirdDimensionInYards
, LogisticWeightInKilograms
, LogisticFirstDimensionInMeters
, LogisticSecondDimensionInMeters
, LogisticThirdDimensionInMeters
, LogisticAreaInSquareMeters
, LogisticVolumeInLitres
, LogisticVolumeInCubicMeters
, LogisticKilogramsPerSquareMeters
, LogisticWeightInPounds
, LogisticFirstDimensionInInches
, LogisticFirstDimensionInFeet
, LogisticFirstDimensionInYards
, LogisticSecondDimensionInInches
, LogisticSecondDimensionInFeet
, LogisticSecondDimensionInYards
, LogisticThirdDimensionInInches
, LogisticThirdDimensionInFeet
, LogisticThirdDimensionInYards
, VMTIAreaInSquareInches
, VMTIAreaInSquareFeet
, VMTIAreaInSquareYards
, AreaInSquareInches
, AreaInSquareFeet
, AreaInSquareYards
, VMTINetWeightInTroyOunces
, VMTINetWeightInOunces
, VMTINetVolumeInQuarts
, VMTINetVolumeInGallonsUS
, LogisticVolumeInQuarts
, LogisticVolumeInGallonsUS
, VMTINetVolumeInCubicInches
, VMTINetVolumeInCubicFeet
, VMTINetVolumeInCubicYards
, LogisticVolumeInCubicInches
, LogisticVolumeInCubicFeet
, LogisticVolumeInCubicYards
, ApplicableAmountPayableLocalCurrency
, ApplicableAmountPayableWithISOCurrencyCode
, VTMIApplicableAmountPayable
, VTMIApplicableAmountPayableWithISOCurrencyCode
    } ;
}
