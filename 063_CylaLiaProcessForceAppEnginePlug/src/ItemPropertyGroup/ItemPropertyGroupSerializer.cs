/*
 * Converts an item property group between its business object and its model, header fields first
 * and then the subgroup rows. ToModel reads only filled rows. Update deletes the rows the model no
 * longer lists, then edits or appends the rest, matching rows by U_LineNum. FillNew and
 * FillNewExtended clear the rows unless WithDefauls is true, then append one row per model
 * subgroup. New rows are written through udo.Subgroups, which addresses the current line, so each
 * append first moves that line to the last row.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemPropertyGroup;
using CylaLia.ProcessForce.API.Documents.ItemPropertyGroup;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ItemPropertyGroup
{
    using ItemPropertyGroup = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemPropertyGroup.ItemPropertyGroup;

    /// <summary>
    /// Maps an item property group and its subgroup rows between the business object and the model.
    /// In the write methods a null name, description or subgroup field leaves the stored value
    /// unchanged, and so does a null U_GrpCode in Update.
    /// </summary>
    public class ItemPropertyGroupSerializer: ProcessForceUdoBeanSerializer<ItemPropertyGroup, IItemPropertyGroup>
    {
        /// <summary>
        /// Header fields are copied as they are, nulls included. The subgroup list is always a new
        /// list, so it is empty rather than null when the object has no filled rows.
        /// </summary>
        public override ItemPropertyGroup ToModel(IItemPropertyGroup udo)
        {
            var model = new ItemPropertyGroup();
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

            model.Subgroups = new System.Collections.Generic.List<ItemPropertyGroupSubgroups>();
            // Unfilled rows are skipped, so an empty placeholder row on the object never appears
            // in the model. The row is added to the list before its fields are set, but the list
            // holds the same instance, so the later assignments still show.
            udo.Subgroups.Where(udoSubgroups => (udoSubgroups as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoSubgroups =>
            {
                var i = new ItemPropertyGroupSubgroups();
                model.Subgroups.Add(i);
                i.U_SubGrpCode = udoSubgroups.U_SubGrpCode;
                i.U_SubGrpName = udoSubgroups.U_SubGrpName;
                i.U_SubGrpDescription = udoSubgroups.U_SubGrpDescription;
                i.U_LineNum = udoSubgroups.U_LineNum;
                UDFsToModel(udoSubgroups, i);
            });
            return model;
        }

        public override IItemPropertyGroup Update(IItemPropertyGroup udo, ItemPropertyGroup model)
        {
            if (model.U_GrpCode != null)
                udo.U_GrpCode = model.U_GrpCode;
            if (model.U_GrpName != null)
                udo.U_GrpName = model.U_GrpName;
            if (model.U_GrpDescription != null)
                udo.U_GrpDescription = model.U_GrpDescription;
            
            UDFsToUdo(udo, model, true);

            // A null list is treated as empty, and in Update that makes every existing row fail
            // the match below, so all of them are deleted.
            if (model.Subgroups == null) model.Subgroups = new System.Collections.Generic.List<ItemPropertyGroupSubgroups>();

            // The master collection is used both to pick rows to delete and, later, to find rows
            // to edit. Deletion runs from the highest position down, so removing one row does not
            // shift the rows still to be removed.
            var subgroupsMasterBean = (udo.Subgroups as IAdvancedUDOChildBean).IMasterBean.Childs;
            //Remove subrows not existing in the model or not filled
            foreach (int i in subgroupsMasterBean
                .Where(childBean => !model.Subgroups.Any(subgroups => childBean.U_LineNum == subgroups.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled())
                .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                udo.Subgroups.DelRowAtPos(i);

                model.Subgroups.ForEach(subgroups =>
                {
                    IItemPropertyGroupSubgroups child = null;
                    // A U_LineNum of 0 marks a row to create; any other value must name a row
                    // already on the object.
                    if (subgroups.U_LineNum == 0)  //New subrow
                    {
                        // Moving to the last line lets IsRowFilled test that row.
                        udo.Subgroups.SetCurrentLine(udo.Subgroups.Count - 1);
                        // An empty last row is reused; a filled one gets a new row added and made
                        // current. This way a blank trailing row never turns into an extra line.
                        if ((udo.Subgroups as IAdvancedUDOChildBean).IsRowFilled())
                        {
                            udo.Subgroups.Add();
                            udo.Subgroups.SetCurrentLine(udo.Subgroups.Count - 1);
                        }
                        // For a new row, child is udo.Subgroups itself, so the writes below land
                        // on whichever line is current.
                        child = udo.Subgroups;
                    }
                    else
                    {
                        child = subgroupsMasterBean.FirstOrDefault(childBean => childBean.U_LineNum == subgroups.U_LineNum) as IItemPropertyGroupSubgroups;
                        // An unknown nonzero U_LineNum stops the update with NotFoundException.
                        // Rows handled earlier in the loop have already been changed on the
                        // object.
                        if (child == null) throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("CylaLia.ProcessForce.API.Documents.ItemPropertyGroup.IItemPropertyGroupSubgroups.U_LineNum", $"{subgroups.U_LineNum}");
                    }
                    if (subgroups.U_SubGrpCode != null)
                        child.U_SubGrpCode = subgroups.U_SubGrpCode;
                    if (subgroups.U_SubGrpName != null)
                        child.U_SubGrpName = subgroups.U_SubGrpName;
                    if (subgroups.U_SubGrpDescription != null)
                        child.U_SubGrpDescription = subgroups.U_SubGrpDescription;
                    UDFsToUdo(child, subgroups, true);
                });
            return udo;
        }

        /// <summary>
        /// Fills a freshly created object. Unlike Update, it assigns U_GrpCode even when null, and
        /// it writes no row's U_LineNum.
        /// </summary>
        public override IItemPropertyGroup FillNew(IItemPropertyGroup udo, ItemPropertyGroup model)
        {
            udo.U_GrpCode = model.U_GrpCode;
            if (model.U_GrpName != null)
                udo.U_GrpName = model.U_GrpName;
            if (model.U_GrpDescription != null)
                udo.U_GrpDescription = model.U_GrpDescription;
            
            UDFsToUdo(udo, model, true);

            if (model.Subgroups == null) model.Subgroups = new System.Collections.Generic.List<ItemPropertyGroupSubgroups>();

            //Remove all childs (if any)
            var udoChilds = ((udo.Subgroups as IAdvancedUDOChildBean).IMasterBean.Childs);

            // A missing WithDefauls counts as false. When
            // it is true, rows already on the new object are kept and the model's subgroups go
            // after them.
            if(!model.WithDefauls.GetValueOrDefault())
            {
                // Deleting from the highest position down keeps the remaining positions valid
                // while the loop runs.
                foreach (int i in udoChilds.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                    udo.Subgroups.DelRowAtPos(i);

            }

            // Each model subgroup becomes a row after the existing ones, reusing an empty last row
            // instead of adding another. Example: two kept default rows plus two model rows give
            // four rows.
            model.Subgroups.ForEach(subgroups =>
            {
                udo.Subgroups.SetCurrentLine(udo.Subgroups.Count - 1);
                if ((udo.Subgroups as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Subgroups.Add();
                    udo.Subgroups.SetCurrentLine(udo.Subgroups.Count - 1);
                }
                if (subgroups.U_SubGrpCode != null)
                    udo.Subgroups.U_SubGrpCode = subgroups.U_SubGrpCode;
                if (subgroups.U_SubGrpName != null)
                    udo.Subgroups.U_SubGrpName = subgroups.U_SubGrpName;
                if (subgroups.U_SubGrpDescription != null)
                    udo.Subgroups.U_SubGrpDescription = subgroups.U_SubGrpDescription;
                UDFsToUdo(udo.Subgroups, subgroups, true);
            });
            return udo;
        }

        /// <summary>
        /// Works like FillNew but also writes the system fields and each row's U_LineNum, which
        /// FillNew leaves alone.
        /// </summary>
        protected override IItemPropertyGroup FillNewExtended(IItemPropertyGroup udo, ItemPropertyGroup model)
        {
            // These fields go through the string indexer instead of typed properties, and the
            // model values are written even when null.
            udo["Code"] = model.Code;
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            
            udo.U_GrpCode = model.U_GrpCode;
            if (model.U_GrpName != null)
                udo.U_GrpName = model.U_GrpName;
            if (model.U_GrpDescription != null)
                udo.U_GrpDescription = model.U_GrpDescription;
            
            UDFsToUdo(udo, model, true);

            if (model.Subgroups == null) model.Subgroups = new System.Collections.Generic.List<ItemPropertyGroupSubgroups>();

            //Remove all childs (if any)
            var udoChilds = ((udo.Subgroups as IAdvancedUDOChildBean).IMasterBean.Childs);

            if (!model.WithDefauls.GetValueOrDefault())
            {
                foreach (int i in udoChilds.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                    udo.Subgroups.DelRowAtPos(i);

            }

            model.Subgroups.ForEach(subgroups =>
            {
                udo.Subgroups.SetCurrentLine(udo.Subgroups.Count - 1);
                if ((udo.Subgroups as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Subgroups.Add();
                    udo.Subgroups.SetCurrentLine(udo.Subgroups.Count - 1);
                }
                // Each appended row takes the model's U_LineNum, zero included.
                udo.Subgroups["U_LineNum"] = subgroups.U_LineNum;
                if (subgroups.U_SubGrpCode != null)
                    udo.Subgroups.U_SubGrpCode = subgroups.U_SubGrpCode;
                if (subgroups.U_SubGrpName != null)
                    udo.Subgroups.U_SubGrpName = subgroups.U_SubGrpName;
                if (subgroups.U_SubGrpDescription != null)
                    udo.Subgroups.U_SubGrpDescription = subgroups.U_SubGrpDescription;
                UDFsToUdo(udo.Subgroups, subgroups, true);
            });
            return udo;
        }
    }
}
