/*
 * Maps item classification group records to and from their model: the system columns plus group
 * code, name and description. ToModel copies all of them and then the user-defined fields. The
 * write paths copy name and description only when non-null. FillNew and FillNewExtended write the
 * group code unconditionally, while Update guards it. FillNewExtended alone also writes Code,
 * Name, DocEntry, Object, LogInst and UserSign through the string indexer. Each write path
 * finishes with UDFsToUdo.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ItemClassificationGroup;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemClassificationGroup;
using System;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ItemClassificationGroup
{
    public class ItemClassificationGroupSerializer
        : ProcessForceUdoBeanSerializer<Models.Models.ItemClassificationGroup.ItemClassificationGroup, IItemClassificationGroup>
    {
        /// <summary>
        /// Reads every column onto a new model with no guards, so whatever the record holds is
        /// carried over as it is. The user-defined fields are added afterwards.
        /// </summary>
        public override Models.Models.ItemClassificationGroup.ItemClassificationGroup ToModel(IItemClassificationGroup udo)
        {
            var model = new Models.Models.ItemClassificationGroup.ItemClassificationGroup();
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.DocEntry = udo.DocEntry;
            model.Object = udo.Object;
            model.LogInst = udo.LogInst;
            model.UserSign = udo.UserSign;
            model.U_GrpCode = udo.U_GrpCode;
            model.U_GrpName = udo.U_GrpName;
            model.U_GrpDescription = udo.U_GrpDescription;

            UDFsToModel(udo, model);

            return model;
        }

        /// <summary>
        /// Null code, name or description keeps the stored value.
        /// </summary>
        public override IItemClassificationGroup Update(IItemClassificationGroup udo, Models.Models.ItemClassificationGroup.ItemClassificationGroup model)
        {
            if (model.U_GrpCode != null)
            {
                udo.U_GrpCode = model.U_GrpCode;
            };
            if (model.U_GrpName != null)
            {
                udo.U_GrpName = model.U_GrpName;
            };
            if (model.U_GrpDescription != null)
            {
                udo.U_GrpDescription = model.U_GrpDescription;
            };

            // User-defined fields are written after the three fixed columns, with the same true
            // argument as in both fill paths.
            UDFsToUdo(udo, model, true);

            return udo;
        }

        /// <summary>
        /// Same mapping as Update, except that U_GrpCode is always written; a change to one
        /// should be made in the other too.
        /// </summary>
        public override IItemClassificationGroup FillNew(IItemClassificationGroup udo, Models.Models.ItemClassificationGroup.ItemClassificationGroup model)
        {
            udo.U_GrpCode = model.U_GrpCode;
            if (model.U_GrpName != null)
            {
                udo.U_GrpName = model.U_GrpName;
            };
            if (model.U_GrpDescription != null)
            {
                udo.U_GrpDescription = model.U_GrpDescription;
            };

            UDFsToUdo(udo, model, true);

            return udo;
        }

        /// <summary>
        /// Writes the six system columns by name first, then the same typed columns as FillNew. The
        /// system values and the group code are passed even when null; for example, a model whose
        /// Code is null still hands null to the indexer for Code.
        /// </summary>
        protected override IItemClassificationGroup FillNewExtended(IItemClassificationGroup udo, Models.Models.ItemClassificationGroup.ItemClassificationGroup model)
        {
            udo["Code"] = model.Code;
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            udo.U_GrpCode = model.U_GrpCode;
            if (model.U_GrpName != null)
            {
                udo.U_GrpName = model.U_GrpName;
            };
            if (model.U_GrpDescription != null)
            {
                udo.U_GrpDescription = model.U_GrpDescription;
            };

            // User-defined fields come last here as well, after both the indexed system columns
            // and the typed group columns.
            UDFsToUdo(udo, model, true);

            return udo;
        }
    }
}
