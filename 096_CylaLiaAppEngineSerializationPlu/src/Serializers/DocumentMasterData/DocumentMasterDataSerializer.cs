/*
 * Converts a document master data record between its UDO interface and the plugin's model type.
 * ToModel reads every mapped field, including Code, DocEntry and DS_IsCADocumentCreated. Update
 * and FillNew write back only U_Status, U_TransType, U_TransEntry and the user-defined fields, so
 * those other three fields only go from UDO to model.
 */
namespace CylaLia.AppEngine.SerializationPlugin.Models.Serializers.DocumentMasterData
{
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
    using CylaLia.AppEngine.SerializationPlugin.Models.Models.DocumentMasterData;
    using CylaLia.Serialization.Objects.SerializationDocument.DocumentMasterData;

    public class DocumentMasterDataSerializer : UdoBeanSerializer<Models.DocumentMasterData.DocumentMasterData, IDocumentMasterData>
    {
        public override Models.DocumentMasterData.DocumentMasterData ToModel(IDocumentMasterData udo)
        {
            Models.DocumentMasterData.DocumentMasterData model = new Models.DocumentMasterData.DocumentMasterData();
            model.Code = udo.Code;
            model.DocEntry = udo.DocEntry;
            model.U_Status = udo.U_Status;
            model.U_TransType = udo.U_TransType;
            model.U_TransEntry = udo.U_TransEntry;
            model.DS_IsCADocumentCreated = udo.DS_IsCADocumentCreated;
            UDFsToModel(udo, model);

            return model;
        }

        public override IDocumentMasterData Update(IDocumentMasterData udo, Models.DocumentMasterData.DocumentMasterData model)
        {
            udo.U_Status = model.U_Status;
            udo.U_TransType = model.U_TransType;
            // On update, a null U_TransEntry becomes 0, which clears any value the UDO held.
            if (model.U_TransEntry != null) { udo.U_TransEntry = model.U_TransEntry.Value; } else { udo.U_TransEntry = 0; }
            UDFsToUdo(udo, model);

            return udo;
        }

        public override IDocumentMasterData FillNew(IDocumentMasterData udo, Models.DocumentMasterData.DocumentMasterData model)
        {
            udo.U_Status = model.U_Status;
            udo.U_TransType = model.U_TransType;
            // When creating, a null U_TransEntry is skipped rather than set to 0, so the UDO keeps
            // its initial value.
            if (model.U_TransEntry != null) udo.U_TransEntry = model.U_TransEntry.Value;
            UDFsToUdo(udo, model);

            return udo;
        }
    }
}
