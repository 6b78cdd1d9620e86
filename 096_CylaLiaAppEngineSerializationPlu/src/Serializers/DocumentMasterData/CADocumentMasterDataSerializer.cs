/*
 * Maps a CA document master data record between its UDO interface and the plugin's model type, in
 * both directions. ToModel builds a new model from the UDO, Update overwrites an existing UDO from
 * the model, and FillNew fills a UDO being created. Each method ends by passing the pair to the
 * base class's UDFsToModel or UDFsToUdo. DocEntry only goes from UDO to model; Code goes both
 * ways.
 */
namespace CylaLia.AppEngine.SerializationPlugin.Models.Serializers.DocumentMasterData
{
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
    using CylaLia.AppEngine.SerializationPlugin.Models.Models.DocumentMasterData;
    using CylaLia.Serialization.Objects.SerializationDocument.DocumentMasterData;

    public class CADocumentMasterDataSerializer : UdoBeanSerializer<Models.DocumentMasterData.CADocumentMasterData, ICADocumentMasterData>
    {
        /// <summary>
        /// Copies the fixed fields into a new model first and calls UDFsToModel last.
        /// </summary>
        public override Models.DocumentMasterData.CADocumentMasterData ToModel(ICADocumentMasterData udo)
        {
            Models.DocumentMasterData.CADocumentMasterData model = new Models.DocumentMasterData.CADocumentMasterData();
            model.Code = udo.Code;
            model.DocEntry = udo.DocEntry;
            model.U_Status = udo.U_Status;
            model.U_TransType = udo.U_TransType;
            model.U_TransEntry = udo.U_TransEntry;
            model.U_CABaseDocEntry = udo.U_CABaseDocEntry;
            model.U_CABaseCode = udo.U_CABaseCode;
            UDFsToModel(udo, model);

            return model;
        }

        public override ICADocumentMasterData Update(ICADocumentMasterData udo, Models.DocumentMasterData.CADocumentMasterData model)
        {
            udo.Code = model.Code;
            udo.U_Status = model.U_Status;
            udo.U_TransType = model.U_TransType;
            // Update treats a null nullable field as zero. If U_TransEntry is null on the model,
            // the UDO ends up holding 0, not its previous value. U_CABaseDocEntry on the next line
            // follows the same rule.
            if (model.U_TransEntry != null) { udo.U_TransEntry = model.U_TransEntry.Value; } else { udo.U_TransEntry = 0; }
            if (model.U_CABaseDocEntry != null) { udo.U_CABaseDocEntry = model.U_CABaseDocEntry.Value; } else { udo.U_CABaseDocEntry = 0; }
            udo.U_CABaseCode = model.U_CABaseCode;
            UDFsToUdo(udo, model);

            return udo;
        }

        public override ICADocumentMasterData FillNew(ICADocumentMasterData udo, Models.DocumentMasterData.CADocumentMasterData model)
        {
            udo.Code = model.Code;
            udo.U_Status = model.U_Status;
            udo.U_TransType = model.U_TransType;
            // Unlike Update, FillNew skips the assignment when the value is null, so the new UDO
            // keeps its initial value for U_TransEntry and U_CABaseDocEntry.
            if (model.U_TransEntry != null) udo.U_TransEntry = model.U_TransEntry.Value;
            if (model.U_CABaseDocEntry != null) udo.U_CABaseDocEntry = model.U_CABaseDocEntry.Value;
            udo.U_CABaseCode = model.U_CABaseCode;
            UDFsToUdo(udo, model);

            return udo;
        }
    }
}
