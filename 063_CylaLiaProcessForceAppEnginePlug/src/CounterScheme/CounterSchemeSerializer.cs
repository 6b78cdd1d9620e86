/*
 * Maps a counter-scheme record in both directions between the API object ICounterScheme and the
 * plugin's CounterScheme model. ToModel reads each listed field from the udo into a new model. It
 * converts every enum by its numeric value from the API enum types into the plugin's nullable
 * ones, then passes both objects to UDFsToModel. Update, FillNew and FillNewExtended run the other
 * way with the same body. Each writes a field to the udo only when the model value is non-null,
 * calls UDFsToUdo with true, and returns the udo instance it was given. A null in the model
 * therefore leaves the udo's current value in place rather than clearing it.
 */
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CounterScheme;
using CylaLia.ProcessForce.API.Documents.QualityControl.CounterScheme;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.CounterScheme
{
    /// <summary>
    /// Declares no fields of its own, so every call works only on the udo and model passed to it.
    /// </summary>
    public class CounterSchemeSerializer : ProcessForceUdoBeanSerializer<Models.Models.CounterScheme.CounterScheme, ICounterScheme>
    {
        /// <summary>
        /// Builds a new model on every call and checks no field for null, so any null string on the
        /// udo also arrives as null on the model.
        /// </summary>
        public override Models.Models.CounterScheme.CounterScheme ToModel(ICounterScheme udo)
        {
            var counterScheme = new Models.Models.CounterScheme.CounterScheme();

            counterScheme.Code = udo.Code;
            counterScheme.Name = udo.Name;

            // A cast from one enum type to another converts by underlying integer, not by member
            // name. An API value numbered 2 becomes the plugin member numbered 2, or an unnamed
            // value if the plugin enum has no member 2. Every enum cast in this file follows the
            // same rule in both directions.
            counterScheme.U_Type = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.CounterSchemeType?)(udo.U_Type);
            // The numeric value is assigned directly into the model's numeric property.
            // U_PenaltyCounterVal below is handled the same way.
            counterScheme.U_Value = udo.U_Value;
            counterScheme.U_UoMType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.CounterSchemeUoMType?)(udo.U_UoMType);
            // The API YesNoType comes from a different namespace than the plugin's YesNoType, so
            // it too is matched by number rather than by name.
            counterScheme.U_GoodsReceiptPo = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_GoodsReceiptPo);
            counterScheme.U_PenaltyQcTest = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_PenaltyQcTest);
            counterScheme.U_PenaltyCounterVal = udo.U_PenaltyCounterVal;
            counterScheme.U_QcDocument = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.CounterSchemeQcDocument?)(udo.U_QcDocument);
            counterScheme.U_BusinessPartner = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_BusinessPartner);
            counterScheme.U_TransactionType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_TransactionType);
            counterScheme.U_Item = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_Item);
            counterScheme.U_Revision = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_Revision);
            counterScheme.U_TestProtocol = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_TestProtocol);
            counterScheme.U_Batch = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_Batch);
            counterScheme.U_Serial = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_Serial);
            counterScheme.U_Remarks = udo.U_Remarks;
            // Called only after all fixed fields are set, so the model passed to UDFsToModel
            // already holds them.
            UDFsToModel(udo, counterScheme);
            return counterScheme;
        }

        /// <summary>
        /// Writes model values onto an existing udo. Every property has a null guard, so a partial
        /// model changes only the fields it actually sets. The method returns the same udo object
        /// it received, not a copy.
        /// </summary>
        public override ICounterScheme Update(ICounterScheme udo, Models.Models.CounterScheme.CounterScheme model)
        {
            if (model.Code != null)
                udo.Code = model.Code;
            if (model.Name != null)
                udo.Name = model.Name;

            // The null check must come before the cast, because casting a null nullable enum to
            // the non-nullable API enum throws InvalidOperationException. For example, if U_Type
            // is null, this line is skipped and the udo keeps its current type.
            if (model.U_Type != null)
                udo.U_Type = (global::CylaLia.ProcessForce.API.Documents.QualityControl.CounterScheme.CounterSchemeType)model.U_Type;
            // The same guard covers the nullable number. The (double) cast unwraps it, so a model
            // value of 5 is stored as 5.0.
            if (model.U_Value != null)
                udo.U_Value = (double)model.U_Value;
            if (model.U_UoMType != null)
                udo.U_UoMType = (global::CylaLia.ProcessForce.API.Documents.QualityControl.CounterScheme.CounterSchemeUoMType)model.U_UoMType;
            if (model.U_GoodsReceiptPo != null)
                udo.U_GoodsReceiptPo = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_GoodsReceiptPo;
            if (model.U_PenaltyQcTest != null)
                udo.U_PenaltyQcTest = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_PenaltyQcTest;
            if (model.U_PenaltyCounterVal != null)
                udo.U_PenaltyCounterVal = (double)model.U_PenaltyCounterVal;
            if (model.U_QcDocument != null)
                udo.U_QcDocument = (global::CylaLia.ProcessForce.API.Documents.QualityControl.CounterScheme.CounterSchemeQcDocument)model.U_QcDocument;
            if (model.U_BusinessPartner != null)
                udo.U_BusinessPartner = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_BusinessPartner;
            if (model.U_TransactionType != null)
                udo.U_TransactionType = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_TransactionType;
            if (model.U_Item != null)
                udo.U_Item = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Item;
            if (model.U_Revision != null)
                udo.U_Revision = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Revision;
            if (model.U_TestProtocol != null)
                udo.U_TestProtocol = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_TestProtocol;
            if (model.U_Batch != null)
                udo.U_Batch = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Batch;
            if (model.U_Serial != null)
                udo.U_Serial = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Serial;
            // Remarks are copied only when present, so an empty string replaces the stored text
            // but null does not.
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;

            // Runs after every fixed field is written, with true as its third argument. The udo is
            // returned once it completes.
            UDFsToUdo(udo, model, true);

            return udo;
        }

        /// <summary>
        /// Fills a udo with the same guarded copies as Update. A null model field leaves whatever
        /// value the udo already holds.
        /// </summary>
        public override ICounterScheme FillNew(ICounterScheme udo, Models.Models.CounterScheme.CounterScheme model)
        {
            if (model.Code != null)
                udo.Code = model.Code;
            if (model.Name != null)
                udo.Name = model.Name;

            if (model.U_Type != null)
                udo.U_Type = (global::CylaLia.ProcessForce.API.Documents.QualityControl.CounterScheme.CounterSchemeType)model.U_Type;
            if (model.U_Value != null)
                udo.U_Value = (double)model.U_Value;
            if (model.U_UoMType != null)
                udo.U_UoMType = (global::CylaLia.ProcessForce.API.Documents.QualityControl.CounterScheme.CounterSchemeUoMType)model.U_UoMType;
            if (model.U_GoodsReceiptPo != null)
                udo.U_GoodsReceiptPo = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_GoodsReceiptPo;
            if (model.U_PenaltyQcTest != null)
                udo.U_PenaltyQcTest = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_PenaltyQcTest;
            if (model.U_PenaltyCounterVal != null)
                udo.U_PenaltyCounterVal = (double)model.U_PenaltyCounterVal;
            if (model.U_QcDocument != null)
                udo.U_QcDocument = (global::CylaLia.ProcessForce.API.Documents.QualityControl.CounterScheme.CounterSchemeQcDocument)model.U_QcDocument;
            if (model.U_BusinessPartner != null)
                udo.U_BusinessPartner = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_BusinessPartner;
            if (model.U_TransactionType != null)
                udo.U_TransactionType = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_TransactionType;
            if (model.U_Item != null)
                udo.U_Item = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Item;
            if (model.U_Revision != null)
                udo.U_Revision = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Revision;
            if (model.U_TestProtocol != null)
                udo.U_TestProtocol = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_TestProtocol;
            if (model.U_Batch != null)
                udo.U_Batch = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Batch;
            if (model.U_Serial != null)
                udo.U_Serial = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Serial;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;

            UDFsToUdo(udo, model, true);

            return udo;
        }

        /// <summary>
        /// Uses the same field-by-field body as FillNew and Update. Code and Name are set through
        /// their properties, and only when they are non-null.
        /// </summary>
        protected override ICounterScheme FillNewExtended(ICounterScheme udo, Models.Models.CounterScheme.CounterScheme model)
        {
            if (model.Code != null)
                udo.Code = model.Code;
            if (model.Name != null)
                udo.Name = model.Name;

            if (model.U_Type != null)
                udo.U_Type = (global::CylaLia.ProcessForce.API.Documents.QualityControl.CounterScheme.CounterSchemeType)model.U_Type;
            if (model.U_Value != null)
                udo.U_Value = (double)model.U_Value;
            if (model.U_UoMType != null)
                udo.U_UoMType = (global::CylaLia.ProcessForce.API.Documents.QualityControl.CounterScheme.CounterSchemeUoMType)model.U_UoMType;
            if (model.U_GoodsReceiptPo != null)
                udo.U_GoodsReceiptPo = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_GoodsReceiptPo;
            if (model.U_PenaltyQcTest != null)
                udo.U_PenaltyQcTest = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_PenaltyQcTest;
            if (model.U_PenaltyCounterVal != null)
                udo.U_PenaltyCounterVal = (double)model.U_PenaltyCounterVal;
            if (model.U_QcDocument != null)
                udo.U_QcDocument = (global::CylaLia.ProcessForce.API.Documents.QualityControl.CounterScheme.CounterSchemeQcDocument)model.U_QcDocument;
            if (model.U_BusinessPartner != null)
                udo.U_BusinessPartner = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_BusinessPartner;
            if (model.U_TransactionType != null)
                udo.U_TransactionType = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_TransactionType;
            if (model.U_Item != null)
                udo.U_Item = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Item;
            if (model.U_Revision != null)
                udo.U_Revision = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Revision;
            if (model.U_TestProtocol != null)
                udo.U_TestProtocol = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_TestProtocol;
            if (model.U_Batch != null)
                udo.U_Batch = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Batch;
            if (model.U_Serial != null)
                udo.U_Serial = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Serial;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;

            // As in the other two write paths, UDFsToUdo is called last, so it sees the udo with
            // every fixed field already applied.
            UDFsToUdo(udo, model, true);

            return udo;
        }
    }
}
