using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Inventory.Substitute;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Substitute
{
    /// <summary>
    /// Maps the Substitute object between the business object and its web API model, field by field
    /// as both name them; its child rows go through their own serializers and are matched by U_LineNum.
    /// </summary>
    public class SubstituteSerializer : ProcessForceUdoBeanSerializer<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Substitute.Substitute, ISubstitute>
    {
        public override global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Substitute.Substitute ToModel(ISubstitute udo)
        {
            var model = new global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Substitute.Substitute();
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.U_Remarks = udo.U_Remarks;
            UDFsToModel(udo, model);
            // Only filled rows are returned, so the empty row a new object carries never reaches the API.
            var revisionsSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Substitute.SubstituteRevisionSerializer();
            model.Revisions = udo.Revisions.Where(row => (row as IAdvancedUDOChildBean).IsRowFilled()).Select(row => revisionsSerializer.ToModel(row)).ToList();
            // Only filled rows are returned, so the empty row a new object carries never reaches the API.
            var bomConfigurationsSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Substitute.SubstituteBomConfigurationSerializer();
            model.BomConfigurations = udo.BomConfigurations.Where(row => (row as IAdvancedUDOChildBean).IsRowFilled()).Select(row => bomConfigurationsSerializer.ToModel(row)).ToList();
            return model;
        }

        /// <summary>
        /// Writes only the fields the model sets. A stored row whose U_LineNum no model row carries is
        /// removed; a model row with U_LineNum 0 is added, any other updates the row with that number.
        /// </summary>
        public override ISubstitute Update(ISubstitute udo, global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Substitute.Substitute model)
        {
            if (model.Name != null) udo.Name = model.Name;
            if (model.U_Remarks != null) udo.U_Remarks = model.U_Remarks;
            UDFsToUdo(udo, model, true);

            if (model.Revisions == null) model.Revisions = new List<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Substitute.SubstituteRevision>();
            var revisionsSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Substitute.SubstituteRevisionSerializer();
            var revisionsMasterBean = (udo.Revisions as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Positions are removed highest first, so a removal never shifts a row still to be removed.
            foreach (var position in revisionsMasterBean.Where(row => !model.Revisions.Any(line => line.U_LineNum == row.U_LineNum) || !(row as IAdvancedUDOChildBean).IsRowFilled()).Select(row => (row as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(position => position).ToList())
                udo.Revisions.DelRowAtPos(position);
            model.Revisions.ForEach(line =>
            {
                if (line.U_LineNum != 0)
                {
                    var row = revisionsMasterBean.FirstOrDefault(child => child.U_LineNum == line.U_LineNum);
                    if (row == null)
                        throw new NotFoundException($"{typeof(global::CylaLia.ProcessForce.API.Documents.Inventory.Substitute.ISubstituteRevision).FullName}.{nameof(line.U_LineNum)}", $"{line.U_LineNum}");
                    udo.Revisions.SetCurrentLine((row as IAdvancedUDOChildBean).CurrentPosition);
                    revisionsSerializer.Update(udo.Revisions, line);
                    return;
                }
                // The last row is filled if it is still empty (the blank row of a new object), else a row is added.
                udo.Revisions.SetCurrentLine(udo.Revisions.Count - 1);
                if ((udo.Revisions as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Revisions.Add();
                    udo.Revisions.SetCurrentLine(udo.Revisions.Count - 1);
                }
                revisionsSerializer.FillNew(udo.Revisions, line);
            });

            if (model.BomConfigurations == null) model.BomConfigurations = new List<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Substitute.SubstituteBomConfiguration>();
            var bomConfigurationsSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Substitute.SubstituteBomConfigurationSerializer();
            var bomConfigurationsMasterBean = (udo.BomConfigurations as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Positions are removed highest first, so a removal never shifts a row still to be removed.
            foreach (var position in bomConfigurationsMasterBean.Where(row => !model.BomConfigurations.Any(line => line.U_LineNum == row.U_LineNum) || !(row as IAdvancedUDOChildBean).IsRowFilled()).Select(row => (row as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(position => position).ToList())
                udo.BomConfigurations.DelRowAtPos(position);
            model.BomConfigurations.ForEach(line =>
            {
                if (line.U_LineNum != 0)
                {
                    var row = bomConfigurationsMasterBean.FirstOrDefault(child => child.U_LineNum == line.U_LineNum);
                    if (row == null)
                        throw new NotFoundException($"{typeof(global::CylaLia.ProcessForce.API.Documents.Inventory.Substitute.ISubstituteBomConfiguration).FullName}.{nameof(line.U_LineNum)}", $"{line.U_LineNum}");
                    udo.BomConfigurations.SetCurrentLine((row as IAdvancedUDOChildBean).CurrentPosition);
                    bomConfigurationsSerializer.Update(udo.BomConfigurations, line);
                    return;
                }
                // The last row is filled if it is still empty (the blank row of a new object), else a row is added.
                udo.BomConfigurations.SetCurrentLine(udo.BomConfigurations.Count - 1);
                if ((udo.BomConfigurations as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.BomConfigurations.Add();
                    udo.BomConfigurations.SetCurrentLine(udo.BomConfigurations.Count - 1);
                }
                bomConfigurationsSerializer.FillNew(udo.BomConfigurations, line);
            });
            return udo;
        }

        /// <summary>
        /// Fills a new object; every model row is added as a new row.
        /// </summary>
        public override ISubstitute FillNew(ISubstitute udo, global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Substitute.Substitute model)
        {
            if (model.Code != null) udo.Code = model.Code;
            if (model.Name != null) udo.Name = model.Name;
            if (model.U_Remarks != null) udo.U_Remarks = model.U_Remarks;
            UDFsToUdo(udo, model, true);

            if (model.Revisions == null) model.Revisions = new List<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Substitute.SubstituteRevision>();
            var revisionsSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Substitute.SubstituteRevisionSerializer();
            var revisionsMasterBean = (udo.Revisions as IAdvancedUDOChildBean).IMasterBean.Childs;
            model.Revisions.ForEach(line =>
            {
                // The last row is filled if it is still empty (the blank row of a new object), else a row is added.
                udo.Revisions.SetCurrentLine(udo.Revisions.Count - 1);
                if ((udo.Revisions as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Revisions.Add();
                    udo.Revisions.SetCurrentLine(udo.Revisions.Count - 1);
                }
                revisionsSerializer.FillNew(udo.Revisions, line);
            });

            if (model.BomConfigurations == null) model.BomConfigurations = new List<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Substitute.SubstituteBomConfiguration>();
            var bomConfigurationsSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Substitute.SubstituteBomConfigurationSerializer();
            var bomConfigurationsMasterBean = (udo.BomConfigurations as IAdvancedUDOChildBean).IMasterBean.Childs;
            model.BomConfigurations.ForEach(line =>
            {
                // The last row is filled if it is still empty (the blank row of a new object), else a row is added.
                udo.BomConfigurations.SetCurrentLine(udo.BomConfigurations.Count - 1);
                if ((udo.BomConfigurations as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.BomConfigurations.Add();
                    udo.BomConfigurations.SetCurrentLine(udo.BomConfigurations.Count - 1);
                }
                bomConfigurationsSerializer.FillNew(udo.BomConfigurations, line);
            });
            return udo;
        }
    }
}
