/*
 * Converts printer master data between the ProcessForce API object IPrinterMasterData and the
 * plugin's PrinterMasterData model by overriding the four hooks of ProcessForceUdoBeanSerializer.
 * ToModel reads every listed field from the object. Update and FillNew copy back only the three
 * printer fields, and only when the model holds a non-null value, so a null means "leave as is".
 * FillNewExtended also writes the system fields by key. Each direction ends by passing the pair to
 * the inherited UDF helper.
 */
using CylaLia.ProcessForce.API.Documents.PrinterMasterData;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PrinterMasterData;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.PrinterMasterData
{
    public class PrinterMasterDataSerializer : ProcessForceUdoBeanSerializer<Models.Models.PrinterMasterData.PrinterMasterData, IPrinterMasterData>
    {
        /// <summary>
        /// Copies the system and printer fields into a new model, then passes that same instance to
        /// UDFsToModel before returning it.
        /// </summary>
        public override Models.Models.PrinterMasterData.PrinterMasterData ToModel(IPrinterMasterData udo)
        {
            var result = new Models.Models.PrinterMasterData.PrinterMasterData
            {
                Code = udo.Code,
                Name = udo.Name,
                DocEntry = udo.DocEntry,
                Object = udo.Object,
                LogInst = udo.LogInst,
                UserSign = udo.UserSign,
                U_PrinterName = udo.U_PrinterName,
                U_PrinterAddress = udo.U_PrinterAddress,
                U_PrinterCode = udo.U_PrinterCode
            };
            UDFsToModel(udo, result);
            return result;
        }

        /// <summary>
        /// Code, Name and the system fields are never written here. A model with only U_PrinterCode
        /// set changes just that one field on udo.
        /// </summary>
        public override IPrinterMasterData Update(IPrinterMasterData udo, Models.Models.PrinterMasterData.PrinterMasterData model)
        {
            if (model.U_PrinterName != null) udo.U_PrinterName = (string) model.U_PrinterName;
            if (model.U_PrinterAddress != null) udo.U_PrinterAddress = (string) model.U_PrinterAddress;
            if (model.U_PrinterCode != null) udo.U_PrinterCode = (string) model.U_PrinterCode;
            UDFsToUdo(udo, model, true);
            return udo;
        }

        /// <summary>
        /// Assigns exactly the same fields as Update, so a new object gets no Code or Name through
        /// this path.
        /// </summary>
        public override IPrinterMasterData FillNew(IPrinterMasterData udo, Models.Models.PrinterMasterData.PrinterMasterData model)
        {
            if (model.U_PrinterName != null) udo.U_PrinterName = (string) model.U_PrinterName;
            if (model.U_PrinterAddress != null) udo.U_PrinterAddress = (string) model.U_PrinterAddress;
            if (model.U_PrinterCode != null) udo.U_PrinterCode = (string) model.U_PrinterCode;
            UDFsToUdo(udo, model, true);
            return udo;
        }

        protected override IPrinterMasterData FillNewExtended(IPrinterMasterData udo, Models.Models.PrinterMasterData.PrinterMasterData model)
        {
            // These six keys are written without the null guard used for the printer fields below,
            // so a null model value is passed on as null.
            udo["Code"] = (object) model.Code;
            udo["Name"] = (object) model.Name;
            udo["DocEntry"] = (object) model.DocEntry;
            udo["Object"] = (object) model.Object;
            udo["LogInst"] = (object) model.LogInst;
            udo["UserSign"] = (object) model.UserSign;
            if (model.U_PrinterName != null) udo.U_PrinterName = (string) model.U_PrinterName;
            if (model.U_PrinterAddress != null) udo.U_PrinterAddress = (string) model.U_PrinterAddress;
            if (model.U_PrinterCode != null) udo.U_PrinterCode = (string) model.U_PrinterCode;
            UDFsToUdo(udo, model, true);
            return udo;
        }
    }
}
