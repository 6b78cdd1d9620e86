using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.MO360.Objects;
using CylaLia.AppEngine.MO360.Plugin.Models.Models.Objects;
using SavedGanttView = CylaLia.AppEngine.MO360.Plugin.Models.Models.Objects.SavedGanttView;
using CylaLia.Core2.Beans;
using System;
using System.Linq;

namespace CylaLia.AppEngine.MO360.Plugin.Serializers.Serializers.Objects
{
    public class SavedGanttViewSerializer : UdoBeanSerializer<SavedGanttView, ISavedGanttView>
    {
        public override SavedGanttView ToModel(ISavedGanttView udo)
        {
            SavedGanttView model = new SavedGanttView
            {
                Code = udo.Code,
                Name = udo.Name,
                U_UpdatedBy = udo.U_UpdatedBy,
                U_ViewType = udo.U_ViewType,
                U_RefreshInterval = udo.U_RefreshInterval,
                U_VisibleTimeSpan = udo.U_VisibleTimeSpan,
                U_AllResources = udo.U_AllResources,
                U_NumberOfResources = udo.U_NumberOfResources,

            };
            UDFsToModel(udo, model);
            model.Resources = new System.Collections.Generic.List<SavedGanttViewResources>();

            // Blank placeholder rows are filtered out, so the model holds only rows with content.
            udo.Resources.Where(udoResources => (udoResources as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoResources =>
            {
                SavedGanttViewResources resources = new SavedGanttViewResources
                {
                    Code = udoResources.Code,
                    Object = udoResources.Object,
                    U_RscCode = udoResources.U_RscCode,
                    U_LineNum = udoResources.U_LineNum,
                };
                // The row object is added before its user-defined fields are filled, but it is the
                // same reference, so the list ends up complete either way.
                model.Resources.Add(resources);
                UDFsToModel(udoResources, resources);
            });
            return model;
        }

        public override ISavedGanttView Update(ISavedGanttView udo, SavedGanttView model)
        {

            if (model.Code != null)
                udo.Code = model.Code;

            if (model.Name != null)
                udo.Name = model.Name;

            // A null header field is replaced with new int(), which is 0. The enum fields below
            // get the member whose value is 0, so Update always overwrites every header field.
            if (model.U_UpdatedBy != null)
                udo.U_UpdatedBy = model.U_UpdatedBy.Value;
            else
                udo.U_UpdatedBy = (int)(new int());

            if (model.U_ViewType != null)
                udo.U_ViewType = model.U_ViewType.Value;
            else
                udo.U_ViewType = (ViewTypeEnum)(new int());

            if (model.U_RefreshInterval != null)
                udo.U_RefreshInterval = model.U_RefreshInterval.Value;
            else
                udo.U_RefreshInterval = (int)(new int());

            if (model.U_VisibleTimeSpan != null)
                udo.U_VisibleTimeSpan = model.U_VisibleTimeSpan.Value;
            else
                udo.U_VisibleTimeSpan = (int)(new int());

            if (model.U_AllResources != null)
                udo.U_AllResources = model.U_AllResources.Value;
            else
                udo.U_AllResources = (YesNoType)(new int());

            if (model.U_NumberOfResources != null)
                udo.U_NumberOfResources = model.U_NumberOfResources.Value;
            else
                udo.U_NumberOfResources = (int)(new int());

            UDFsToUdo(udo, model, true);

            // A null Resources list is treated as empty, which makes the next step delete every
            // existing row.
            if (model.Resources == null)
                model.Resources = new System.Collections.Generic.List<SavedGanttViewResources>();

            var resourcesMasterBean = (udo.Resources as IAdvancedUDOChildBean).IMasterBean.Childs;
            var notUsed = resourcesMasterBean.Where(childBean => !model.Resources.Any(resources => ((childBean as ISavedGanttViewResources).U_LineNum == resources.U_LineNum)) || !(childBean as IAdvancedUDOChildBean).IsRowFilled());
            // Positions are collected with ToList before any deletion and are removed highest
            // first, so earlier deletes do not shift the positions still waiting. For example,
            // positions 0 and 2 are deleted as 2, then 0.
            notUsed.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToList().ForEach(i => udo.Resources.DelRowAtPos(i));

            model.Resources.ForEach(resources =>
            {
                ISavedGanttViewResources udoObj = null;
                if (resources.U_LineNum == 0)
                {
                    (udo.Resources as IUDOChildBean).SetCurrentLine(udo.Resources.Count - 1);
                    if ((udo.Resources as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Resources.Add();
                        (udo.Resources as IUDOChildBean).SetCurrentLine(udo.Resources.Count - 1);
                    }
                    udoObj = udo.Resources;
                }
                else
                {
                    // Any non-zero line number must match an existing row, or NotFoundException is
                    // thrown with the field name and value. A null U_LineNum equals no row's line,
                    // so it also ends here.
                    udoObj = resourcesMasterBean.FirstOrDefault(childBean => (childBean as ISavedGanttViewResources).U_LineNum == resources.U_LineNum) as ISavedGanttViewResources;
                    if (udoObj == null)
                    {
                        throw new NotFoundException("CylaLia.AppEngine.MO360.Objects.ISavedGanttViewResources.U_LineNum",
                            $"{resources.U_LineNum}");
                    }
                }

                if (resources.U_RscCode != null)
                    udoObj.U_RscCode = resources.U_RscCode;

                if (resources.U_LineNum != null)
                    udoObj.U_LineNum = resources.U_LineNum.Value;
                else
                    udoObj.U_LineNum = 0;

                UDFsToUdo(udoObj, resources, true);
            });
            return udo;
        }

        /// <summary>
        /// Only non-null fields are written, so the new object keeps its own defaults for the rest.
        /// </summary>
        public override ISavedGanttView FillNew(ISavedGanttView udo, SavedGanttView model)
        {
            if (model.Code != null)
                udo.Code = model.Code;

            if (model.Name != null)
                udo.Name = model.Name;

            if (model.U_UpdatedBy != null)
                udo.U_UpdatedBy = model.U_UpdatedBy.Value;

            if (model.U_ViewType != null)
                udo.U_ViewType = model.U_ViewType.Value;

            if (model.U_RefreshInterval != null)
                udo.U_RefreshInterval = model.U_RefreshInterval.Value;

            if (model.U_VisibleTimeSpan != null)
                udo.U_VisibleTimeSpan = model.U_VisibleTimeSpan.Value;

            if (model.U_AllResources != null)
                udo.U_AllResources = model.U_AllResources.Value;

            if (model.U_NumberOfResources != null)
                udo.U_NumberOfResources = model.U_NumberOfResources.Value;

            UDFsToUdo(udo, model, true);

            if (model.Resources == null)
                model.Resources = new System.Collections.Generic.List<SavedGanttViewResources>();

            var resourcesMasterBean = (udo.Resources as IAdvancedUDOChildBean).IMasterBean.Childs;

            // WithDefauls must have a value, because reading .Value on a null nullable throws
            // InvalidOperationException. When it is false, all pre-existing rows are deleted
            // highest position first. When it is true, model rows are appended after the existing
            // ones.
            if (!model.WithDefauls.Value)
            {
                resourcesMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToList().ForEach(i => udo.Resources.DelRowAtPos(i));
            }

            // Each resource goes onto the last row, which is reused if blank and otherwise gets a
            // new row added after it. For example, an object with one blank row and two resources
            // fills that row and then adds one more.
            model.Resources.ForEach((resources) =>
            {
                (udo.Resources as IUDOChildBean).SetCurrentLine(udo.Resources.Count - 1);
                if ((udo.Resources as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Resources.Add();
                    (udo.Resources as IUDOChildBean).SetCurrentLine(udo.Resources.Count - 1);
                }

                if (resources.U_RscCode != null)
                    udo.Resources.U_RscCode = resources.U_RscCode;

                // A missing line number leaves the new row's default in place.
                if (resources.U_LineNum != null)
                    udo.Resources.U_LineNum = resources.U_LineNum.Value;

                // udo.Resources is still positioned on the row just filled, so the user-defined
                // fields go to that row.
                UDFsToUdo(udo.Resources, resources, true);
            });

            return udo;
        }

        /// <summary>
        /// Matches FillNew on the header and on row handling, but also writes each resource's Code
        /// and Object onto its child row through the ProcessForce string indexer.
        /// </summary>
        protected override ISavedGanttView FillNewExtended(ISavedGanttView udo, SavedGanttView model)
        {
            if (model.Code != null)
                udo.Code = model.Code;

            if (model.Name != null)
                udo.Name = model.Name;

            if (model.U_UpdatedBy != null)
                udo.U_UpdatedBy = model.U_UpdatedBy.Value;

            if (model.U_ViewType != null)
                udo.U_ViewType = model.U_ViewType.Value;

            if (model.U_RefreshInterval != null)
                udo.U_RefreshInterval = model.U_RefreshInterval.Value;

            if (model.U_VisibleTimeSpan != null)
                udo.U_VisibleTimeSpan = model.U_VisibleTimeSpan.Value;

            if (model.U_AllResources != null)
                udo.U_AllResources = model.U_AllResources.Value;

            if (model.U_NumberOfResources != null)
                udo.U_NumberOfResources = model.U_NumberOfResources.Value;

            UDFsToUdo(udo, model, true);

            if (model.Resources == null)
                model.Resources = new System.Collections.Generic.List<SavedGanttViewResources>();

            var resourcesMasterBean = (udo.Resources as IAdvancedUDOChildBean).IMasterBean.Childs;

            if (!model.WithDefauls.Value)
            {
                resourcesMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToList().ForEach(i => udo.Resources.DelRowAtPos(i));
            }

            // The two indexer writes come right after the cursor is placed, so the keys go onto
            // the row that the remaining fields then fill.
            model.Resources.ForEach((resources) =>
            {
                (udo.Resources as IUDOChildBean).SetCurrentLine(udo.Resources.Count - 1);
                if ((udo.Resources as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Resources.Add();
                    (udo.Resources as IUDOChildBean).SetCurrentLine(udo.Resources.Count - 1);
                }
                (udo.Resources as CylaLia.ProcessForce.API.Core.IUDOChildBean)["Code"] = resources.Code;
                (udo.Resources as CylaLia.ProcessForce.API.Core.IUDOChildBean)["Object"] = resources.Object;

                if (resources.U_RscCode != null)
                    udo.Resources.U_RscCode = resources.U_RscCode;

                if (resources.U_LineNum != null)
                    udo.Resources.U_LineNum = resources.U_LineNum.Value;

                // Targets the row under the cursor, which is the one just appended or reused for
                // this resource.
                UDFsToUdo(udo.Resources, resources, true);
            });

            return udo;
        }
    }
}
