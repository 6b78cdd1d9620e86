/*
 * Converts item group objects to models and back. ToModel copies every typed field and then lets
 * UDFsToModel fill the rest of the model. Update, FillNew and FillNewExtended write model values
 * onto the object they are given, finish with UDFsToUdo and return that same object. For the
 * descriptive fields, a null in the model means "keep the current value" in all three writers, so
 * none of them can clear such a field. The writers differ only in how they treat U_GrpCode and the
 * six system columns.
 */
using CylaLia.ProcessForce.API.Documents.ItemGroup;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ItemGroup
{
    /// <summary>
    /// Maps item groups. U_GrpCode is always written on creation and, on update, only when the
    /// model supplies it. Code, Name, DocEntry, Object, LogInst and UserSign are read into the
    /// model, but only FillNewExtended writes them back.
    /// </summary>
    public class ItemGroupSerializer : ProcessForceUdoBeanSerializer<Models.Models.ItemGroup.ItemGroup, IItemGroup>
    {
        /// <summary>
        /// Reads are unconditional: whatever each property returns, null included, is copied as is.
        /// UDFsToModel then works on the same instance that is returned.
        /// </summary>
        public override Models.Models.ItemGroup.ItemGroup ToModel(IItemGroup udo)
        {
             Models.Models.ItemGroup.ItemGroup fVal = new Models.Models.ItemGroup.ItemGroup();

            fVal.Code = udo.Code;
            fVal.Name = udo.Name;
            fVal.DocEntry = udo.DocEntry;
            fVal.Object = udo.Object;
            fVal.LogInst = udo.LogInst;
            fVal.UserSign = udo.UserSign;
            fVal.U_GrpCode = udo.U_GrpCode;
            fVal.U_GrpName = udo.U_GrpName;
            fVal.U_ProdOrders = udo.U_ProdOrders;
            fVal.U_GGrpCode = udo.U_GGrpCode;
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
        /// Every field here is skipped when null. For example, a model with only U_Remarks set
        /// changes U_Remarks and leaves the other ten typed fields as they were.
        /// </summary>
        public override IItemGroup Update(IItemGroup udo, Models.Models.ItemGroup.ItemGroup model)
        {
            if (model.U_GrpCode != null)
                udo.U_GrpCode = model.U_GrpCode;
            
            if (model.U_GrpName != null)
                udo.U_GrpName = model.U_GrpName;
            if (model.U_ProdOrders != null)
                udo.U_ProdOrders = model.U_ProdOrders;
            if (model.U_GGrpCode != null)
                udo.U_GGrpCode = model.U_GGrpCode;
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

            // Runs after the typed fields. FillNew and FillNewExtended make the same call with
            // true, so the remaining fields are written the same way on update and on creation.
            this.UDFsToUdo(udo, model, true);

            return udo;
        }
        /// <summary>
        /// Uses the same rules as Update, except that U_GrpCode is always written. Code and Name
        /// are not written here and are left to whatever the object already holds.
        /// </summary>
        public override IItemGroup FillNew(IItemGroup udo, Models.Models.ItemGroup.ItemGroup model)
        {
            
            // There is no null check here, so a null U_GrpCode in the model replaces the object's
            // current value instead of being skipped.
            udo.U_GrpCode = model.U_GrpCode;
           
            // From here the field list and null rules match Update line for line, so a field added
            // to one writer needs adding to the other two as well.
            if (model.U_GrpName != null)
                udo.U_GrpName = model.U_GrpName;
            if (model.U_ProdOrders != null)
                udo.U_ProdOrders = model.U_ProdOrders;
            if (model.U_GGrpCode != null)
                udo.U_GGrpCode = model.U_GGrpCode;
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
        /// The six system columns go through the string indexer instead of typed properties and
        /// have no null checks. Each is therefore assigned exactly what the model holds, null
        /// included.
        /// </summary>
        protected override IItemGroup FillNewExtended(IItemGroup udo, Models.Models.ItemGroup.ItemGroup model)
        {

        udo["Code"] = model.Code;
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            udo.U_GrpCode = model.U_GrpCode;
            
            if (model.U_GrpName != null)
                udo.U_GrpName = model.U_GrpName;
            if (model.U_ProdOrders != null)
                udo.U_ProdOrders = model.U_ProdOrders;
            if (model.U_GGrpCode != null)
                udo.U_GGrpCode = model.U_GGrpCode;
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
            
            // With the same tail as FillNew, this method differs from it only in the six indexer
            // writes at the top.
            this.UDFsToUdo(udo, model, true);

            return udo;
        }
    }
}
