/*
 * Converts test protocol templates, a header plus a Properties child table, between the
 * ProcessForce ITestProtocolTemplate UDO and the plugin's TestProtocolTemplate model. ToModel
 * copies the header and every filled child row out, calling UDFsToModel after each part. Update
 * merges a model into an existing UDO: it first deletes child rows the model no longer lists, then
 * matches the remaining rows by U_LineNum and treats a U_LineNum of 0 as a new row. FillNew and
 * FillNewExtended append child rows to a new UDO, optionally deleting the existing rows first, and
 * the extended variant also writes key, system and row-identity fields through string indexers.
 * All writers skip null model values, so they overwrite only what the model supplies.
 */
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocolTemplate;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocolTemplate;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.TestProtocolTemplate
{
    public class TestProtocolTemplateSerializer : ProcessForceUdoBeanSerializer
    <CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocolTemplate.TestProtocolTemplate, CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocolTemplate.ITestProtocolTemplate>
    {
        /// <summary>
        /// Header values, including the two validity dates, are copied unconditionally with nulls.
        /// User-defined header fields follow through UDFsToModel once the fixed fields are set.
        /// </summary>
        public override CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocolTemplate.TestProtocolTemplate ToModel(API.Documents.QualityControl.TestProtocolTemplate.ITestProtocolTemplate udo)
        {
            CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocolTemplate.TestProtocolTemplate model = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocolTemplate.TestProtocolTemplate();
            {
                model.Code = udo.Code;
                model.Name = udo.Name;
                model.DocEntry = udo.DocEntry;
                model.Object = udo.Object;
                model.LogInst = udo.LogInst;
                model.UserSign = udo.UserSign;
                model.U_TemplateCode = udo.U_TemplateCode;
                model.U_TemplateName = udo.U_TemplateName;
                model.U_Remarks = udo.U_Remarks;
                model.U_GrpCode = udo.U_GrpCode;
                model.U_ValidFromDate = udo.U_ValidFromDate;
                model.U_ValidToDate = udo.U_ValidToDate;
            }
            this.UDFsToModel(udo, model);
            {
                // The model always receives a fresh list, so Properties is never null after
                // ToModel; it is empty when the UDO has no filled rows. Rows for which IsRowFilled
                // returns false are left out, so empty lines never reach the model.
                model.Properties = new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocolTemplate.TestProtocolTemplateProperties>();
                udo.Properties
                .Where(udoProperties => (udoProperties as IAdvancedUDOChildBean).IsRowFilled())
                .ToList()
                .ForEach(udoProperties =>
                {
                    CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocolTemplate.TestProtocolTemplateProperties properties = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocolTemplate.TestProtocolTemplateProperties();
                    {
                        model.Properties.Add(properties);
                        properties.LogInst = udoProperties.LogInst;
                        properties.U_PrpCode = udoProperties.U_PrpCode;
                        // The cast converts between the API and model ConditionType enums by
                        // underlying number, so the two enums must keep matching values for the
                        // mapping to hold.
                        properties.U_Expression = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoProperties.U_Expression);
                        properties.U_RangeValueFrom = udoProperties.U_RangeValueFrom;
                        properties.U_RangeValueTo = udoProperties.U_RangeValueTo;
                        properties.U_ValidFromDate = udoProperties.U_ValidFromDate;
                        properties.U_ValidToDate = udoProperties.U_ValidToDate;
                        properties.U_UnitOfMeasure = udoProperties.U_UnitOfMeasure;
                        properties.U_RefCode = udoProperties.U_RefCode;
                        properties.U_Sequence = udoProperties.U_Sequence;
                        // U_LineNum is carried into the model because Update uses it to find this
                        // same row again when the model is written back.
                        properties.U_LineNum = udoProperties.U_LineNum;
                    }
                    // User-defined fields are copied per row, from the row bean onto the matching
                    // model row.
                    this.UDFsToModel(udoProperties, properties);
                }
                );
            }
            return model;
        }

        /// <summary>
        /// Merges the model into an existing UDO. Header strings and dates that are null or without
        /// a value keep what the UDO already holds; the same rule applies to every child row field
        /// below.
        /// </summary>
        public override CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocolTemplate.ITestProtocolTemplate Update(API.Documents.QualityControl.TestProtocolTemplate.ITestProtocolTemplate udo, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocolTemplate.TestProtocolTemplate model)
        {
            if (model.U_TemplateCode != null)
            {
                udo.U_TemplateCode = model.U_TemplateCode;
            }
            if (model.U_TemplateName != null)
            {
                udo.U_TemplateName = model.U_TemplateName;
            }
            if (model.U_Remarks != null)
            {
                udo.U_Remarks = model.U_Remarks;
            }
            if (model.U_GrpCode != null)
            {
                udo.U_GrpCode = model.U_GrpCode;
            }
            // Dates are nullable in the model, so HasValue plays the role the null checks play for
            // strings.
            if (model.U_ValidFromDate.HasValue)
            {
                udo.U_ValidFromDate = model.U_ValidFromDate.Value;
            }
            if (model.U_ValidToDate.HasValue)
            {
                udo.U_ValidToDate = model.U_ValidToDate.Value;
            }
            this.UDFsToUdo(udo, model, true);
            {
                // A null Properties list is treated as empty, so the deletion step below finds no
                // matching line numbers and removes every existing child row.
                if (model.Properties == null)
                {
                    model.Properties = new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocolTemplate.TestProtocolTemplateProperties>();
                }
                List<CylaLia.ProcessForce.API.Core.IUDOChildBean> propertiesMasterBean;
                // IMasterBean.Childs exposes each child row as its own bean. By contrast,
                // udo.Properties reads and writes whichever line SetCurrentLine last selected.
                propertiesMasterBean = (udo.Properties as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
                // Selects rows whose U_LineNum matches no model row, plus rows that are not
                // filled, and deletes them by CurrentPosition from highest to lowest. Deleting in
                // this order leaves each lower position in place; with positions 1 and 3 selected,
                // deleting 1 first would shift the old row 3 down to 2.
                foreach (int i in
                propertiesMasterBean
                .Where(childBean => !model.Properties
                .Any(properties => (childBean as CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocolTemplate.ITestProtocolTemplateProperties).U_LineNum == properties.U_LineNum) || (childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled() == false)
                .Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition)
                .OrderByDescending(i => i)
                )
                {
                    udo.Properties.DelRowAtPos(i);
                }
                model.Properties.ForEach(properties =>
                {
                    API.Documents.QualityControl.TestProtocolTemplate.ITestProtocolTemplateProperties propertiesChildBean = null;
                    // A U_LineNum of 0 marks a row that is new to the UDO. The cursor moves to the
                    // last line; that line is reused if it is still empty, and otherwise a line is
                    // appended and selected. The cursor itself then serves as the bean to fill.
                    if (properties.U_LineNum == 0)
                    {
                        udo.Properties.SetCurrentLine(udo.Properties.Count - 1);
                        if ((udo.Properties as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled() == true)
                        {
                            udo.Properties.Add();
                            udo.Properties.SetCurrentLine(udo.Properties.Count - 1);
                        }
                        propertiesChildBean = udo.Properties;
                    }
                    else
                    {
                        // Any other line number must match an existing child bean. If none
                        // matches, NotFoundException is thrown with the field path and the number,
                        // and the remaining model rows are not written.
                        propertiesChildBean = propertiesMasterBean
                    .FirstOrDefault(childBean => (childBean as CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocolTemplate.ITestProtocolTemplateProperties).U_LineNum == properties.U_LineNum) as CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocolTemplate.ITestProtocolTemplateProperties;
                        if (propertiesChildBean == null)
                        {
                            throw new NotFoundException("CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocolTemplate.ITestProtocolTemplateProperties.U_LineNum", $"{properties.U_LineNum}");
                        }
                    }
                    if (properties.U_PrpCode != null)
                    {
                        propertiesChildBean.U_PrpCode = properties.U_PrpCode;
                    }
                    if (properties.U_Expression.HasValue)
                    {
                        // Converted back to the API enum by numeric value, the reverse of the cast
                        // in ToModel.
                        propertiesChildBean.U_Expression = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(properties.U_Expression.Value);
                    }
                    if (properties.U_RangeValueFrom.HasValue)
                    {
                        // Range bounds are converted to double before being stored on the UDO row.
                        propertiesChildBean.U_RangeValueFrom = (double)properties.U_RangeValueFrom.Value;
                    }
                    if (properties.U_RangeValueTo.HasValue)
                    {
                        propertiesChildBean.U_RangeValueTo = (double)properties.U_RangeValueTo.Value;
                    }
                    if (properties.U_ValidFromDate.HasValue)
                    {
                        propertiesChildBean.U_ValidFromDate = properties.U_ValidFromDate.Value;
                    }
                    if (properties.U_ValidToDate.HasValue)
                    {
                        propertiesChildBean.U_ValidToDate = properties.U_ValidToDate.Value;
                    }
                    if (properties.U_UnitOfMeasure != null)
                    {
                        propertiesChildBean.U_UnitOfMeasure = properties.U_UnitOfMeasure;
                    }
                    if (properties.U_RefCode != null)
                    {
                        propertiesChildBean.U_RefCode = properties.U_RefCode;
                    }
                    if (properties.U_Sequence.HasValue)
                    {
                        propertiesChildBean.U_Sequence = properties.U_Sequence.Value;
                    }
                    // Row-level user-defined fields go to the bean chosen above, either the cursor
                    // for a new row or the matched existing bean.
                    this.UDFsToUdo(propertiesChildBean, properties, true);
                }
                );
            }
            // Returns the same UDO instance it was given, with header and rows merged.
            return udo;
        }
        /// <summary>
        /// Fills a new UDO with the same null-skipping header handling as Update. Child rows are
        /// only appended, never matched by line number, and the model's U_LineNum and LogInst are
        /// not written.
        /// </summary>
        public override CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocolTemplate.ITestProtocolTemplate FillNew(API.Documents.QualityControl.TestProtocolTemplate.ITestProtocolTemplate udo, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocolTemplate.TestProtocolTemplate model)
        {
            if (model.U_TemplateCode != null)
            {
                udo.U_TemplateCode = model.U_TemplateCode;
            }
            if (model.U_TemplateName != null)
            {
                udo.U_TemplateName = model.U_TemplateName;
            }
            if (model.U_Remarks != null)
            {
                udo.U_Remarks = model.U_Remarks;
            }
            if (model.U_GrpCode != null)
            {
                udo.U_GrpCode = model.U_GrpCode;
            }
            if (model.U_ValidFromDate.HasValue)
            {
                udo.U_ValidFromDate = model.U_ValidFromDate.Value;
            }
            if (model.U_ValidToDate.HasValue)
            {
                udo.U_ValidToDate = model.U_ValidToDate.Value;
            }
            this.UDFsToUdo(udo, model, true);
            {
                if (model.Properties == null)
                {
                    model.Properties = new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocolTemplate.TestProtocolTemplateProperties>();
                }
                List<CylaLia.ProcessForce.API.Core.IUDOChildBean> childBeanList = (udo.Properties as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
                // Unless WithDefauls is true, every existing child row is deleted first, highest
                // position first as in Update. When it is true, rows already on the UDO stay and
                // the model's rows are placed after them.
                if (!model.WithDefauls.Value)
                {
                    foreach (int i in childBeanList
                .Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition)
                .OrderByDescending(i => i)
                )
                    {
                        udo.Properties.DelRowAtPos(i);
                    }
                }
                model.Properties.ForEach(properties =>
                {
                    // Each model row takes the last line if that line is still empty, and
                    // otherwise a newly added line. For example, with one empty line left and two
                    // model rows, the first row reuses that line and the second appends a new one.
                    udo.Properties.SetCurrentLine(udo.Properties.Count - 1);
                    if ((udo.Properties as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled() == true)
                    {
                        udo.Properties.Add();
                        udo.Properties.SetCurrentLine(udo.Properties.Count - 1);
                    }
                    if (properties.U_PrpCode != null)
                    {
                        // Field writes go through udo.Properties and so land on the line just
                        // selected.
                        udo.Properties.U_PrpCode = properties.U_PrpCode;
                    }
                    if (properties.U_Expression.HasValue)
                    {
                        udo.Properties.U_Expression = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(properties.U_Expression.Value);
                    }
                    if (properties.U_RangeValueFrom.HasValue)
                    {
                        udo.Properties.U_RangeValueFrom = (double)properties.U_RangeValueFrom.Value;
                    }
                    if (properties.U_RangeValueTo.HasValue)
                    {
                        udo.Properties.U_RangeValueTo = (double)properties.U_RangeValueTo.Value;
                    }
                    if (properties.U_ValidFromDate.HasValue)
                    {
                        udo.Properties.U_ValidFromDate = properties.U_ValidFromDate.Value;
                    }
                    if (properties.U_ValidToDate.HasValue)
                    {
                        udo.Properties.U_ValidToDate = properties.U_ValidToDate.Value;
                    }
                    if (properties.U_UnitOfMeasure != null)
                    {
                        udo.Properties.U_UnitOfMeasure = properties.U_UnitOfMeasure;
                    }
                    if (properties.U_RefCode != null)
                    {
                        udo.Properties.U_RefCode = properties.U_RefCode;
                    }
                    if (properties.U_Sequence.HasValue)
                    {
                        udo.Properties.U_Sequence = properties.U_Sequence.Value;
                    }
                    // Row user-defined fields are written to the current line through the same
                    // cursor.
                    this.UDFsToUdo(udo.Properties, properties, true);
                }
                );
            }
            return udo;
        }

        /// <summary>
        /// Works like FillNew, but first writes Code, Name, DocEntry, Object, LogInst and UserSign
        /// through the UDO's string indexer. These key and system fields are written even when
        /// null.
        /// </summary>
        protected override CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocolTemplate.ITestProtocolTemplate FillNewExtended(API.Documents.QualityControl.TestProtocolTemplate.ITestProtocolTemplate udo, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocolTemplate.TestProtocolTemplate model)
        {
            udo["Code"] = model.Code;
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            if (model.U_TemplateCode != null)
            {
                udo.U_TemplateCode = model.U_TemplateCode;
            }
            if (model.U_TemplateName != null)
            {
                udo.U_TemplateName = model.U_TemplateName;
            }
            if (model.U_Remarks != null)
            {
                udo.U_Remarks = model.U_Remarks;
            }
            if (model.U_GrpCode != null)
            {
                udo.U_GrpCode = model.U_GrpCode;
            }
            if (model.U_ValidFromDate.HasValue)
            {
                udo.U_ValidFromDate = model.U_ValidFromDate.Value;
            }
            if (model.U_ValidToDate.HasValue)
            {
                udo.U_ValidToDate = model.U_ValidToDate.Value;
            }
            this.UDFsToUdo(udo, model, true);
            {
                if (model.Properties == null)
                {
                    model.Properties = new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocolTemplate.TestProtocolTemplateProperties>();
                }
                List<CylaLia.ProcessForce.API.Core.IUDOChildBean> childBeanList = (udo.Properties as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
                // The same WithDefauls rule as FillNew decides whether existing child rows are
                // cleared first.
                if (!model.WithDefauls.Value)
                {
                    foreach (int i in childBeanList
                .Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition)
                .OrderByDescending(i => i)
                )
                    {
                        udo.Properties.DelRowAtPos(i);
                    }
                }
                model.Properties.ForEach(properties =>
                {
                    // Rows are placed on the last empty line or on a freshly added one, exactly as
                    // in FillNew.
                    udo.Properties.SetCurrentLine(udo.Properties.Count - 1);
                    if ((udo.Properties as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled() == true)
                    {
                        udo.Properties.Add();
                        udo.Properties.SetCurrentLine(udo.Properties.Count - 1);
                    }
                    // LogInst and U_LineNum are written through the indexer under their property
                    // names. This lets the new row keep the model's line identity, which FillNew
                    // does not copy.
                    udo.Properties[nameof(properties.LogInst)] = properties.LogInst;
                    udo.Properties[nameof(properties.U_LineNum)] = properties.U_LineNum;
                    if (properties.U_PrpCode != null)
                    {
                        udo.Properties.U_PrpCode = properties.U_PrpCode;
                    }
                    if (properties.U_Expression.HasValue)
                    {
                        udo.Properties.U_Expression = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(properties.U_Expression.Value);
                    }
                    if (properties.U_RangeValueFrom.HasValue)
                    {
                        udo.Properties.U_RangeValueFrom = (double)properties.U_RangeValueFrom.Value;
                    }
                    if (properties.U_RangeValueTo.HasValue)
                    {
                        udo.Properties.U_RangeValueTo = (double)properties.U_RangeValueTo.Value;
                    }
                    if (properties.U_ValidFromDate.HasValue)
                    {
                        udo.Properties.U_ValidFromDate = properties.U_ValidFromDate.Value;
                    }
                    if (properties.U_ValidToDate.HasValue)
                    {
                        udo.Properties.U_ValidToDate = properties.U_ValidToDate.Value;
                    }
                    if (properties.U_UnitOfMeasure != null)
                    {
                        udo.Properties.U_UnitOfMeasure = properties.U_UnitOfMeasure;
                    }
                    if (properties.U_RefCode != null)
                    {
                        udo.Properties.U_RefCode = properties.U_RefCode;
                    }
                    if (properties.U_Sequence.HasValue)
                    {
                        udo.Properties.U_Sequence = properties.U_Sequence.Value;
                    }
                    // Row user-defined fields are applied to the current line after the fixed
                    // fields.
                    this.UDFsToUdo(udo.Properties, properties, true);
                }
                );
            }
            // Returns the same UDO instance, now holding the header, system fields and appended
            // rows.
            return udo;
        }
    }
}
