/*
 * Converts a quality control test pool document between its API object and the plugin's model
 * class, in both directions. ToModel reads every field off the API object into a new model.
 * Update, FillNew and FillNewExtended go the other way, writing model fields onto an API object
 * the caller supplies. Each writer skips model fields that are null, so a null means "leave as is"
 * rather than "clear". FillNewExtended also writes the document's header fields through the string
 * indexer. Every direction ends by calling the base class's UDF helper, after the named fields are
 * copied.
 */
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.QualityControlTestPool;
using CylaLia.ProcessForce.API.Documents.QualityControl.QualityControlTestPool;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.QualityControlTestPool
{
    /// <summary>
    /// The first type argument is the plugin model and the second is the API document interface.
    /// The inherited helpers UDFsToModel and UDFsToUdo come from the base class and are called by
    /// each method here. Two enum families are in play: the aliased Enums and the imported
    /// YesNoType and QCTestOrigin come from the plugin models, while the fully qualified global::
    /// names come from the API's Enumerators namespace.
    /// </summary>
    public class QualityControlTestPoolSerializer : ProcessForceUdoBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.QualityControlTestPool.QualityControlTestPool, CylaLia.ProcessForce.API.Documents.QualityControl.QualityControlTestPool.IQualityControlTestPool>
    {

        /// <summary>
        /// Builds a fresh model on each call and copies every field without checking it first. The
        /// nullable casts only wrap the API value, so the model's nullable fields always end up
        /// holding a value here. To learn whether a field was really set, a caller has to look at
        /// the API object, not at nulls in the result.
        /// </summary>
        public override Models.Models.QualityControlTestPool.QualityControlTestPool ToModel(IQualityControlTestPool udo)
        {
            var model = new Models.Models.QualityControlTestPool.QualityControlTestPool();

            // Unlike the writers below, this side includes the header fields DocEntry, DocNum,
            // Period, Instance, Object, LogInst, UserSign and Status. Update and FillNew never
            // copy those fields back.
            model.U_TestProtocolNo = udo.U_TestProtocolNo;
            model.DocEntry = udo.DocEntry;
            model.DocNum = udo.DocNum;
            model.Period = udo.Period;
            model.Instance = udo.Instance;
            // Widens to int? so the model can use null for "not supplied" on the way back. In
            // Update, a Series of null is skipped instead of being cast.
            model.Series = (System.Int32?)udo.Series;
            model.Object = udo.Object;
            model.LogInst = udo.LogInst;
            model.UserSign = udo.UserSign;
            model.Status = udo.Status;
            model.U_PFVersion = udo.U_PFVersion;
            model.U_PFDBVersion = udo.U_PFDBVersion;
            model.U_RevCode = udo.U_RevCode;
            model.U_WhsCode = udo.U_WhsCode;
            model.U_BinCode = udo.U_BinCode;
            model.U_ComplaintNo = (System.Int32?)udo.U_ComplaintNo;
            model.U_PrjCode = udo.U_PrjCode;
            model.U_InsCode = udo.U_InsCode;
            model.U_ElectronicSign = udo.U_ElectronicSign;
            model.U_Status = udo.U_Status;
            // The three status timestamps and U_PassFailDate become DateTime? in the same way.
            // Because ToModel assigns them unconditionally, a default DateTime on the API object
            // arrives as a non-null value.
            model.U_OnHold = (System.DateTime?)udo.U_OnHold;
            model.U_WaitingNcmr = (System.DateTime?)udo.U_WaitingNcmr;
            model.U_Closed = (System.DateTime?)udo.U_Closed;
            model.U_TestStatus = udo.U_TestStatus;
            model.U_PassFailDate = (System.DateTime?)udo.U_PassFailDate;
            model.U_TransType = udo.U_TransType;
            model.U_SampleSize = (System.Double?)udo.U_SampleSize;
            // An explicit conversion from one enum type to another keeps the underlying integer,
            // not the member name. An API value with underlying value 2 becomes whichever plugin
            // member has 2, or an unnamed value 2 if none does. The two enum definitions therefore
            // have to stay numerically aligned, and the same applies to U_AcReObligatory and
            // U_Origin.
            model.U_ParamsFromQPlan = (System.Nullable<Enums.YesNoType>)udo.U_ParamsFromQPlan;
            model.U_QualityPlanCode = udo.U_QualityPlanCode;
            model.U_LetterCode = udo.U_LetterCode;
            model.U_NumberOfSamples = (System.Int32?)udo.U_NumberOfSamples;
            model.U_RefersTo = udo.U_RefersTo;
            model.U_AcReObligatory = (System.Nullable<Enums.YesNoType>)udo.U_AcReObligatory;
            model.U_BpCode = udo.U_BpCode;
            model.U_MnfOrder = (System.Int32?)udo.U_MnfOrder;
            model.U_MnfOprCode = udo.U_MnfOprCode;
            model.U_BatchNumber = udo.U_BatchNumber;
            model.U_LotNumber = udo.U_LotNumber;
            model.U_Footer = udo.U_Footer;
            model.U_Header = udo.U_Header;
            model.U_Origin = (System.Nullable<Enums.QCTestOrigin>)udo.U_Origin;

            // Runs after all named fields are set, on the same model instance that is then
            // returned.
            UDFsToModel(udo, model);

            return model;
        }

        /// <summary>
        /// Changes the given udo in place and returns that same reference. Only non-null model
        /// fields overwrite what the object already holds. For example, a model with only U_Status
        /// = "X" set changes U_Status and leaves every other named field as it was. Because of
        /// this, a model field can't be used to clear an API field back to empty. The header fields
        /// read by ToModel are not written here.
        /// </summary>
        public override IQualityControlTestPool Update(IQualityControlTestPool udo, Models.Models.QualityControlTestPool.QualityControlTestPool model)
        {
            // A null string is skipped, but an empty string is not null and is copied, replacing
            // the existing value.
            if (model.U_TestProtocolNo != null)
            {
                udo.U_TestProtocolNo = model.U_TestProtocolNo;
            }
            if (model.Series != null)
            {
                // The cast unwraps the int? and cannot throw, because the null check above
                // guarantees a value. Removing the check would make the cast throw
                // InvalidOperationException for a model without a Series.
                udo.Series = (int)model.Series;
            }
            if (model.U_PFVersion != null)
            {
                udo.U_PFVersion = model.U_PFVersion;
            }
            if (model.U_PFDBVersion != null)
            {
                udo.U_PFDBVersion = model.U_PFDBVersion;
            }
            if (model.U_RevCode != null)
            {
                udo.U_RevCode = model.U_RevCode;
            }
            if (model.U_WhsCode != null)
            {
                udo.U_WhsCode = model.U_WhsCode;
            }
            if (model.U_BinCode != null)
            {
                udo.U_BinCode = model.U_BinCode;
            }
            if (model.U_ComplaintNo != null)
            {
                // Same unwrap pattern as Series. U_NumberOfSamples and U_MnfOrder use it too,
                // while U_SampleSize unwraps to double.
                udo.U_ComplaintNo = (int)model.U_ComplaintNo;
            }
            if (model.U_PrjCode != null)
            {
                udo.U_PrjCode = model.U_PrjCode;
            }
            if (model.U_InsCode != null)
            {
                udo.U_InsCode = model.U_InsCode;
            }
            if (model.U_ElectronicSign != null)
            {
                udo.U_ElectronicSign = model.U_ElectronicSign;
            }
            if (model.U_Status != null)
            {
                udo.U_Status = model.U_Status;
            }
            if (model.U_OnHold != null)
            {
                // The DateTime cast unwraps the nullable timestamp. A value of default(DateTime)
                // is not null, so it is written like any other date.
                udo.U_OnHold = (DateTime)model.U_OnHold;
            }
            if (model.U_WaitingNcmr != null)
            {
                udo.U_WaitingNcmr = (DateTime)model.U_WaitingNcmr;
            }
            if (model.U_Closed != null)
            {
                udo.U_Closed = (DateTime)model.U_Closed;
            }
            if (model.U_TestStatus != null)
            {
                udo.U_TestStatus = model.U_TestStatus;
            }
            if (model.U_PassFailDate != null)
            {
                udo.U_PassFailDate = (DateTime)model.U_PassFailDate;
            }
            if (model.U_TransType != null)
            {
                udo.U_TransType = model.U_TransType;
            }
            if (model.U_SampleSize != null)
            {
                udo.U_SampleSize = (double)model.U_SampleSize;
            }
            if (model.U_ParamsFromQPlan != null)
            {
                // Two steps. The first unwraps the nullable model value to the plugin YesNoType.
                // The second converts it by underlying integer to the API YesNoType. Mapping by
                // name would need a switch. This cast only holds while both enums give equal
                // numbers to matching members.
                udo.U_ParamsFromQPlan = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_ParamsFromQPlan);
            }
            if (model.U_QualityPlanCode != null)
            {
                udo.U_QualityPlanCode = model.U_QualityPlanCode;
            }
            if (model.U_LetterCode != null)
            {
                udo.U_LetterCode = model.U_LetterCode;
            }
            if (model.U_NumberOfSamples != null)
            {
                udo.U_NumberOfSamples = (int)model.U_NumberOfSamples;
            }
            if (model.U_RefersTo != null)
            {
                udo.U_RefersTo = model.U_RefersTo;
            }
            if (model.U_AcReObligatory != null)
            {
                udo.U_AcReObligatory = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_AcReObligatory);
            }
            if (model.U_BpCode != null)
            {
                udo.U_BpCode = model.U_BpCode;
            }
            if (model.U_MnfOrder != null)
            {
                udo.U_MnfOrder = (int)model.U_MnfOrder;
            }
            if (model.U_MnfOprCode != null)
            {
                udo.U_MnfOprCode = model.U_MnfOprCode;
            }
            if (model.U_BatchNumber != null)
            {
                udo.U_BatchNumber = model.U_BatchNumber;
            }
            if (model.U_LotNumber != null)
            {
                udo.U_LotNumber = model.U_LotNumber;
            }
            if (model.U_Footer != null)
            {
                udo.U_Footer = model.U_Footer;
            }
            if (model.U_Header != null)
            {
                udo.U_Header = model.U_Header;
            }
            if (model.U_Origin != null)
            {
                // The same two-step cast as the YesNoType fields, going from the plugin
                // QCTestOrigin to the API QCTestOrigin by underlying value.
                udo.U_Origin = (global::CylaLia.ProcessForce.API.Enumerators.QCTestOrigin)((QCTestOrigin)model.U_Origin);
            }

            // The UDFs are handled after the named fields, with true passed as the third argument.
            // FillNew and FillNewExtended pass the same value.
            UDFsToUdo(udo, model, true);

            // The return value is the caller's own object, not a copy, so the caller sees the
            // changes through the argument as well.
            return udo;
        }

        /// <summary>
        /// The body copies the same fields, with the same null checks and casts, as Update. Header
        /// fields such as DocEntry are left alone here as well. A field added to or removed from
        /// one of these methods has to be changed in the other, and in FillNewExtended, for the
        /// directions to stay the same.
        /// </summary>
        public override IQualityControlTestPool FillNew(IQualityControlTestPool udo, Models.Models.QualityControlTestPool.QualityControlTestPool model)
        {

            // Null-skipping applies here too, so fields missing from the model keep whatever the
            // udo already had when it was passed in.
            if (model.U_TestProtocolNo != null)
            {
                udo.U_TestProtocolNo = model.U_TestProtocolNo;
            }
            if (model.Series != null)
            {
                udo.Series = (int)model.Series;
            }
            if (model.U_PFVersion != null)
            {
                udo.U_PFVersion = model.U_PFVersion;
            }
            if (model.U_PFDBVersion != null)
            {
                udo.U_PFDBVersion = model.U_PFDBVersion;
            }
            if (model.U_RevCode != null)
            {
                udo.U_RevCode = model.U_RevCode;
            }
            if (model.U_WhsCode != null)
            {
                udo.U_WhsCode = model.U_WhsCode;
            }
            if (model.U_BinCode != null)
            {
                udo.U_BinCode = model.U_BinCode;
            }
            if (model.U_ComplaintNo != null)
            {
                udo.U_ComplaintNo = (int)model.U_ComplaintNo;
            }
            if (model.U_PrjCode != null)
            {
                udo.U_PrjCode = model.U_PrjCode;
            }
            if (model.U_InsCode != null)
            {
                udo.U_InsCode = model.U_InsCode;
            }
            if (model.U_ElectronicSign != null)
            {
                udo.U_ElectronicSign = model.U_ElectronicSign;
            }
            if (model.U_Status != null)
            {
                udo.U_Status = model.U_Status;
            }
            if (model.U_OnHold != null)
            {
                // The nullable date is unwrapped only after the null check, exactly as in Update.
                udo.U_OnHold = (DateTime)model.U_OnHold;
            }
            if (model.U_WaitingNcmr != null)
            {
                udo.U_WaitingNcmr = (DateTime)model.U_WaitingNcmr;
            }
            if (model.U_Closed != null)
            {
                udo.U_Closed = (DateTime)model.U_Closed;
            }
            if (model.U_TestStatus != null)
            {
                udo.U_TestStatus = model.U_TestStatus;
            }
            if (model.U_PassFailDate != null)
            {
                udo.U_PassFailDate = (DateTime)model.U_PassFailDate;
            }
            if (model.U_TransType != null)
            {
                udo.U_TransType = model.U_TransType;
            }
            if (model.U_SampleSize != null)
            {
                udo.U_SampleSize = (double)model.U_SampleSize;
            }
            if (model.U_ParamsFromQPlan != null)
            {
                // Converts by underlying integer through the plugin enum, as in Update.
                udo.U_ParamsFromQPlan = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_ParamsFromQPlan);
            }
            if (model.U_QualityPlanCode != null)
            {
                udo.U_QualityPlanCode = model.U_QualityPlanCode;
            }
            if (model.U_LetterCode != null)
            {
                udo.U_LetterCode = model.U_LetterCode;
            }
            if (model.U_NumberOfSamples != null)
            {
                udo.U_NumberOfSamples = (int)model.U_NumberOfSamples;
            }
            if (model.U_RefersTo != null)
            {
                udo.U_RefersTo = model.U_RefersTo;
            }
            if (model.U_AcReObligatory != null)
            {
                udo.U_AcReObligatory = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_AcReObligatory);
            }
            if (model.U_BpCode != null)
            {
                udo.U_BpCode = model.U_BpCode;
            }
            if (model.U_MnfOrder != null)
            {
                udo.U_MnfOrder = (int)model.U_MnfOrder;
            }
            if (model.U_MnfOprCode != null)
            {
                udo.U_MnfOprCode = model.U_MnfOprCode;
            }
            if (model.U_BatchNumber != null)
            {
                udo.U_BatchNumber = model.U_BatchNumber;
            }
            if (model.U_LotNumber != null)
            {
                udo.U_LotNumber = model.U_LotNumber;
            }
            if (model.U_Footer != null)
            {
                udo.U_Footer = model.U_Footer;
            }
            if (model.U_Header != null)
            {
                udo.U_Header = model.U_Header;
            }
            if (model.U_Origin != null)
            {
                udo.U_Origin = (global::CylaLia.ProcessForce.API.Enumerators.QCTestOrigin)((QCTestOrigin)model.U_Origin);
            }

            // Same UDF step and flag as Update, done after the named fields are set.
            UDFsToUdo(udo, model, true);

            return udo;
        }

        /// <summary>
        /// Unlike Update and FillNew, this method also writes the header fields that ToModel reads.
        /// It then applies the same null-skipping copy of the U_ and Series fields. Only this
        /// variant carries DocEntry, DocNum and the other header values from a model onto the API
        /// object.
        /// </summary>
        protected override IQualityControlTestPool FillNewExtended(IQualityControlTestPool udo, Models.Models.QualityControlTestPool.QualityControlTestPool model)
        {
            // These eight assignments use the string-keyed indexer, so a misspelled key is not
            // caught by the compiler. None of them is guarded by a null check. Whatever the model
            // holds, null included, goes to the indexer as it is, unlike every property write
            // below.
            udo["DocEntry"] = model.DocEntry;
            udo["DocNum"] = model.DocNum;
            udo["Period"] = model.Period;
            udo["Instance"] = model.Instance;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            udo["Status"] = model.Status;
            // From here to the UDF call, the body matches FillNew field for field.
            if (model.U_TestProtocolNo != null)
            {
                udo.U_TestProtocolNo = model.U_TestProtocolNo;
            }
            if (model.Series != null)
            {
                // Series goes through the typed property and is skipped when null, while the
                // header fields above are always written.
                udo.Series = (int)model.Series;
            }
            if (model.U_PFVersion != null)
            {
                udo.U_PFVersion = model.U_PFVersion;
            }
            if (model.U_PFDBVersion != null)
            {
                udo.U_PFDBVersion = model.U_PFDBVersion;
            }
            if (model.U_RevCode != null)
            {
                udo.U_RevCode = model.U_RevCode;
            }
            if (model.U_WhsCode != null)
            {
                udo.U_WhsCode = model.U_WhsCode;
            }
            if (model.U_BinCode != null)
            {
                udo.U_BinCode = model.U_BinCode;
            }
            if (model.U_ComplaintNo != null)
            {
                udo.U_ComplaintNo = (int)model.U_ComplaintNo;
            }
            if (model.U_PrjCode != null)
            {
                udo.U_PrjCode = model.U_PrjCode;
            }
            if (model.U_InsCode != null)
            {
                udo.U_InsCode = model.U_InsCode;
            }
            if (model.U_ElectronicSign != null)
            {
                udo.U_ElectronicSign = model.U_ElectronicSign;
            }
            if (model.U_Status != null)
            {
                udo.U_Status = model.U_Status;
            }
            if (model.U_OnHold != null)
            {
                udo.U_OnHold = (DateTime)model.U_OnHold;
            }
            if (model.U_WaitingNcmr != null)
            {
                udo.U_WaitingNcmr = (DateTime)model.U_WaitingNcmr;
            }
            if (model.U_Closed != null)
            {
                udo.U_Closed = (DateTime)model.U_Closed;
            }
            if (model.U_TestStatus != null)
            {
                udo.U_TestStatus = model.U_TestStatus;
            }
            if (model.U_PassFailDate != null)
            {
                udo.U_PassFailDate = (DateTime)model.U_PassFailDate;
            }
            if (model.U_TransType != null)
            {
                udo.U_TransType = model.U_TransType;
            }
            if (model.U_SampleSize != null)
            {
                udo.U_SampleSize = (double)model.U_SampleSize;
            }
            if (model.U_ParamsFromQPlan != null)
            {
                // Unwraps to the plugin enum, then converts by underlying value to the API enum.
                udo.U_ParamsFromQPlan = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_ParamsFromQPlan);
            }
            if (model.U_QualityPlanCode != null)
            {
                udo.U_QualityPlanCode = model.U_QualityPlanCode;
            }
            if (model.U_LetterCode != null)
            {
                udo.U_LetterCode = model.U_LetterCode;
            }
            if (model.U_NumberOfSamples != null)
            {
                udo.U_NumberOfSamples = (int)model.U_NumberOfSamples;
            }
            if (model.U_RefersTo != null)
            {
                udo.U_RefersTo = model.U_RefersTo;
            }
            if (model.U_AcReObligatory != null)
            {
                udo.U_AcReObligatory = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)((YesNoType)model.U_AcReObligatory);
            }
            if (model.U_BpCode != null)
            {
                udo.U_BpCode = model.U_BpCode;
            }
            if (model.U_MnfOrder != null)
            {
                udo.U_MnfOrder = (int)model.U_MnfOrder;
            }
            if (model.U_MnfOprCode != null)
            {
                udo.U_MnfOprCode = model.U_MnfOprCode;
            }
            if (model.U_BatchNumber != null)
            {
                udo.U_BatchNumber = model.U_BatchNumber;
            }
            if (model.U_LotNumber != null)
            {
                udo.U_LotNumber = model.U_LotNumber;
            }
            if (model.U_Footer != null)
            {
                udo.U_Footer = model.U_Footer;
            }
            if (model.U_Header != null)
            {
                udo.U_Header = model.U_Header;
            }
            if (model.U_Origin != null)
            {
                // Same enum-by-value conversion for the origin as in the other two writers.
                udo.U_Origin = (global::CylaLia.ProcessForce.API.Enumerators.QCTestOrigin)((QCTestOrigin)model.U_Origin);
            }

            // UDFs are applied last, after both the indexer writes and the typed property writes.
            UDFsToUdo(udo, model, true);

            // Returns the same instance that was passed in, now holding the header fields, the
            // non-null named fields and the UDFs.
            return udo;
        }
    }
}
