/*
 * Converts bulk-change BOM child rows between the API child interface and the plugin model, in
 * both directions. ToModel copies every fixed field, U_LineNum included, and then passes the
 * user-defined fields to the base helper. Update, FillNew and FillNewExtended write back only the
 * model fields that are not null, so a missing value leaves the child's current value in place.
 * Enum fields move between the API and model enum types through explicit casts, and U_LineNum
 * reaches the child only in FillNewExtended.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BulkChangeScenario;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Base;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BulkChangeScenario;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BulkChangeScenario
{
    public class BulkChangeBOMsSerializer : ProcessForceUdoChildBeanSerializer<BulkChangeBOMs, IBulkChangeBOMs>
    {
        /// <summary>
        /// Every fixed field is read into a new model, and then UDFsToModel adds the user-defined
        /// fields before the model is returned.
        /// </summary>
        public override BulkChangeBOMs ToModel(IBulkChangeBOMs udoChild)
        {
            IUDOBean Parent = (udoChild as IAdvancedUDOChildBean).Parent;
            var bulkchangebomsModel = new BulkChangeBOMs();

            bulkchangebomsModel.U_BOMCode = udoChild.U_BOMCode;
            bulkchangebomsModel.U_ItemCode = udoChild.U_ItemCode;
            bulkchangebomsModel.U_Revision = udoChild.U_Revision;
            // An explicit enum cast keeps the underlying number and does not check it, so an API
            // value numbered 1 becomes the model member numbered 1, and a number with no matching
            // member passes through unchanged.
            bulkchangebomsModel.U_Selected = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_Selected);
            bulkchangebomsModel.U_NewRevision = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_NewRevision);
            bulkchangebomsModel.U_NewRevCode = udoChild.U_NewRevCode;
            bulkchangebomsModel.U_NewRevStatus = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RevisionStatus?)(udoChild.U_NewRevStatus);
            bulkchangebomsModel.U_LineNum = udoChild.U_LineNum;

            UDFsToModel(udoChild, bulkchangebomsModel);

            return bulkchangebomsModel;
        }

        /// <summary>
        /// A null model field means the child keeps its value, so a model with only U_NewRevCode
        /// set changes that one field; U_LineNum is never written here.
        /// </summary>
        public override IBulkChangeBOMs Update(IBulkChangeBOMs udoChild, BulkChangeBOMs model)
        {
            IUDOBean Parent = (udoChild as IAdvancedUDOChildBean).Parent;
            if (model.U_BOMCode != null) udoChild.U_BOMCode = model.U_BOMCode;
            if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_Revision != null) udoChild.U_Revision = model.U_Revision;
            // .Value is read only after the null check, so a null U_Selected skips the line
            // instead of throwing InvalidOperationException.
            if (model.U_Selected != null) udoChild.U_Selected = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Selected.Value);
            if (model.U_NewRevision != null) udoChild.U_NewRevision = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_NewRevision.Value);
            if (model.U_NewRevCode != null) udoChild.U_NewRevCode = model.U_NewRevCode;
            if (model.U_NewRevStatus != null) udoChild.U_NewRevStatus = (global::CylaLia.ProcessForce.API.Documents.ItemDetails.RevisionStatus)(model.U_NewRevStatus.Value);

            UDFsToUdo(udoChild, model, patch: true);

            return udoChild;
        }

        /// <summary>
        /// FillNew has the same body as Update, with the same null skips and patch: true, so the
        /// new child keeps whatever value it already holds for each field the model leaves null.
        /// </summary>
        public override IBulkChangeBOMs FillNew(IBulkChangeBOMs udoChild, BulkChangeBOMs model)
        {
             IUDOBean Parent = (udoChild as IAdvancedUDOChildBean).Parent;
            if (model.U_BOMCode != null) udoChild.U_BOMCode = model.U_BOMCode;
            if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_Revision != null) udoChild.U_Revision = model.U_Revision;
            if (model.U_Selected != null) udoChild.U_Selected = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Selected.Value);
            if (model.U_NewRevision != null) udoChild.U_NewRevision = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_NewRevision.Value);
            if (model.U_NewRevCode != null) udoChild.U_NewRevCode = model.U_NewRevCode;
            if (model.U_NewRevStatus != null) udoChild.U_NewRevStatus = (global::CylaLia.ProcessForce.API.Documents.ItemDetails.RevisionStatus)(model.U_NewRevStatus.Value);

            UDFsToUdo(udoChild, model, patch: true);

            return udoChild;
        }

        protected override IBulkChangeBOMs FillNewExtended(IBulkChangeBOMs udoChild, BulkChangeBOMs model)
        {
            IUDOBean Parent = (udoChild as IAdvancedUDOChildBean).Parent;
            // This method differs from FillNew only here: the line number is written by column
            // name without a null check, so the model's value goes to the child whatever it holds.
            udoChild["U_LineNum"] = model.U_LineNum;
            if (model.U_BOMCode != null) udoChild.U_BOMCode = model.U_BOMCode;
            if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_Revision != null) udoChild.U_Revision = model.U_Revision;
            if (model.U_Selected != null) udoChild.U_Selected = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Selected.Value);
            if (model.U_NewRevision != null) udoChild.U_NewRevision = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_NewRevision.Value);
            if (model.U_NewRevCode != null) udoChild.U_NewRevCode = model.U_NewRevCode;
            if (model.U_NewRevStatus != null) udoChild.U_NewRevStatus = (global::CylaLia.ProcessForce.API.Documents.ItemDetails.RevisionStatus)(model.U_NewRevStatus.Value);

            UDFsToUdo(udoChild, model, patch: true);

            return udoChild;
        }
    }
}
