/*
 * Converts a single subgroup row between its business object and its model, without touching the
 * parent group. ToModel copies the three subgroup fields, U_LineNum and the UDFs. Update and
 * FillNew write only non-null fields and leave U_LineNum as it is. FillNewExtended also writes
 * U_LineNum, through the string indexer.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemPropertyGroup;
using CylaLia.ProcessForce.API.Documents.ItemPropertyGroup;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ItemPropertyGroup
{
    public class ItemPropertyGroupSubgroupsSerializer : ProcessForceUdoChildBeanSerializer<ItemPropertyGroupSubgroups, IItemPropertyGroupSubgroups>
    {
        /// <summary>
        /// Every field is copied as stored, so a null on the row stays null in the model.
        /// </summary>
        public override ItemPropertyGroupSubgroups ToModel(IItemPropertyGroupSubgroups udoChild)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            var model = new ItemPropertyGroupSubgroups();
            model.U_SubGrpCode = udoChild.U_SubGrpCode;
            model.U_SubGrpName = udoChild.U_SubGrpName;
            model.U_SubGrpDescription = udoChild.U_SubGrpDescription;
            model.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, model);
            return model;
        }

        /// <summary>
        /// A null field in the model keeps the row's stored value, so a partial model changes only
        /// the fields it carries.
        /// </summary>
        public override IItemPropertyGroupSubgroups Update(IItemPropertyGroupSubgroups udoChild, ItemPropertyGroupSubgroups model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            if (model.U_SubGrpCode != null)
                udoChild.U_SubGrpCode = model.U_SubGrpCode;
            if (model.U_SubGrpName != null)
                udoChild.U_SubGrpName = model.U_SubGrpName;
            if (model.U_SubGrpDescription != null)
                udoChild.U_SubGrpDescription = model.U_SubGrpDescription;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Behaves exactly like Update, so a new row gets no line number from the model here.
        /// </summary>
        public override IItemPropertyGroupSubgroups FillNew(IItemPropertyGroupSubgroups udoChild, ItemPropertyGroupSubgroups model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            if (model.U_SubGrpCode != null)
                udoChild.U_SubGrpCode = model.U_SubGrpCode;
            if (model.U_SubGrpName != null)
                udoChild.U_SubGrpName = model.U_SubGrpName;
            if (model.U_SubGrpDescription != null)
                udoChild.U_SubGrpDescription = model.U_SubGrpDescription;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// The only method in this class that sets U_LineNum. It writes the model value
        /// unconditionally, zero included, while the other fields still follow the non-null rule.
        /// </summary>
        protected override IItemPropertyGroupSubgroups FillNewExtended(IItemPropertyGroupSubgroups udoChild, ItemPropertyGroupSubgroups model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            udoChild["U_LineNum"] = model.U_LineNum;
            if (model.U_SubGrpCode != null)
                udoChild.U_SubGrpCode = model.U_SubGrpCode;
            if (model.U_SubGrpName != null)
                udoChild.U_SubGrpName = model.U_SubGrpName;
            if (model.U_SubGrpDescription != null)
                udoChild.U_SubGrpDescription = model.U_SubGrpDescription;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
