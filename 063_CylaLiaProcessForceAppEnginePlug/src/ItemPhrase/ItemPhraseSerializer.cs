/*
 * Converts item phrase objects to models and back, with the same structure as the item group
 * mapping but keyed on U_PhCode. ToModel copies every typed field, system columns included, then
 * calls UDFsToModel. The three writers copy the model onto the given object, end with UDFsToUdo
 * and return that object. Descriptive fields are written only when the model's value is non-null,
 * so a writer can set them but never clear them. U_GrpCode is an ordinary descriptive field here
 * and follows that null rule.
 */
using CylaLia.ProcessForce.API.Documents.ItemPhrase;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemPhrase;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ItemPhrase
{
    /// <summary>
    /// Maps item phrases. U_PhCode is always written on creation and, on update, only when the
    /// model supplies it. Code, Name, DocEntry, Object, LogInst and UserSign are read into the
    /// model, but only FillNewExtended writes them back.
    /// </summary>
    public class ItemPhraseSerializer : ProcessForceUdoBeanSerializer<Models.Models.ItemPhrase.ItemPhrase, IItemPhrase>
    {
        /// <summary>
        /// No checks on the way out: each property value, null included, lands in the new model,
        /// and UDFsToModel then adds to that same instance.
        /// </summary>
        public override Models.Models.ItemPhrase.ItemPhrase ToModel(IItemPhrase udo)
        {
             Models.Models.ItemPhrase.ItemPhrase fVal = new Models.Models.ItemPhrase.ItemPhrase();

            fVal.Code = udo.Code;
            fVal.Name = udo.Name;
            fVal.DocEntry = udo.DocEntry;
            fVal.Object = udo.Object;
            fVal.LogInst = udo.LogInst;
            fVal.UserSign = udo.UserSign;
            fVal.U_PhCode = udo.U_PhCode;
            fVal.U_PhName = udo.U_PhName;
            fVal.U_GrpCode = udo.U_GrpCode;
            fVal.U_ProdOrders = udo.U_ProdOrders;
            fVal.U_ShipDoc = udo.U_ShipDoc;
            fVal.U_PickLists = udo.U_PickLists;
            fVal.U_MSDS = udo.U_MSDS;
            fVal.U_PurOrders = udo.U_PurOrders;
            fVal.U_Returns = udo.U_Returns;
            fVal.U_Other = udo.U_Other;
            fVal.U_Remarks = udo.U_Remarks;

            this.UDFsToModel(udo, fVal);

            return fVal;
        }
        /// <summary>
        /// Patch-style update: a model where only U_PhName and U_Other are non-null changes just
        /// those two fields and leaves the other nine as they were.
        /// </summary>
        public override IItemPhrase Update(IItemPhrase udo, Models.Models.ItemPhrase.ItemPhrase model)
        {
            if (model.U_PhCode != null)
                udo.U_PhCode = model.U_PhCode;
            
            if (model.U_PhName != null)
                udo.U_PhName = model.U_PhName;
            if (model.U_GrpCode != null)
                udo.U_GrpCode = model.U_GrpCode;
            if (model.U_ProdOrders != null)
                udo.U_ProdOrders = model.U_ProdOrders;
            if (model.U_ShipDoc != null)
                udo.U_ShipDoc = model.U_ShipDoc;
            if (model.U_PickLists != null)
                udo.U_PickLists = model.U_PickLists;
            if (model.U_MSDS != null)
                udo.U_MSDS = model.U_MSDS;
            if (model.U_PurOrders != null)
                udo.U_PurOrders = model.U_PurOrders;
            if (model.U_Returns != null)
                udo.U_Returns = model.U_Returns;
            if (model.U_Other != null)
                udo.U_Other = model.U_Other;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;

            // Same call and flag as in FillNew and FillNewExtended, so the remaining fields follow
            // one rule across update and creation.
            this.UDFsToUdo(udo, model, true);

            return udo;
        }
        public override IItemPhrase FillNew(IItemPhrase udo, Models.Models.ItemPhrase.ItemPhrase model)
        {
            
            // Written without a null check, so a null U_PhCode overwrites whatever the object
            // held. Code and Name stay untouched in this method.
            udo.U_PhCode = model.U_PhCode;
           
            // The rest mirrors Update field for field; keep the three lists in step when adding or
            // removing a field.
            if (model.U_PhName != null)
                udo.U_PhName = model.U_PhName;
            if (model.U_GrpCode != null)
                udo.U_GrpCode = model.U_GrpCode;
            if (model.U_ProdOrders != null)
                udo.U_ProdOrders = model.U_ProdOrders;
            if (model.U_ShipDoc != null)
                udo.U_ShipDoc = model.U_ShipDoc;
            if (model.U_PickLists != null)
                udo.U_PickLists = model.U_PickLists;
            if (model.U_MSDS != null)
                udo.U_MSDS = model.U_MSDS;
            if (model.U_PurOrders != null)
                udo.U_PurOrders = model.U_PurOrders;
            if (model.U_Returns != null)
                udo.U_Returns = model.U_Returns;
            if (model.U_Other != null)
                udo.U_Other = model.U_Other;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;
            
            this.UDFsToUdo(udo, model, true);

            return udo;
        }
        /// <summary>
        /// Same as FillNew plus the six system columns. These are set through the string indexer
        /// with no null checks, so they take the model's values, null included, before any typed
        /// field is written.
        /// </summary>
        protected override IItemPhrase FillNewExtended(IItemPhrase udo, Models.Models.ItemPhrase.ItemPhrase model)
        {

        udo["Code"] = model.Code;
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            // U_PhCode again bypasses the null check, as in FillNew.
            udo.U_PhCode = model.U_PhCode;
            
            if (model.U_PhName != null)
                udo.U_PhName = model.U_PhName;
            if (model.U_GrpCode != null)
                udo.U_GrpCode = model.U_GrpCode;
            if (model.U_ProdOrders != null)
                udo.U_ProdOrders = model.U_ProdOrders;
            if (model.U_ShipDoc != null)
                udo.U_ShipDoc = model.U_ShipDoc;
            if (model.U_PickLists != null)
                udo.U_PickLists = model.U_PickLists;
            if (model.U_MSDS != null)
                udo.U_MSDS = model.U_MSDS;
            if (model.U_PurOrders != null)
                udo.U_PurOrders = model.U_PurOrders;
            if (model.U_Returns != null)
                udo.U_Returns = model.U_Returns;
            if (model.U_Other != null)
                udo.U_Other = model.U_Other;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;
            
            this.UDFsToUdo(udo, model, true);

            return udo;
        }
    }
}
