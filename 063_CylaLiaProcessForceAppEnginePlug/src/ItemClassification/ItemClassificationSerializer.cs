/*
 * Converts item classification records to and from their model. The fields are the system columns,
 * the class code, name, group code and remarks texts, and seven yes/no flags. ToModel reads all of
 * them and then the user-defined fields. The three write paths copy the texts and flags only when
 * the model value is non-null, then apply the user-defined fields. They differ in two ways. Update
 * guards the class code, while FillNew and FillNewExtended write it unconditionally.
 * FillNewExtended also writes Code, Name, DocEntry, Object, LogInst and UserSign through the
 * string indexer. The flags cross between two separate YesNoType enums, one in the model namespace
 * and one in the API namespace, by explicit cast.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ItemClassification;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemClassification;
using System;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ItemClassification
{
    public class ItemClassificationSerializer
        : ProcessForceUdoBeanSerializer<Models.Models.ItemClassification.ItemClassification, IItemClassification>
    {
        /// <summary>
        /// Copies every column straight across onto a new model. Each flag is cast from the API
        /// enum to the nullable model enum, and an explicit enum cast converts by underlying
        /// numeric value, not by member name. The two YesNoType enums must therefore keep matching
        /// numbers for a flag to keep its meaning through a read and a later write.
        /// </summary>
        public override Models.Models.ItemClassification.ItemClassification ToModel(IItemClassification udo)
        {
            var model = new Models.Models.ItemClassification.ItemClassification();
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.DocEntry = udo.DocEntry;
            model.Object = udo.Object;
            model.LogInst = udo.LogInst;
            model.UserSign = udo.UserSign;
            model.U_ClsCode = udo.U_ClsCode;
            model.U_ClsName = udo.U_ClsName;
            model.U_GrpCode = udo.U_GrpCode;
            model.U_Remarks = udo.U_Remarks;
            model.U_ProdOrders = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_ProdOrders);
            model.U_ShipDoc = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_ShipDoc);
            model.U_PickLists = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_PickLists);
            model.U_MSDS = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_MSDS);
            model.U_PurOrders = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_PurOrders);
            model.U_Returns = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_Returns);
            model.U_Other = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_Other);

            // User-defined fields are copied last, once every fixed column is already on the
            // model.
            UDFsToModel(udo, model);

            return model;
        }

        /// <summary>
        /// A null field in the model leaves the stored value as it was, so null never clears a
        /// field.
        /// </summary>
        public override IItemClassification Update(IItemClassification udo, Models.Models.ItemClassification.ItemClassification model)
        {
            if (model.U_ClsCode != null)
            {
                udo.U_ClsCode = model.U_ClsCode;
            };
            if (model.U_ClsName != null)
            {
                udo.U_ClsName = model.U_ClsName;
            };
            if (model.U_GrpCode != null)
            {
                udo.U_GrpCode = model.U_GrpCode;
            };
            if (model.U_Remarks != null)
            {
                udo.U_Remarks = model.U_Remarks;
            };
            // Each flag is unwrapped with .Value only inside its null check and then cast back to
            // the API enum, again by numeric value. A model holding U_ProdOrders with the same
            // number it was read with therefore writes back the same stored flag.
            if (model.U_ProdOrders != null)
            {
                udo.U_ProdOrders = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ProdOrders.Value);
            };
            if (model.U_ShipDoc != null)
            {
                udo.U_ShipDoc = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ShipDoc.Value);
            };
            if (model.U_PickLists != null)
            {
                udo.U_PickLists = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_PickLists.Value);
            };
            if (model.U_MSDS != null)
            {
                udo.U_MSDS = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_MSDS.Value);
            };
            if (model.U_PurOrders != null)
            {
                udo.U_PurOrders = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_PurOrders.Value);
            };
            if (model.U_Returns != null)
            {
                udo.U_Returns = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Returns.Value);
            };
            if (model.U_Other != null)
            {
                udo.U_Other = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Other.Value);
            };

            // Runs after all fixed columns, with the same true argument as in FillNew and
            // FillNewExtended.
            UDFsToUdo(udo, model, true);

            return udo;
        }

        /// <summary>
        /// Matches Update except that U_ClsCode is copied even when null, so a new record takes
        /// whatever class code the model holds. The system columns such as Code and DocEntry are
        /// not touched here.
        /// </summary>
        public override IItemClassification FillNew(IItemClassification udo, Models.Models.ItemClassification.ItemClassification model)
        {
            udo.U_ClsCode = model.U_ClsCode;
            if (model.U_ClsName != null)
            {
                udo.U_ClsName = model.U_ClsName;
            };
            if (model.U_GrpCode != null)
            {
                udo.U_GrpCode = model.U_GrpCode;
            };
            if (model.U_Remarks != null)
            {
                udo.U_Remarks = model.U_Remarks;
            };
            if (model.U_ProdOrders != null)
            {
                udo.U_ProdOrders = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ProdOrders.Value);
            };
            if (model.U_ShipDoc != null)
            {
                udo.U_ShipDoc = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ShipDoc.Value);
            };
            if (model.U_PickLists != null)
            {
                udo.U_PickLists = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_PickLists.Value);
            };
            if (model.U_MSDS != null)
            {
                udo.U_MSDS = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_MSDS.Value);
            };
            if (model.U_PurOrders != null)
            {
                udo.U_PurOrders = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_PurOrders.Value);
            };
            if (model.U_Returns != null)
            {
                udo.U_Returns = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Returns.Value);
            };
            if (model.U_Other != null)
            {
                udo.U_Other = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Other.Value);
            };

            UDFsToUdo(udo, model, true);

            return udo;
        }

        /// <summary>
        /// Extends FillNew by first writing the six system columns by name. Those six values and
        /// U_ClsCode are copied without any null check, while the texts and flags follow the same
        /// guarded pattern as the other paths.
        /// </summary>
        protected override IItemClassification FillNewExtended(IItemClassification udo, Models.Models.ItemClassification.ItemClassification model)
        {
            // System columns are set through the string indexer rather than typed properties, and
            // before any typed column.
            udo["Code"] = model.Code;
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            udo.U_ClsCode = model.U_ClsCode;
            if (model.U_ClsName != null)
            {
                udo.U_ClsName = model.U_ClsName;
            };
            if (model.U_GrpCode != null)
            {
                udo.U_GrpCode = model.U_GrpCode;
            };
            if (model.U_Remarks != null)
            {
                udo.U_Remarks = model.U_Remarks;
            };
            // As in Update, an absent flag is skipped rather than written, so the new record keeps
            // the value it already had for that flag.
            if (model.U_ProdOrders != null)
            {
                udo.U_ProdOrders = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ProdOrders.Value);
            };
            if (model.U_ShipDoc != null)
            {
                udo.U_ShipDoc = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ShipDoc.Value);
            };
            if (model.U_PickLists != null)
            {
                udo.U_PickLists = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_PickLists.Value);
            };
            if (model.U_MSDS != null)
            {
                udo.U_MSDS = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_MSDS.Value);
            };
            if (model.U_PurOrders != null)
            {
                udo.U_PurOrders = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_PurOrders.Value);
            };
            if (model.U_Returns != null)
            {
                udo.U_Returns = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Returns.Value);
            };
            if (model.U_Other != null)
            {
                udo.U_Other = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Other.Value);
            };

            // User-defined fields follow the fixed columns here too, with the same true argument
            // as in every other write path of this class.
            UDFsToUdo(udo, model, true);

            return udo;
        }
    }
}
