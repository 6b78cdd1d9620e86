/*
 * Configures a GS1 decoder: it gives the BarcodeDecoder base class each supported Application
 * Identifier key with a fixed or flexible length, then turns the values stored under those keys
 * into item, quantity, batch, serial, storage-unit, customer, document, revision, bin and filter
 * answers. The constructor must run first: it reads four switches from a settings dictionary and
 * fills the inherited IdentificationKeys list. The getters then query the base's HasValue and
 * GetValue, either by key string or by SupportedApplicationIdentifier. Each getter tries its keys
 * in a fixed priority order and returns the first one present, falling back to an empty string,
 * zero or the text of RawData.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace CylaLia.Barcode.Decoder.GS1
{
    /// <summary>
    /// Holds no splitting logic of its own. It configures the inherited IdentificationKeys list and
    /// Decoder type, then overrides the base getters so each one answers from GS1 keys. No member
    /// here writes the four settings after the constructor, so an instance keeps one configuration
    /// for its lifetime. A changed setting takes effect only in a new decoder instance.
    /// </summary>
    public class GS1BarcodeDecoder : BarcodeDecoder
    {
        /// <summary>
        /// Two-character key strings. These strings are what the constructor registers and what the
        /// getters pass to HasValue and GetValue. A constant's text, not its name, decides which
        /// field is read, so editing a value here changes both the registration and every lookup
        /// that uses it.
        /// </summary>
        public const string GS1SSCC = "00";
        public const string GS1GTIN = "01";
        public const string GS1GTINInLogisticUnit = "02";
        /// <summary>
        /// Batch key 10, read by GetBatch, where it may be joined with the expiry value.
        /// </summary>
        public const string GS1BatchNo = "10";
        public const string GS1ManufacturingDate = "11";
        public const string GS1DueDate = "12";
        public const string GS1PackagingDate = "13";
        /// <summary>
        /// Date keys 11 to 17 are registered Fixed 6. No getter in this class reads them by these
        /// constants; GetBatch reads the expiry through SupportedApplicationIdentifier.ExpiryDate
        /// instead.
        /// </summary>
        public const string GS1BestBefore = "15";
        public const string GS1LastOfferDate = "16";
        public const string GS1ExpiryDate = "17";
        public const string GS1VariantNumber = "20";
        /// <summary>
        /// Serial key 21, the only source for GetSerial.
        /// </summary>
        public const string GS1SerialNo = "21";
        /// <summary>
        /// Registered Flexible with 8, but no getter in this class reads it.
        /// </summary>
        public const string GS1VMTICount = "30";
        /// <summary>
        /// A two-character prefix, registered Fixed 8. GetQuantity() skips index 0 of the value
        /// stored here, treats index 1 as a count of decimal places and treats the text from index
        /// 2 as the number. That makes eight characters: two leading characters plus six digits.
        /// </summary>
        public const string GS1TradeUnit = "31";
        /// <summary>
        /// Read by GetQuantity() as a plain whole number, but only when no key 95 value is present.
        /// </summary>
        public const string GS1NumberOfUnitInLogisticUnit = "37";
        /// <summary>
        /// Keys 90 to 99 are, in the GS1 scheme, free for internal use, and this class maps its own
        /// fields onto them: 91 item code, 92 bin or warehouse, 93 SU, 94 BP code, 95 quantity, 98
        /// revision and 99 filter text. Where a getter also has a standard key to try, it checks
        /// the internal key first, so an internal value wins when both are in the same scan. Keys
        /// 90, 96 and 97 are registered, but no getter here reads them.
        /// </summary>
        public const string GS1MutuallyAgreedInformation = "90";
        /// <summary>
        /// Highest-priority source for GetItemCodeIdentifier. The zero-trim setting never applies
        /// to it.
        /// </summary>
        public const string GS1CTItemCode = "91";
        public const string GS1CTBinOrWhs = "92";
        /// <summary>
        /// Checked by GetSUIdentifier before the SSCC under key 00.
        /// </summary>
        public const string GS1CTSU = "93";
        public const string GS1CTBpCode = "94";
        /// <summary>
        /// The only internal key registered with a number (7). Its value goes through the
        /// seven-character decimal rule in GetQuantity(ai).
        /// </summary>
        public const string GS1CTQuantity = "95";
        public const string GS1CTOperationCode = "96";
        public const string GS1CTSequence = "97";
        public const string GS1CTRevision = "98";
        public const string GS1CTFilterText = "99";

        /// <summary>
        /// Three-character keys. Only two are read in this class: 241 by GetItemCodeIdentifier when
        /// the part-number setting is on, and 253 by GetDocNumber, which strips leading zeros.
        /// </summary>
        public const string GS1AdditionalItemIdentification = "240";
        public const string GS1PartNumber = "241";
        public const string GS1MadeToOrderVariationNumber = "242";
        public const string GS1PackagingComponentNumber = "243";
        public const string GS1SecondarySerialNumber = "250";
        public const string GS1SourceEntityReference = "251";
        public const string GS1DocNo = "253";
        public const string GS1GLNExtensionComponent = "254";
        public const string GS1GCN = "255";
        public const string GS1PurchaseOrderNo = "400";
        public const string GS1GINC = "401";
        public const string GS1GSIN = "402";
        public const string GS1RoutingCode = "403";
        /// <summary>
        /// GLN keys 410 to 415 are all registered Fixed 13. No getter here reads them.
        /// </summary>
        public const string GS1GLNShipTo = "410";
        public const string GS1GLNBillTo = "411";
        public const string GS1GLNPurchasedItem = "412";
        public const string GS1GLNShipFor = "413";
        public const string GS1GLNPhysicalLocationID = "414";
        public const string GS1GLNInvoicingParty = "415";
        public const string GS1ShipToPostalCode = "420";
        public const string GS1ShipToPostalCodeWithCountryCode = "421";
        /// <summary>
        /// Country keys. 422, 424, 425 and 426 are registered Fixed 3, while 423 is Flexible 13 and
        /// 427 is Flexible 30.
        /// </summary>
        public const string GS1OriginCountry = "422";
        public const string GS1InitialProcessingCountry = "423";
        public const string GS1ProcessingCountry = "424";
        public const string GS1DisassemblyCountry = "425";
        public const string GS1ProcessChainCoveringCountry = "426";
        public const string GS1OriginCountrySubdivision = "427";
        public const string GS1NHRNGermanyPZN = "710";
        public const string GS1NHRNFranceCIP = "711";
        public const string GS1NHRNSpainCN = "712";
        /// <summary>
        /// Four-character measure keys. In the GS1 scheme the fourth digit gives the number of
        /// implied decimal places, which is why most families below are declared six times, with
        /// suffixes 1 to 5 matching last digits 1 to 5. In the 3100 to 3160 run only the
        /// zero-decimal form of each family is declared and registered. No getter here converts
        /// these measures; GetQuantity() handles only keys 95, 37 and 31.
        /// </summary>
        public const string GS1VMTINetWeightInKilograms = "3100";
        public const string GS1VMTIFirstDimensionInMeters = "3110";
        public const string GS1VMTISecondDimensionInMeters = "3120";
        public const string GS1VMTIThirdDimensionInMeters = "3130";
        public const string GS1VMTIAreaSquareInMeters = "3140";
        public const string GS1VMTINetVolumeInLitres = "3150";
        public const string GS1VMTINetVolumeCubicInMeters = "3160";
        public const string GS1VMTINetWeightInPounds = "3200";
        public const string GS1VMTINetWeightInPounds1 = "3201";
        public const string GS1VMTINetWeightInPounds2 = "3202";
        public const string GS1VMTINetWeightInPounds3 = "3203";
        public const string GS1VMTINetWeightInPounds4 = "3204";
        public const string GS1VMTINetWeightInPounds5 = "3205";
        public const string GS1VMTIFirstDimensionInInches = "3210";
        public const string GS1VMTIFirstDimensionInInches1 = "3211";
        public const string GS1VMTIFirstDimensionInInches2 = "3212";
        public const string GS1VMTIFirstDimensionInInches3 = "3213";
        public const string GS1VMTIFirstDimensionInInches4 = "3214";
        public const string GS1VMTIFirstDimensionInInches5 = "3215";
        public const string GS1VMTIFirstDimensionInFeet = "3220";
        public const string GS1VMTIFirstDimensionInFeet1 = "3221";
        public const string GS1VMTIFirstDimensionInFeet2 = "3222";
        public const string GS1VMTIFirstDimensionInFeet3 = "3223";
        public const string GS1VMTIFirstDimensionInFeet4 = "3224";
        public const string GS1VMTIFirstDimensionInFeet5 = "3225";
        public const string GS1VMTIFirstDimensionInYards = "3230";
        public const string GS1VMTIFirstDimensionInYards1 = "3231";
        public const string GS1VMTIFirstDimensionInYards2 = "3232";
        public const string GS1VMTIFirstDimensionInYards3 = "3233";
        public const string GS1VMTIFirstDimensionInYards4 = "3234";
        public const string GS1VMTIFirstDimensionInYards5 = "3235";
        public const string GS1VMTISecondDimensionInInches = "3240";
        public const string GS1VMTISecondDimensionInInches1 = "3241";
        public const string GS1VMTISecondDimensionInInches2 = "3242";
        public const string GS1VMTISecondDimensionInInches3 = "3243";
        public const string GS1VMTISecondDimensionInInches4 = "3244";
        public const string GS1VMTISecondDimensionInInches5 = "3245";
        public const string GS1VMTISecondDimensionInFeet = "3250";
        public const string GS1VMTISecondDimensionInFeet1 = "3251";
        public const string GS1VMTISecondDimensionInFeet2 = "3252";
        public const string GS1VMTISecondDimensionInFeet3 = "3253";
        public const string GS1VMTISecondDimensionInFeet4 = "3254";
        public const string GS1VMTISecondDimensionInFeet5 = "3255";
        public const string GS1VMTISecondDimensionInYards = "3260";
        public const string GS1VMTISecondDimensionInYards1 = "3261";
        public const string GS1VMTISecondDimensionInYards2 = "3262";  
        public const string GS1VMTISecondDimensionInYards3 = "3263";
        public const string GS1VMTISecondDimensionInYards4 = "3264";
        public const string GS1VMTISecondDimensionInYards5 = "3265";
        public const string GS1VMTIThirdDimensionInInches = "3270";
        public const string GS1VMTIThirdDimensionInInches1 = "3271";
        public const string GS1VMTIThirdDimensionInInches2 = "3272";
        public const string GS1VMTIThirdDimensionInInches3 = "3273";
        public const string GS1VMTIThirdDimensionInInches4 = "3274";
        public const string GS1VMTIThirdDimensionInInches5 = "3275";
        public const string GS1VMTIThirdDimensionInFeet = "3280";
        public const string GS1VMTIThirdDimensionInFeet1 = "3281";
        public const string GS1VMTIThirdDimensionInFeet2 = "3282";
        public const string GS1VMTIThirdDimensionInFeet3 = "3283";
        public const string GS1VMTIThirdDimensionInFeet4 = "3284";
        public const string GS1VMTIThirdDimensionInFeet5 = "3285";
        public const string GS1VMTIThirdDimensionInYards = "3290";
        public const string GS1VMTIThirdDimensionInYards1 = "3291";
        public const string GS1VMTIThirdDimensionInYards2 = "3292";
        public const string GS1VMTIThirdDimensionInYards3 = "3293";
        public const string GS1VMTIThirdDimensionInYards4 = "3294";
        public const string GS1VMTIThirdDimensionInYards5 = "3295";

        /// <summary>
        /// Logistic measures 330n to 337n, each declared with last digit 0 to 5 and each registered
        /// Fixed 6.
        /// </summary>
        public const string GS1LogisticWeightInKilograms = "3300";
        public const string GS1LogisticWeightInKilograms1 = "3301";
        public const string GS1LogisticWeightInKilograms2 = "3302";
        public const string GS1LogisticWeightInKilograms3 = "3303";
        public const string GS1LogisticWeightInKilograms4 = "3304";
        public const string GS1LogisticWeightInKilograms5 = "3305";
        public const string GS1LogisticFirstDimensionInMeters = "3310";
        public const string GS1LogisticFirstDimensionInMeters1 = "3311";
        public const string GS1LogisticFirstDimensionInMeters2 = "3312";
        public const string GS1LogisticFirstDimensionInMeters3 = "3313";
        public const string GS1LogisticFirstDimensionInMeters4 = "3314";
        public const string GS1LogisticFirstDimensionInMeters5 = "3315";
        public const string GS1LogisticSecondDimensionInMeters = "3320";
        public const string GS1LogisticSecondDimensionInMeters1 = "3321";
        public const string GS1LogisticSecondDimensionInMeters2 = "3322";
        public const string GS1LogisticSecondDimensionInMeters3 = "3323";
        public const string GS1LogisticSecondDimensionInMeters4 = "3324";
        public const string GS1LogisticSecondDimensionInMeters5 = "3325";
        public const string GS1LogisticThirdDimensionInMeters = "3330";
        public const string GS1LogisticThirdDimensionInMeters1 = "3331";
        public const string GS1LogisticThirdDimensionInMeters2 = "3332";
        public const string GS1LogisticThirdDimensionInMeters3 = "3333";
        public const string GS1LogisticThirdDimensionInMeters4 = "3334";
        public const string GS1LogisticThirdDimensionInMeters5 = "3335";
        public const string GS1LogisticAreaInSquareMeters = "3340";
        public const string GS1LogisticAreaInSquareMeters1 = "3341";
        public const string GS1LogisticAreaInSquareMeters2 = "3342";
        public const string GS1LogisticAreaInSquareMeters3 = "3343";
        public const string GS1LogisticAreaInSquareMeters4 = "3344";
        public const string GS1LogisticAreaInSquareMeters5 = "3345";
        public const string GS1LogisticVolumeInLitres = "3350";
        public const string GS1LogisticVolumeInLitres1 = "3351";
        public const string GS1LogisticVolumeInLitres2 = "3352";
        public const string GS1LogisticVolumeInLitres3 = "3353";
        public const string GS1LogisticVolumeInLitres4 = "3354";
        public const string GS1LogisticVolumeInLitres5 = "3355";
        public const string GS1LogisticVolumeInCubicMeters = "3360";
        public const string GS1LogisticVolumeInCubicMeters1 = "3361";
        public const string GS1LogisticVolumeInCubicMeters2 = "3362";
        public const string GS1LogisticVolumeInCubicMeters3 = "3363";
        public const string GS1LogisticVolumeInCubicMeters4 = "3364";
        public const string GS1LogisticVolumeInCubicMeters5 = "3365";
        public const string GS1LogisticKilogramsPerSquareMeters = "3370";
        public const string GS1LogisticKilogramsPerSquareMeters1 = "3371";
        public const string GS1LogisticKilogramsPerSquareMeters2 = "3372";
        public const string GS1LogisticKilogramsPerSquareMeters3 = "3373";
        public const string GS1LogisticKilogramsPerSquareMeters4 = "3374";
        public const string GS1LogisticKilogramsPerSquareMeters5 = "3375";

        /// <summary>
        /// Logistic weight and dimensions 340n to 349n in pounds, inches, feet and yards, again
        /// last digit 0 to 5.
        /// </summary>
        public const string GS1LogisticWeightInPounds = "3400";
        public const string GS1LogisticWeightInPounds1 = "3401";
        public const string GS1LogisticWeightInPounds2 = "3402";
        public const string GS1LogisticWeightInPounds3 = "3403";
        public const string GS1LogisticWeightInPounds4 = "3404";
        public const string GS1LogisticWeightInPounds5 = "3405";
        public const string GS1LogisticFirstDimensionInInches = "3410";
        public const string GS1LogisticFirstDimensionInInches1 = "3411";
        public const string GS1LogisticFirstDimensionInInches2 = "3412";
        public const string GS1LogisticFirstDimensionInInches3 = "3413";
        public const string GS1LogisticFirstDimensionInInches4 = "3414";
        public const string GS1LogisticFirstDimensionInInches5 = "3415";
        public const string GS1LogisticFirstDimensionInFeet = "3420";
        public const string GS1LogisticFirstDimensionInFeet1 = "3421";
        public const string GS1LogisticFirstDimensionInFeet2 = "3422";
        public const string GS1LogisticFirstDimensionInFeet3 = "3423";
        public const string GS1LogisticFirstDimensionInFeet4 = "3424";
        public const string GS1LogisticFirstDimensionInFeet5 = "3425";
        public const string GS1LogisticFirstDimensionInYards = "3430";
        public const string GS1LogisticFirstDimensionInYards1 = "3431";
        public const string GS1LogisticFirstDimensionInYards2 = "3432";
        public const string GS1LogisticFirstDimensionInYards3 = "3433";
        public const string GS1LogisticFirstDimensionInYards4 = "3434";
        public const string GS1LogisticFirstDimensionInYards5 = "3435";
        public const string GS1LogisticSecondDimensionInInches = "3440";
        public const string GS1LogisticSecondDimensionInInches1 = "3441";
        public const string GS1LogisticSecondDimensionInInches2 = "3442";
        public const string GS1LogisticSecondDimensionInInches3 = "3443";
        public const string GS1LogisticSecondDimensionInInches4 = "3444";
        public const string GS1LogisticSecondDimensionInInches5 = "3445";
        public const string GS1LogisticSecondDimensionInFeet = "3450";
        public const string GS1LogisticSecondDimensionInFeet1 = "3451";
        public const string GS1LogisticSecondDimensionInFeet2 = "3452";
        public const string GS1LogisticSecondDimensionInFeet3 = "3453";
        public const string GS1LogisticSecondDimensionInFeet4 = "3454";
        public const string GS1LogisticSecondDimensionInFeet5 = "3455";
        public const string GS1LogisticSecondDimensionInYards = "3460";
        public const string GS1LogisticSecondDimensionInYards1 = "3461";
        public const string GS1LogisticSecondDimensionInYards2 = "3462";
        public const string GS1LogisticSecondDimensionInYards3 = "3463";
        public const string GS1LogisticSecondDimensionInYards4 = "3464";
        public const string GS1LogisticSecondDimensionInYards5 = "3465";
        public const string GS1LogisticThirdDimensionInInches = "3470";
        public const string GS1LogisticThirdDimensionInInches1 = "3471";
        public const string GS1LogisticThirdDimensionInInches2 = "3472";
        public const string GS1LogisticThirdDimensionInInches3 = "3473";
        public const string GS1LogisticThirdDimensionInInches4 = "3474";
        public const string GS1LogisticThirdDimensionInInches5 = "3475";
        public const string GS1LogisticThirdDimensionInFeet = "3480";
        public const string GS1LogisticThirdDimensionInFeet1 = "3481";
        public const string GS1LogisticThirdDimensionInFeet2 = "3482";
        public const string GS1LogisticThirdDimensionInFeet3 = "3483";
        public const string GS1LogisticThirdDimensionInFeet4 = "3484";
        public const string GS1LogisticThirdDimensionInFeet5 = "3485";
        public const string GS1LogisticThirdDimensionInYards = "3490";
        public const string GS1LogisticThirdDimensionInYards1 = "3491";
        public const string GS1LogisticThirdDimensionInYards2 = "3492";
        public const string GS1LogisticThirdDimensionInYards3 = "3493";
        public const string GS1LogisticThirdDimensionInYards4 = "3494";
        public const string GS1LogisticThirdDimensionInYards5 = "3495";

        /// <summary>
        /// Area keys 350n to 352n, declared with the VMTI prefix.
        /// </summary>
        public const string GS1VMTIAreaInSquareInches = "3500";
        public const string GS1VMTIAreaInSquareInches1 = "3501";
        public const string GS1VMTIAreaInSquareInches2 = "3502";
        public const string GS1VMTIAreaInSquareInches3 = "3503";
        public const string GS1VMTIAreaInSquareInches4 = "3504";
        public const string GS1VMTIAreaInSquareInches5 = "3505";
        public const string GS1VMTIAreaInSquareFeet = "3510";
        public const string GS1VMTIAreaInSquareFeet1 = "3511";
        public const string GS1VMTIAreaInSquareFeet2 = "3512";
        public const string GS1VMTIAreaInSquareFeet3 = "3513";
        public const string GS1VMTIAreaInSquareFeet4 = "3514";
        public const string GS1VMTIAreaInSquareFeet5 = "3515";
        public const string GS1VMTIAreaInSquareYards = "3520";
        public const string GS1VMTIAreaInSquareYards1 = "3521";
        public const string GS1VMTIAreaInSquareYards2 = "3522";
        public const string GS1VMTIAreaInSquareYards3 = "3523";
        public const string GS1VMTIAreaInSquareYards4 = "3524";
        public const string GS1VMTIAreaInSquareYards5 = "3525";

        /// <summary>
        /// Area keys 353n to 355n, declared without the VMTI prefix. They are registered the same
        /// way as their neighbours.
        /// </summary>
        public const string GS1AreaInSquareInches = "3530";
        public const string GS1AreaInSquareInches1 = "3531";
        public const string GS1AreaInSquareInches2 = "3532";
        public const string GS1AreaInSquareInches3 = "3533";
        public const string GS1AreaInSquareInches4 = "3534";
        public const string GS1AreaInSquareInches5 = "3535";
        public const string GS1AreaInSquareFeet = "3540";
        public const string GS1AreaInSquareFeet1 = "3541";
        public const string GS1AreaInSquareFeet2 = "3542";
        public const string GS1AreaInSquareFeet3 = "3543";
        public const string GS1AreaInSquareFeet4 = "3544";
        public const string GS1AreaInSquareFeet5 = "3545";
        public const string GS1AreaInSquareYards = "3550";
        public const string GS1AreaInSquareYards1 = "3551";
        public const string GS1AreaInSquareYards2 = "3552";
        public const string GS1AreaInSquareYards3 = "3553";
        public const string GS1AreaInSquareYards4 = "3554";
        public const string GS1AreaInSquareYards5 = "3555";

        /// <summary>
        /// Weight keys 356n and 357n, then volume keys 360n and 361n, each with last digit 0 to 5.
        /// </summary>
        public const string GS1VMTINetWeightInTroyOunces = "3560";
        public const string GS1VMTINetWeightInTroyOunces1 = "3561";
        public const string GS1VMTINetWeightInTroyOunces2 = "3562";
        public const string GS1VMTINetWeightInTroyOunces3 = "3563";
        public const string GS1VMTINetWeightInTroyOunces4 = "3564";
        public const string GS1VMTINetWeightInTroyOunces5 = "3565";
        public const string GS1VMTINetWeightInOunces = "3570";
        public const string GS1VMTINetWeightInOunces1 = "3571";
        public const string GS1VMTINetWeightInOunces2 = "3572";
        public const string GS1VMTINetWeightInOunces3 = "3573";
        public const string GS1VMTINetWeightInOunces4 = "3574";
        public const string GS1VMTINetWeightInOunces5 = "3575";
        public const string GS1VMTINetVolumeInQuarts = "3600";
        public const string GS1VMTINetVolumeInQuarts1 = "3601";
        public const string GS1VMTINetVolumeInQuarts2 = "3602";
        public const string GS1VMTINetVolumeInQuarts3 = "3603";
        public const string GS1VMTINetVolumeInQuarts4 = "3604";
        public const string GS1VMTINetVolumeInQuarts5 = "3605";
        public const string GS1VMTINetVolumeInGallonsUS = "3610";
        public const string GS1VMTINetVolumeInGallonsUS1 = "3611";
        public const string GS1VMTINetVolumeInGallonsUS2 = "3612";
        public const string GS1VMTINetVolumeInGallonsUS3 = "3613";
        public const string GS1VMTINetVolumeInGallonsUS4 = "3614";
        public const string GS1VMTINetVolumeInGallonsUS5 = "3615";

        /// <summary>
        /// Volume keys 362n to 369n alternate between the VMTI and Logistic prefixes by family. All
        /// are registered Fixed 6 like every measure key above.
        /// </summary>
        public const string GS1LogisticVolumeInQuarts = "3620";
        public const string GS1LogisticVolumeInQuarts1 = "3621";
        public const string GS1LogisticVolumeInQuarts2 = "3622";
        public const string GS1LogisticVolumeInQuarts3 = "3623";
        public const string GS1LogisticVolumeInQuarts4 = "3624";
        public const string GS1LogisticVolumeInQuarts5 = "3625";
        public const string GS1LogisticVolumeInGallonsUS = "3630";
        public const string GS1LogisticVolumeInGallonsUS1 = "3631";
        public const string GS1LogisticVolumeInGallonsUS2 = "3632";
        public const string GS1LogisticVolumeInGallonsUS3 = "3633";
        public const string GS1LogisticVolumeInGallonsUS4 = "3634";
        public const string GS1LogisticVolumeInGallonsUS5 = "3635";
        public const string GS1VMTINetVolumeInCubicInches = "3640";
        public const string GS1VMTINetVolumeInCubicInches1 = "3641";
        public const string GS1VMTINetVolumeInCubicInches2 = "3642";
        public const string GS1VMTINetVolumeInCubicInches3 = "3643";
        public const string GS1VMTINetVolumeInCubicInches4 = "3644";
        public const string GS1VMTINetVolumeInCubicInches5 = "3645";
        public const string GS1VMTINetVolumeInCubicFeet = "3650";
        public const string GS1VMTINetVolumeInCubicFeet1 = "3651";
        public const string GS1VMTINetVolumeInCubicFeet2 = "3652";
        public const string GS1VMTINetVolumeInCubicFeet3 = "3653";
        public const string GS1VMTINetVolumeInCubicFeet4 = "3654";
        public const string GS1VMTINetVolumeInCubicFeet5 = "3655";
        public const string GS1VMTINetVolumeInCubicYards = "3660";
        public const string GS1VMTINetVolumeInCubicYards1 = "3661";
        public const string GS1VMTINetVolumeInCubicYards2 = "3662";
        public const string GS1VMTINetVolumeInCubicYards3 = "3663";
        public const string GS1VMTINetVolumeInCubicYards4 = "3664";
        public const string GS1VMTINetVolumeInCubicYards5 = "3665";

        public const string GS1LogisticVolumeInCubicInches = "3670";
        public const string GS1LogisticVolumeInCubicInches1 = "3671";
        public const string GS1LogisticVolumeInCubicInches2 = "3672";
        public const string GS1LogisticVolumeInCubicInches3 = "3673";
        public const string GS1LogisticVolumeInCubicInches4 = "3674";
        public const string GS1LogisticVolumeInCubicInches5 = "3675";
        public const string GS1LogisticVolumeInCubicFeet = "3680";
        public const string GS1LogisticVolumeInCubicFeet1 = "3681";
        public const string GS1LogisticVolumeInCubicFeet2 = "3682";
        public const string GS1LogisticVolumeInCubicFeet3 = "3683";
        public const string GS1LogisticVolumeInCubicFeet4 = "3684";
        public const string GS1LogisticVolumeInCubicFeet5 = "3685";
        public const string GS1LogisticVolumeInCubicYards = "3690";
        public const string GS1LogisticVolumeInCubicYards1 = "3691";
        public const string GS1LogisticVolumeInCubicYards2 = "3692";
        public const string GS1LogisticVolumeInCubicYards3 = "3693";
        public const string GS1LogisticVolumeInCubicYards4 = "3694";
        public const string GS1LogisticVolumeInCubicYards5 = "3695";

        /// <summary>
        /// Amount keys 390n to 393n. Unlike the measure keys these are registered Flexible: the
        /// local-currency forms with 15 and the forms carrying a currency code with 18. No getter
        /// here reads them.
        /// </summary>
        public const string GS1ApplicableAmountPayableLocalCurrency = "3900";
        public const string GS1ApplicableAmountPayableLocalCurrency1 = "3901";
        public const string GS1ApplicableAmountPayableLocalCurrency2 = "3902";
        public const string GS1ApplicableAmountPayableLocalCurrency3 = "3903";
        public const string GS1ApplicableAmountPayableLocalCurrency4 = "3904";
        public const string GS1ApplicableAmountPayableLocalCurrency5 = "3905";
        public const string GS1ApplicableAmountPayableWithISOCurrencyCode = "3910";
        public const string GS1ApplicableAmountPayableWithISOCurrencyCode1 = "3911";
        public const string GS1ApplicableAmountPayableWithISOCurrencyCode2 = "3912";
        public const string GS1ApplicableAmountPayableWithISOCurrencyCode3 = "3913";
        public const string GS1ApplicableAmountPayableWithISOCurrencyCode4 = "3914";
        public const string GS1ApplicableAmountPayableWithISOCurrencyCode5 = "3915";

        public const string GS1VTMIApplicableAmountPayable = "3920";
        public const string GS1VTMIApplicableAmountPayable1 = "3921";
        public const string GS1VTMIApplicableAmountPayable2 = "3922";
        public const string GS1VTMIApplicableAmountPayable3 = "3923";
        public const string GS1VTMIApplicableAmountPayable4 = "3924";
        public const string GS1VTMIApplicableAmountPayable5 = "3925";
        public const string GS1VTMIApplicableAmountPayableWithISOCurrencyCode = "3930";
        public const string GS1VTMIApplicableAmountPayableWithISOCurrencyCode1 = "3931";
        public const string GS1VTMIApplicableAmountPayableWithISOCurrencyCode2 = "3932";
        public const string GS1VTMIApplicableAmountPayableWithISOCurrencyCode3 = "3933";
        public const string GS1VTMIApplicableAmountPayableWithISOCurrencyCode4 = "3934";
        public const string GS1VTMIApplicableAmountPayableWithISOCurrencyCode5 = "3935";

        /// <summary>
        /// Keys 7001 to 7010. In the constructor only 7001 (Fixed 13), 7003 (Fixed 10) and 7006
        /// (Fixed 6) are Fixed; the others are Flexible.
        /// </summary>
        public const string GS1NSN = "7001";
        public const string GS1UNECEMeatClassification = "7002";
        public const string GS1ExpirationDateAndTime = "7003";
        public const string GS1ActivePotency = "7004";
        public const string GS1FishCatchArea = "7005";
        public const string GS1FirstFreezeDate = "7006";
        public const string GS1HarvestDate = "7007";
        public const string GS1FishSpieces = "7008";
        public const string GS1FishingGearType = "7009";
        public const string GS1ProductionMethod = "7010";
        /// <summary>
        /// Ten keys, 7030 to 7039, whose last digit is part of the key string. All ten are
        /// registered Flexible with 27.
        /// </summary>
        public const string GS1ProcessorApprovalNumberWithCountryCode0 = "7030";
        public const string GS1ProcessorApprovalNumberWithCountryCode1 = "7031";
        public const string GS1ProcessorApprovalNumberWithCountryCode2 = "7032";
        public const string GS1ProcessorApprovalNumberWithCountryCode3 = "7033";
        public const string GS1ProcessorApprovalNumberWithCountryCode4 = "7034";
        public const string GS1ProcessorApprovalNumberWithCountryCode5 = "7035";
        public const string GS1ProcessorApprovalNumberWithCountryCode6 = "7036";
        public const string GS1ProcessorApprovalNumberWithCountryCode7 = "7037";
        public const string GS1ProcessorApprovalNumberWithCountryCode8 = "7038";
        public const string GS1ProcessorApprovalNumberWithCountryCode9 = "7039";

        /// <summary>
        /// Keys in the 80xx and 81xx ranges plus 8200. They are only registered in the constructor;
        /// no getter below reads any of them.
        /// </summary>
        public const string GS1RollProducts = "8001";
        public const string GS1ElectronicSerialNumberForCellularMobileTelephones = "8002";
        public const string GS1GlobalReturnableAssetIdentifier = "8003";
        public const string GS1GlobalIndividualAssetIdentifier = "8004";
        public const string GS1PricePerUnitOfMeasure = "8005";
        public const string GS1ComponentsIdentification = "8006";
        public const string GS1IBAN = "8007";
        public const string GS1ProductionDateAndTime = "8008";
        public const string GS1CPID = "8010";
        public const string GS1CPIDSerialNumber = "8011";
        public const string GS1SoftwareVersion = "8012";
        public const string GS1GSRNProvider = "8017";
        public const string GS1GSRNRecipient = "8018";
        public const string GS1SRIN = "8019";
        public const string GS1PaymentSlipReference = "8020";
        public const string GS1CouponCodeID = "8110";
        public const string GS1CouponLoyaltyPoints = "8111";
        public const string GS1ProductExtendedInfoURL = "8200";


           /// <summary>
           /// Filled from settings in the constructor. When true, GetItemCodeIdentifier strips
           /// leading '0' characters from a key 01 or 02 value before returning it.
           /// </summary>
           private bool _StartTrimZeroPrefix_01_02 { get; set; }
        /// <summary>
        /// When true, GetItemCodeIdentifier falls back to key 241 if none of 91, 01 or 02 has a
        /// value. When false, 241 is ignored even if present.
        /// </summary>
        private bool _CheckPartNumberWhenScanItem { get; set; }
        /// <summary>
        /// When true, GetBatch joins the batch number, the separator and the expiry value, provided
        /// both the batch and the expiry have values.
        /// </summary>
        private bool _CommonGS1DecoderConnectBatchNumberAndExpireDate { get; set; }
        /// <summary>
        /// Text placed between batch and expiry in GetBatch. It is inserted verbatim, so an empty
        /// separator joins the two values directly.
        /// </summary>
        private string _CommonGS1DecoderConnectBatchNumberAndExpireDateSeparator { get; set; }
        /// <summary>
        /// Passes prefix, suffix and group separator unchanged to the base constructor, then reads
        /// the four settings and registers the keys. All four setting keys must be present. The
        /// Dictionary indexer throws KeyNotFoundException for a missing key, the bool casts throw
        /// if the stored object is not a boxed bool, and ToString on a null separator throws
        /// NullReferenceException. A settings source must therefore supply every key before a GS1
        /// decoder is built.
        /// </summary>
        public GS1BarcodeDecoder(Dictionary<string, object> settings, int prefix, int sufix, int groupSeparator) : base(prefix, sufix, groupSeparator)
        {
            // The key text must match the settings source exactly, including its spelling, because
            // the lookup uses the dictionary's own comparer (case-sensitive unless the dictionary
            // was built with another one).
            _StartTrimZeroPrefix_01_02 = (bool)settings["CommonGS1ScannnerStartTrimZeroWhenUsePrefixGTIN"];
            _CheckPartNumberWhenScanItem = (bool)settings["CommonPartNumberWhenScanItem"];

            // Read under a key that begins with Scanning, unlike the two keys above, which begin
            // with Common.
            _CommonGS1DecoderConnectBatchNumberAndExpireDate = (bool)settings["ScanningGeneralGS1DecoderConnectBatchNumberAndExpireDate"];
            // ToString accepts any stored object as the separator, so a non-string setting is
            // turned into its text form here rather than rejected.
            _CommonGS1DecoderConnectBatchNumberAndExpireDateSeparator = (settings["ScanningGeneralGS1DecoderConnectBatchNumberAndExpireDateSeparator"].ToString());

            // Tags this decoder as GS1 for the base class. Every key added below carries the same
            // DecoderType.
            Decoder = DecoderType.GS1;
            // Registration order follows the constant declarations. Fixed keys carry the data
            // length that follows the key, for example 18 characters for key 00 and 14 for keys 01
            // and 02. Flexible keys carry an optional number that IdentificationKey receives
            // unchanged. The base decides how each number is used when splitting a barcode, so
            // changing one here changes how that key is parsed.
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1SSCC, IdKeyLength.Fixed, 18));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1GTIN, IdKeyLength.Fixed, 14));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1GTINInLogisticUnit, IdKeyLength.Fixed, 14));
            // Batch key 10 is Flexible with no number. So are keys 37, 91 to 94, 96 to 99 and 241;
            // every other key in this list has a number.
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1BatchNo, IdKeyLength.Flexible));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1ManufacturingDate, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1DueDate, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1PackagingDate, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1BestBefore, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LastOfferDate, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1ExpiryDate, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VariantNumber, IdKeyLength.Fixed, 2));
            // Serial key 21 is Flexible with 6, whereas batch key 10 gets no number. GetSerial
            // returns whatever the base stores under 21.
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1SerialNo, IdKeyLength.Flexible, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTICount, IdKeyLength.Flexible, 8));
            // Fixed 8 matches the layout GetQuantity() decodes for key 31: one skipped character
            // at index 0, a decimal-count digit at index 1, then six digits.
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1TradeUnit, IdKeyLength.Fixed, 8));
            // Key 37 has no number. GetQuantity() parses its value as an Int32 and treats a
            // failure as 0.
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1NumberOfUnitInLogisticUnit, IdKeyLength.Flexible));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1MutuallyAgreedInformation, IdKeyLength.Flexible, 30));
            // The internal keys 91 to 99 follow, all Flexible. Only 95 carries a number, on its
            // own line below.
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1CTItemCode, IdKeyLength.Flexible));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1CTBinOrWhs, IdKeyLength.Flexible));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1CTSU, IdKeyLength.Flexible));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1CTBpCode, IdKeyLength.Flexible));
            // Quantity key 95 gets 7. GetQuantity(ai) applies its decimal rule only to values of
            // exactly seven characters, so a shorter or longer value is parsed as written.
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1CTQuantity, IdKeyLength.Flexible, 7));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1CTOperationCode, IdKeyLength.Flexible));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1CTSequence, IdKeyLength.Flexible));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1CTRevision, IdKeyLength.Flexible));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1CTFilterText, IdKeyLength.Flexible));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1AdditionalItemIdentification, IdKeyLength.Flexible, 30));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1PartNumber, IdKeyLength.Flexible));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1MadeToOrderVariationNumber, IdKeyLength.Flexible, 30));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1PackagingComponentNumber, IdKeyLength.Flexible, 20));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1SecondarySerialNumber, IdKeyLength.Flexible, 30));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1SourceEntityReference, IdKeyLength.Flexible, 30));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1DocNo, IdKeyLength.Flexible, 10));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1GLNExtensionComponent, IdKeyLength.Flexible, 20));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1GCN, IdKeyLength.Flexible, 25));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1PurchaseOrderNo, IdKeyLength.Flexible, 10));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1GINC, IdKeyLength.Flexible, 30));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1GSIN, IdKeyLength.Flexible, 17));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1RoutingCode, IdKeyLength.Flexible, 30));
            // The six GLN keys are Fixed 13.
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1GLNShipTo, IdKeyLength.Fixed, 13));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1GLNBillTo, IdKeyLength.Fixed, 13));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1GLNPurchasedItem, IdKeyLength.Fixed, 13));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1GLNShipFor, IdKeyLength.Fixed, 13));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1GLNPhysicalLocationID, IdKeyLength.Fixed, 13));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1GLNInvoicingParty, IdKeyLength.Fixed, 13));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1ShipToPostalCode, IdKeyLength.Flexible, 20));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1ShipToPostalCodeWithCountryCode, IdKeyLength.Flexible, 12));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1OriginCountry, IdKeyLength.Fixed, 3));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1InitialProcessingCountry, IdKeyLength.Flexible, 13));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1ProcessingCountry, IdKeyLength.Fixed, 3));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1DisassemblyCountry, IdKeyLength.Fixed, 3));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1ProcessChainCoveringCountry, IdKeyLength.Fixed, 3));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1OriginCountrySubdivision, IdKeyLength.Flexible, 30));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1NHRNGermanyPZN, IdKeyLength.Flexible, 20));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1NHRNFranceCIP, IdKeyLength.Flexible, 20));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1NHRNSpainCN, IdKeyLength.Flexible, 20));
            // From here to the 369n block, every measure key is registered Fixed 6: six digits
            // follow the four-character key, and the key's last digit carries the decimal count.
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetWeightInKilograms, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIFirstDimensionInMeters, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTISecondDimensionInMeters, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIThirdDimensionInMeters, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIAreaSquareInMeters, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetVolumeInLitres, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetVolumeCubicInMeters, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetWeightInPounds, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetWeightInPounds1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetWeightInPounds2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetWeightInPounds3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetWeightInPounds4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetWeightInPounds5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIFirstDimensionInInches, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIFirstDimensionInInches1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIFirstDimensionInInches2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIFirstDimensionInInches3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIFirstDimensionInInches4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIFirstDimensionInInches5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIFirstDimensionInFeet, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIFirstDimensionInFeet1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIFirstDimensionInFeet2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIFirstDimensionInFeet3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIFirstDimensionInFeet4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIFirstDimensionInFeet5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIFirstDimensionInYards, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIFirstDimensionInYards1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIFirstDimensionInYards2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIFirstDimensionInYards3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIFirstDimensionInYards4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIFirstDimensionInYards5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTISecondDimensionInInches, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTISecondDimensionInInches1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTISecondDimensionInInches2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTISecondDimensionInInches3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTISecondDimensionInInches4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTISecondDimensionInInches5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTISecondDimensionInFeet, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTISecondDimensionInFeet1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTISecondDimensionInFeet2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTISecondDimensionInFeet3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTISecondDimensionInFeet4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTISecondDimensionInFeet5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTISecondDimensionInYards, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTISecondDimensionInYards1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTISecondDimensionInYards2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTISecondDimensionInYards3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTISecondDimensionInYards4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTISecondDimensionInYards5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIThirdDimensionInInches, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIThirdDimensionInInches1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIThirdDimensionInInches2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIThirdDimensionInInches3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIThirdDimensionInInches4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIThirdDimensionInInches5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIThirdDimensionInFeet, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIThirdDimensionInFeet1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIThirdDimensionInFeet2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIThirdDimensionInFeet3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIThirdDimensionInFeet4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIThirdDimensionInFeet5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIThirdDimensionInYards, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIThirdDimensionInYards1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIThirdDimensionInYards2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIThirdDimensionInYards3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIThirdDimensionInYards4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIThirdDimensionInYards5, IdKeyLength.Fixed, 6));
            // Logistic measures use the same Fixed 6 layout as the VMTI measures above.
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticWeightInKilograms, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticWeightInKilograms1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticWeightInKilograms2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticWeightInKilograms3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticWeightInKilograms4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticWeightInKilograms5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticFirstDimensionInMeters, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticFirstDimensionInMeters1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticFirstDimensionInMeters2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticFirstDimensionInMeters3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticFirstDimensionInMeters4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticFirstDimensionInMeters5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticSecondDimensionInMeters, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticSecondDimensionInMeters1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticSecondDimensionInMeters2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticSecondDimensionInMeters3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticSecondDimensionInMeters4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticSecondDimensionInMeters5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticThirdDimensionInMeters, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticThirdDimensionInMeters1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticThirdDimensionInMeters2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticThirdDimensionInMeters3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticThirdDimensionInMeters4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticThirdDimensionInMeters5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticAreaInSquareMeters, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticAreaInSquareMeters1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticAreaInSquareMeters2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticAreaInSquareMeters3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticAreaInSquareMeters4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticAreaInSquareMeters5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInLitres, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInLitres1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInLitres2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInLitres3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInLitres4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInLitres5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInCubicMeters, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInCubicMeters1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInCubicMeters2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInCubicMeters3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInCubicMeters4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInCubicMeters5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticKilogramsPerSquareMeters, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticKilogramsPerSquareMeters1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticKilogramsPerSquareMeters2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticKilogramsPerSquareMeters3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticKilogramsPerSquareMeters4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticKilogramsPerSquareMeters5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticFirstDimensionInInches, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticFirstDimensionInInches1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticFirstDimensionInInches2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticFirstDimensionInInches3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticFirstDimensionInInches4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticFirstDimensionInInches5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticFirstDimensionInFeet, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticFirstDimensionInFeet1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticFirstDimensionInFeet2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticFirstDimensionInFeet3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticFirstDimensionInFeet4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticFirstDimensionInFeet5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticFirstDimensionInYards, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticFirstDimensionInYards1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticFirstDimensionInYards2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticFirstDimensionInYards3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticFirstDimensionInYards4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticFirstDimensionInYards5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticSecondDimensionInInches, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticSecondDimensionInInches1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticSecondDimensionInInches2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticSecondDimensionInInches3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticSecondDimensionInInches4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticSecondDimensionInInches5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticSecondDimensionInFeet, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticSecondDimensionInFeet1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticSecondDimensionInFeet2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticSecondDimensionInFeet3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticSecondDimensionInFeet4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticSecondDimensionInFeet5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticSecondDimensionInYards, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticSecondDimensionInYards1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticSecondDimensionInYards2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticSecondDimensionInYards3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticSecondDimensionInYards4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticSecondDimensionInYards5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticThirdDimensionInInches, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticThirdDimensionInInches1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticThirdDimensionInInches2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticThirdDimensionInInches3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticThirdDimensionInInches4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticThirdDimensionInInches5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticThirdDimensionInFeet, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticThirdDimensionInFeet1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticThirdDimensionInFeet2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticThirdDimensionInFeet3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticThirdDimensionInFeet4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticThirdDimensionInFeet5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticThirdDimensionInYards, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticThirdDimensionInYards1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticThirdDimensionInYards2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticThirdDimensionInYards3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticThirdDimensionInYards4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticThirdDimensionInYards5, IdKeyLength.Fixed, 6));
            // Area, weight and volume families 350n to 369n continue the same Fixed 6 pattern, one
            // line per last digit 0 to 5.
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIAreaInSquareInches, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIAreaInSquareInches1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIAreaInSquareInches2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIAreaInSquareInches3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIAreaInSquareInches4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIAreaInSquareInches5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIAreaInSquareFeet, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIAreaInSquareFeet1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIAreaInSquareFeet2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIAreaInSquareFeet3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIAreaInSquareFeet4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIAreaInSquareFeet5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIAreaInSquareYards, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIAreaInSquareYards1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIAreaInSquareYards2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIAreaInSquareYards3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIAreaInSquareYards4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTIAreaInSquareYards5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1AreaInSquareInches, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1AreaInSquareInches1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1AreaInSquareInches2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1AreaInSquareInches3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1AreaInSquareInches4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1AreaInSquareInches5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1AreaInSquareFeet, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1AreaInSquareFeet1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1AreaInSquareFeet2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1AreaInSquareFeet3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1AreaInSquareFeet4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1AreaInSquareFeet5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1AreaInSquareYards, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1AreaInSquareYards1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1AreaInSquareYards2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1AreaInSquareYards3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1AreaInSquareYards4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1AreaInSquareYards5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetWeightInTroyOunces, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetWeightInTroyOunces1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetWeightInTroyOunces2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetWeightInTroyOunces3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetWeightInTroyOunces4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetWeightInTroyOunces5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetWeightInOunces, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetWeightInOunces1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetWeightInOunces2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetWeightInOunces3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetWeightInOunces4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetWeightInOunces5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetVolumeInQuarts, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetVolumeInQuarts1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetVolumeInQuarts2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetVolumeInQuarts3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetVolumeInQuarts4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetVolumeInQuarts5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetVolumeInGallonsUS, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetVolumeInGallonsUS1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetVolumeInGallonsUS2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetVolumeInGallonsUS3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetVolumeInGallonsUS4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetVolumeInGallonsUS5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInQuarts, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInQuarts1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInQuarts2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInQuarts3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInQuarts4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInQuarts5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInGallonsUS, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInGallonsUS1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInGallonsUS2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInGallonsUS3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInGallonsUS4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInGallonsUS5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetVolumeInCubicInches, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetVolumeInCubicInches1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetVolumeInCubicInches2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetVolumeInCubicInches3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetVolumeInCubicInches4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetVolumeInCubicInches5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetVolumeInCubicFeet, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetVolumeInCubicFeet1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetVolumeInCubicFeet2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetVolumeInCubicFeet3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetVolumeInCubicFeet4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetVolumeInCubicFeet5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetVolumeInCubicYards, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetVolumeInCubicYards1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetVolumeInCubicYards2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetVolumeInCubicYards3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetVolumeInCubicYards4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VMTINetVolumeInCubicYards5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInCubicInches, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInCubicInches1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInCubicInches2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInCubicInches3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInCubicInches4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInCubicInches5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInCubicFeet, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInCubicFeet1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInCubicFeet2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInCubicFeet3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInCubicFeet4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInCubicFeet5, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInCubicYards, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInCubicYards1, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInCubicYards2, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInCubicYards3, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInCubicYards4, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1LogisticVolumeInCubicYards5, IdKeyLength.Fixed, 6));


            // Amount keys switch back to Flexible, with 15 or 18 as declared above. Their last
            // digit is again a decimal count, but no getter in this class converts them.
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1ApplicableAmountPayableLocalCurrency, IdKeyLength.Flexible, 15));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1ApplicableAmountPayableLocalCurrency1, IdKeyLength.Flexible, 15));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1ApplicableAmountPayableLocalCurrency2, IdKeyLength.Flexible, 15));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1ApplicableAmountPayableLocalCurrency3, IdKeyLength.Flexible, 15));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1ApplicableAmountPayableLocalCurrency4, IdKeyLength.Flexible, 15));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1ApplicableAmountPayableLocalCurrency5, IdKeyLength.Flexible, 15));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1ApplicableAmountPayableWithISOCurrencyCode, IdKeyLength.Flexible, 18));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1ApplicableAmountPayableWithISOCurrencyCode1, IdKeyLength.Flexible, 18));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1ApplicableAmountPayableWithISOCurrencyCode2, IdKeyLength.Flexible, 18));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1ApplicableAmountPayableWithISOCurrencyCode3, IdKeyLength.Flexible, 18));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1ApplicableAmountPayableWithISOCurrencyCode4, IdKeyLength.Flexible, 18));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1ApplicableAmountPayableWithISOCurrencyCode5, IdKeyLength.Flexible, 18));

            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VTMIApplicableAmountPayable, IdKeyLength.Flexible, 15));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VTMIApplicableAmountPayable1, IdKeyLength.Flexible, 15));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VTMIApplicableAmountPayable2, IdKeyLength.Flexible, 15));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VTMIApplicableAmountPayable3, IdKeyLength.Flexible, 15));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VTMIApplicableAmountPayable4, IdKeyLength.Flexible, 15));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VTMIApplicableAmountPayable5, IdKeyLength.Flexible, 15));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VTMIApplicableAmountPayableWithISOCurrencyCode, IdKeyLength.Flexible, 18));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VTMIApplicableAmountPayableWithISOCurrencyCode1, IdKeyLength.Flexible, 18));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VTMIApplicableAmountPayableWithISOCurrencyCode2, IdKeyLength.Flexible, 18));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VTMIApplicableAmountPayableWithISOCurrencyCode3, IdKeyLength.Flexible, 18));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VTMIApplicableAmountPayableWithISOCurrencyCode4, IdKeyLength.Flexible, 18));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1VTMIApplicableAmountPayableWithISOCurrencyCode5, IdKeyLength.Flexible, 18));
            // Only three keys in the 70xx range are Fixed: 7001 (13 characters), 7003 (10) and
            // 7006 (6).
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1NSN, IdKeyLength.Fixed, 13));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1UNECEMeatClassification, IdKeyLength.Flexible, 30));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1ExpirationDateAndTime, IdKeyLength.Fixed, 10));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1ActivePotency, IdKeyLength.Flexible, 4));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1FishCatchArea, IdKeyLength.Flexible, 12));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1FirstFreezeDate, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1HarvestDate, IdKeyLength.Flexible, 12));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1FishSpieces, IdKeyLength.Flexible, 3));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1FishingGearType, IdKeyLength.Flexible, 10));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1ProductionMethod, IdKeyLength.Flexible, 2));
            // All ten keys 7030 to 7039 are registered alike, as Flexible with 27.
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1ProcessorApprovalNumberWithCountryCode0, IdKeyLength.Flexible, 27));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1ProcessorApprovalNumberWithCountryCode1, IdKeyLength.Flexible, 27));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1ProcessorApprovalNumberWithCountryCode2, IdKeyLength.Flexible, 27));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1ProcessorApprovalNumberWithCountryCode3, IdKeyLength.Flexible, 27));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1ProcessorApprovalNumberWithCountryCode4, IdKeyLength.Flexible, 27));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1ProcessorApprovalNumberWithCountryCode5, IdKeyLength.Flexible, 27));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1ProcessorApprovalNumberWithCountryCode6, IdKeyLength.Flexible, 27));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1ProcessorApprovalNumberWithCountryCode7, IdKeyLength.Flexible, 27));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1ProcessorApprovalNumberWithCountryCode8, IdKeyLength.Flexible, 27));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1ProcessorApprovalNumberWithCountryCode9, IdKeyLength.Flexible, 27));
            // Key 8001 (Fixed 14), 8005 (Fixed 6), 8006 (Fixed 18), and 8017 and 8018 (both Fixed
            // 18) are the Fixed keys in the 80xx range. All other 80xx keys, the 81xx keys and
            // 8200 are Flexible.
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1RollProducts, IdKeyLength.Fixed, 14));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1ElectronicSerialNumberForCellularMobileTelephones, IdKeyLength.Flexible, 20));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1GlobalReturnableAssetIdentifier, IdKeyLength.Flexible, 30));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1GlobalIndividualAssetIdentifier, IdKeyLength.Flexible, 30));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1PricePerUnitOfMeasure, IdKeyLength.Fixed, 6));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1ComponentsIdentification, IdKeyLength.Fixed, 18));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1IBAN, IdKeyLength.Flexible, 34));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1ProductionDateAndTime, IdKeyLength.Flexible, 12));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1CPID, IdKeyLength.Flexible, 30));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1CPIDSerialNumber, IdKeyLength.Flexible, 12));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1SoftwareVersion, IdKeyLength.Flexible, 20));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1GSRNProvider, IdKeyLength.Fixed, 18));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1GSRNRecipient, IdKeyLength.Fixed, 18));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1SRIN, IdKeyLength.Flexible, 10));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1PaymentSlipReference, IdKeyLength.Flexible, 25));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1CouponCodeID, IdKeyLength.Flexible, 70));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1CouponLoyaltyPoints, IdKeyLength.Flexible, 8));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.GS1, GS1ProductExtendedInfoURL, IdKeyLength.Flexible, 70));

        }


        /// <summary>
        /// Returns a number only for SupportedApplicationIdentifier.Quantity and 0 for any other
        /// identifier, so a caller cannot tell an unsupported identifier from a zero quantity. A
        /// value of exactly seven characters is read as one decimal-count digit followed by six
        /// digits. Values of any other length reach ParseToDouble unchanged.
        /// </summary>
        public override double GetQuantity(SupportedApplicationIdentifier ai)
        {
            if (ai == SupportedApplicationIdentifier.Quantity)
            {
                // The value is read through the base's identifier mapping. It is kept in a local
                // so the decimal edit below can replace it without touching the stored value.
                string val = GetValue(ai);
                // The try covers only the decimal-point edit. A failure there falls back to the
                // unedited value, while the ParseToDouble call below runs outside the try.
                try
                {
                    // Only exactly seven characters trigger the decimal rule. A six-character
                    // value such as "001500" is parsed as written. If GetValue returns null,
                    // reading Length throws NullReferenceException, which the catch below handles.
                    if (val.Length == 7)
                    {
                        // The first character is the count of digits after the decimal point. It
                        // is split off so that six digit characters remain in val.
                        char first = val[0];
                        val = val.Substring(1);
                        // GetNumericValue gives 0 to 9 for a decimal digit and -1 for a character
                        // that is not numeric. A leading letter therefore leaves position at -1,
                        // and no point is inserted.
                        int position = (int)char.GetNumericValue(first);

                        // A position of 0 or below keeps the six digits as a whole number. For
                        // example, "0001500" becomes "001500", parsed as 1500.
                        if (position > 0)
                        {
                            // The point is placed position characters from the right. Example:
                            // "3001500" gives position 3 and val "001500", the point goes at index
                            // 6 - 3 = 3, and the result "001.500" means 1.5. Digit 6 gives
                            // ".001500". Digits 7 to 9 give a negative index, so Insert throws
                            // ArgumentOutOfRangeException and the catch takes over.
                            val = val.Insert(val.Length - position, ".");
                        }
                    }
                }
                catch (Exception)
                {
                    // Any exception discards the partial edit and re-reads the stored value. For
                    // example, "9001500" is passed to ParseToDouble as the full seven characters,
                    // with no point and with the count digit still in front.
                    val = GetValue(ai);
                }

                // The final text, edited or not, is converted by NumberParser.ParseToDouble, which
                // produces the returned double.
                return WebAPI.Model.NumberParser.ParseToDouble(val);
            }
            // Any identifier other than Quantity returns 0 without reading a value.
            return 0;
        }

        /// <summary>
        /// Returns the item code by priority: key 91, then 01, then 02, then 241 (only with the
        /// part-number setting on), else an empty string. The zero-trim setting affects only keys
        /// 01 and 02, never 91 or 241.
        /// </summary>
        public override string GetItemCodeIdentifier()
        {
            // An internal item code under 91 beats any GTIN in the same scan and is returned
            // untrimmed.
            if (HasValue(GS1CTItemCode))
            {
                return GetValue(GS1CTItemCode);

            }
            else
            {
                // With trimming on, leading '0' characters are removed, so "00012345678905"
                // becomes "12345678905". A value made only of zeros becomes an empty string, which
                // is returned as is rather than falling through to key 241.
                if (_StartTrimZeroPrefix_01_02 == true)
                {
                    // Key 01 is preferred over 02 when a scan carries both. If neither is present,
                    // control falls through to the part-number check below.
                    if (HasValue(GS1GTIN))
                        return GetValue(GS1GTIN).TrimStart('0');
                    else if (HasValue(GS1GTINInLogisticUnit))
                        return GetValue(GS1GTINInLogisticUnit).TrimStart('0');
                }
                else
                {
                    // Without trimming, the 01 or 02 value is returned exactly as the base stores
                    // it, leading zeros included. Lookups against item codes must then use the
                    // same padded form.
                    if (HasValue(GS1GTIN))
                        return GetValue(GS1GTIN);
                    else if (HasValue(GS1GTINInLogisticUnit))
                        return GetValue(GS1GTINInLogisticUnit);
                }
                //CommonPartNumberWhenScanItem
                if (_CheckPartNumberWhenScanItem == true && HasValue(GS1PartNumber))
                {
                    // Reached only when none of 91, 01 and 02 has a value. With the setting off, a
                    // 241 value is ignored.
                    return GetValue(GS1PartNumber);
                }

               
                // An empty string signals that no item code was found. Unlike GetCustomer or
                // GetBinOrWhsCode, this getter never falls back to RawData.
                return "";
            }
        }

        /// <summary>
        /// Picks the quantity by priority: key 95, then 37, then 31, else 0. Each source has its
        /// own format. Key 95 goes through the seven-character decimal rule, 37 must be a plain
        /// integer, and 31 carries its decimal count in its second character.
        /// </summary>
        public override double GetQuantity()
        {
            if (HasValue(GS1CTQuantity))
            {
                // Delegates to the overload with SupportedApplicationIdentifier.Quantity. That
                // overload reads its value through GetValue(ai), not by the key string checked on
                // the line above.
                return GetQuantity(SupportedApplicationIdentifier.Quantity);
            }
            else if (HasValue(GS1NumberOfUnitInLogisticUnit))
            {
                // The stored text is handed to Int32.TryParse, which returns a whole count; no
                // decimal handling applies to key 37.
                string val = GetValue(GS1NumberOfUnitInLogisticUnit);;
                int result = 0;
                // TryParse leaves result at 0 when the text is not a plain integer or exceeds the
                // Int32 range. So "12" returns 12, but "1.5" or an overflowing count returns 0
                // instead of throwing.
                Int32.TryParse(val, out result);
                return result;
            }
            else if (HasValue(GS1TradeUnit))
            {
                // Stays 0 only if neither branch assigns it; both branches below always overwrite
                // it with the parsed value.
                double result = 0;
                string val = GetValue(GS1TradeUnit);
                // Index 1 is read as the decimal count, so the value needs at least two characters
                // or the indexer throws. For example, "03001500" gives '3'. A non-digit gives -1,
                // which sends control to the else branch.
                int v = (int)char.GetNumericValue(val[1]);
                if (v > 0)
                {
                    // Drops the two leading characters, leaving "001500" in the example.
                    val = val.Substring(2);
                    // Inserts the point v places from the right: index 6 - 3 = 3 gives "001.500",
                    // parsed as 1.5. A v larger than the remaining length makes Insert throw
                    // ArgumentOutOfRangeException. This method has no catch, so the exception
                    // reaches the caller.
                    val = val.Insert(val.Length - v, ".");
                    result = WebAPI.Model.NumberParser.ParseToDouble(val);
                }
                else
                {
                    // With v of 0, or -1 for a non-digit, the text after index 1 is taken as a
                    // whole number. For example, "00001500" becomes "001500", parsed as 1500.
                    result = WebAPI.Model.NumberParser.ParseToDouble(val.Substring(2));
                }
                return result;
            }
            // With no quantity key present the result is 0, the same as a key 37 value that fails
            // to parse.
            return 0;

        }

        /// <summary>
        /// Storage-unit identifier: key 93 first, then the SSCC under key 00, else an empty string.
        /// An internal SU value wins over an SSCC in the same scan, which is the difference from
        /// GetSUSSCC.
        /// </summary>
        public override string GetSUIdentifier()
        {
            if (HasValue(GS1CTSU))
            {
                return GetValue(GS1CTSU);
            }
            else if (HasValue(GS1SSCC))
                return GetValue(GS1SSCC);
            // Empty when neither key 93 nor key 00 has a value. There is no RawData fallback here.
            return "";
        }

        /// <summary>
        /// Reads key 00 alone and ignores 93. Callers use it when they need the SSCC itself even
        /// though a key 93 value may be present.
        /// </summary>
        public override string GetSUSSCC()
        {
            if (HasValue(GS1SSCC))
                return GetValue(GS1SSCC);
            return "";
        }

        /// <summary>
        /// Returns the batch, optionally joined with the expiry value. The join needs three things:
        /// the setting on, a key 10 value and a value for
        /// SupportedApplicationIdentifier.ExpiryDate. If any is missing, the plain batch or an
        /// empty string is returned.
        /// </summary>
        public override string GetBatch()
        {
            // If the setting is on but no expiry value exists, this condition fails and the else
            // branch still returns the batch alone, so the setting never hides a batch.
            if (_CommonGS1DecoderConnectBatchNumberAndExpireDate == true && HasValue(GS1BatchNo) && HasValue(SupportedApplicationIdentifier.ExpiryDate))
            {
                var batch = GetValue(GS1BatchNo);
                // The expiry is read through the supported-identifier mapping rather than the
                // GS1ExpiryDate constant, and it is appended as stored text without reformatting.
                var date = GetValue(SupportedApplicationIdentifier.ExpiryDate);
                // Plain string concatenation. For example, batch "L123" and separator "/" give
                // "L123/" followed by the expiry text; an empty separator joins the two directly.
                return batch + _CommonGS1DecoderConnectBatchNumberAndExpireDateSeparator + date;
            }
            else
            {
                // Covers both the setting-off case and the setting-on case without an expiry
                // value.
                if (HasValue(GS1BatchNo))
                    return GetValue(GS1BatchNo);
            }

            // No key 10 value gives an empty string, even when an expiry value exists.
            return "";
        }

        /// <summary>
        /// Serial from key 21, else an empty string. No trimming or fallback is applied.
        /// </summary>
        public override string GetSerial()
        {
            if (HasValue(GS1SerialNo))
                return GetValue(GS1SerialNo);
            return "";
        }

        /// <summary>
        /// Customer from key 94. Without it, the text of RawData is returned, so callers receive
        /// the whole scan rather than an empty string when no 94 value exists.
        /// </summary>
        public override string GetCustomer()
        {
            if (HasValue(GS1CTBpCode))
                return GetValue(GS1CTBpCode);
            return RawData.ToString();
        }

        /// <summary>
        /// Document number from key 253 with leading '0' characters removed. For example, "0004711"
        /// becomes "4711", and "000" becomes an empty string. Without a 253 value, the RawData text
        /// is returned.
        /// </summary>
        public override string GetDocNumber()
        {
            if (HasValue(GS1DocNo))
                return GetValue(GS1DocNo).TrimStart('0');
            return RawData.ToString();
        }

        /// <summary>
        /// Revision from key 98, else an empty string.
        /// </summary>
        public override string GetRevision()
        {
            if (HasValue(GS1CTRevision))
                return GetValue(GS1CTRevision);
            return "";
        }

        /// <summary>
        /// Bin or warehouse code from key 92, else the RawData text. This is the same fallback used
        /// by GetCustomer and GetDocNumber, whereas the other getters return an empty string.
        /// </summary>
        public override string GetBinOrWhsCode()
        {
            if (HasValue(GS1CTBinOrWhs))
                return GetValue(GS1CTBinOrWhs);
            return RawData.ToString();
        }

        /// <summary>
        /// Filter text from key 99, else an empty string.
        /// </summary>
        public override string GetFilterText()
        {
            if (HasValue(GS1CTFilterText))
                return GetValue(GS1CTFilterText);
            return "";
        }
    }
}
