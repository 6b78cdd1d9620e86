/*
 * Converts item text records between the document interface and the transfer model in both
 * directions. ToModel reads every header and text field from the record into a new model, then
 * adds user-defined fields. Update, FillNew and FillNewExtended write the model back onto a
 * record. Each copies a text field only when it is non-null, except the text code on creation.
 * Each ends by passing user-defined fields to UDFsToUdo with the flag set to true.
 */
using CylaLia.ProcessForce.API.Documents.ItemText;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemText;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ItemText
{
    using ItemText = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemText.ItemText;

    public class ItemTextSerializer : ProcessForceUdoBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemText.ItemText, CylaLia.ProcessForce.API.Documents.ItemText.IItemText>
    {
        /// <summary>
        /// Copies values as they stand, nulls included, so the model mirrors the record field for
        /// field. User-defined fields are added last by UDFsToModel.
        /// </summary>
        public override ItemText ToModel(IItemText udo)
        {
            var model = new ItemText();
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.DocEntry = udo.DocEntry;
            model.Object = udo.Object;
            model.LogInst = udo.LogInst;
            model.UserSign = udo.UserSign;
            model.U_TxtCode = udo.U_TxtCode;
            model.U_TxtName = udo.U_TxtName;
            model.U_ProdOrders = udo.U_ProdOrders;
            model.U_GrpCode = udo.U_GrpCode;
            model.U_ShipDoc = udo.U_ShipDoc;
            model.U_PickLists = udo.U_PickLists;
            model.U_MSDS = udo.U_MSDS;
            model.U_PurOrders = udo.U_PurOrders;
            model.U_Returns = udo.U_Returns;
            model.U_Other = udo.U_Other;
            model.U_Remarks = udo.U_Remarks;
            UDFsToModel(udo, model);

            return model;
        }

        /// <summary>
        /// Acts as a partial update: a null model field leaves the record's value in place. For
        /// example, with U_TxtName null and U_Remarks set, only the remarks change and the stored
        /// name survives. Code, Name, DocEntry, Object, LogInst and UserSign are never written
        /// here, so an update cannot change the record's identity.
        /// </summary>
        public override IItemText Update(IItemText udo, ItemText model)
        {
            if (model.U_TxtCode != null) udo.U_TxtCode = model.U_TxtCode;
            if (model.U_TxtName != null) udo.U_TxtName = model.U_TxtName;
            if (model.U_ProdOrders != null) udo.U_ProdOrders = model.U_ProdOrders;
            if (model.U_GrpCode != null) udo.U_GrpCode = model.U_GrpCode;
            if (model.U_ShipDoc != null) udo.U_ShipDoc = model.U_ShipDoc;
            if (model.U_PickLists != null) udo.U_PickLists = model.U_PickLists;
            if (model.U_MSDS != null) udo.U_MSDS = model.U_MSDS;
            if (model.U_PurOrders != null) udo.U_PurOrders = model.U_PurOrders;
            if (model.U_Returns != null) udo.U_Returns = model.U_Returns;
            if (model.U_Other != null) udo.U_Other = model.U_Other;
            if (model.U_Remarks != null) udo.U_Remarks = model.U_Remarks;

            UDFsToUdo(udo, model, true);
            return udo;
        }

        /// <summary>
        /// Differs from Update only in that U_TxtCode is written even when null. A new record
        /// therefore takes the model's text code exactly as given. Header values such as Code and
        /// Name are left as the record already has them.
        /// </summary>
        public override IItemText FillNew(IItemText udo, ItemText model)
        {
            udo.U_TxtCode = model.U_TxtCode;
            if (model.U_TxtName != null) udo.U_TxtName = model.U_TxtName;
            if (model.U_ProdOrders != null) udo.U_ProdOrders = model.U_ProdOrders;
            if (model.U_GrpCode != null) udo.U_GrpCode = model.U_GrpCode;
            if (model.U_ShipDoc != null) udo.U_ShipDoc = model.U_ShipDoc;
            if (model.U_PickLists != null) udo.U_PickLists = model.U_PickLists;
            if (model.U_MSDS != null) udo.U_MSDS = model.U_MSDS;
            if (model.U_PurOrders != null) udo.U_PurOrders = model.U_PurOrders;
            if (model.U_Returns != null) udo.U_Returns = model.U_Returns;
            if (model.U_Other != null) udo.U_Other = model.U_Other;
            if (model.U_Remarks != null) udo.U_Remarks = model.U_Remarks;

            UDFsToUdo(udo, model, true);
            return udo;
        }

        /// <summary>
        /// Sets the six header values through the string indexer with no null checks, so a null
        /// Code or Name in the model is written as null. The text fields then follow the same rules
        /// as FillNew.
        /// </summary>
        protected override IItemText FillNewExtended(IItemText udo, ItemText model)
        {
            udo["Code"] = model.Code;
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            // The text code is copied unconditionally while the remaining fields are skipped when
            // null.
            udo.U_TxtCode = model.U_TxtCode;
            if (model.U_TxtName != null) udo.U_TxtName = model.U_TxtName;
            if (model.U_ProdOrders != null) udo.U_ProdOrders = model.U_ProdOrders;
            if (model.U_GrpCode != null) udo.U_GrpCode = model.U_GrpCode;
            if (model.U_ShipDoc != null) udo.U_ShipDoc = model.U_ShipDoc;
            if (model.U_PickLists != null) udo.U_PickLists = model.U_PickLists;
            if (model.U_MSDS != null) udo.U_MSDS = model.U_MSDS;
            if (model.U_PurOrders != null) udo.U_PurOrders = model.U_PurOrders;
            if (model.U_Returns != null) udo.U_Returns = model.U_Returns;
            if (model.U_Other != null) udo.U_Other = model.U_Other;
            if (model.U_Remarks != null) udo.U_Remarks = model.U_Remarks;

            UDFsToUdo(udo, model, true);
            return udo;
        }
    }
}
