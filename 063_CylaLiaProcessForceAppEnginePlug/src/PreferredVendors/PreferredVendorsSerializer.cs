/*
 * Maps a preferred-vendors document and its vendor rows between the API object and the plugin
 * model. ToModel copies the header, then builds one model row for each filled child row. Update
 * edits an existing document: it deletes child rows the model no longer lists, then updates rows
 * matched by line number and appends rows whose line number is 0. FillNew and FillNewExtended fill
 * a new document, optionally clearing existing rows first, and append every model row;
 * FillNewExtended also writes system header fields and row line numbers through the indexers. Null
 * or valueless model properties are skipped throughout, leaving existing values.
 */
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ItemDetails.PreferredVendors;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PreferredVendors;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.PreferredVendors
{
    public class PreferredVendorsSerializer : ProcessForceUdoBeanSerializer<Models.Models.PreferredVendors.PreferredVendors, IPreferredVendors>
    {
        public override Models.Models.PreferredVendors.PreferredVendors ToModel(IPreferredVendors udo)
        {
            var model = new Models.Models.PreferredVendors.PreferredVendors()
            {
                Code = udo.Code,                
                Name = udo.Name,                
                DocEntry = udo.DocEntry,                
                Object = udo.Object,                
                LogInst = udo.LogInst,                
                UserSign = udo.UserSign,                
                U_PFVersion = udo.U_PFVersion,                
                U_PFDBVersion = udo.U_PFDBVersion,                
                U_ItemCode = udo.U_ItemCode
            };
            UDFsToModel(udo, model);
            // Rows that are not filled are skipped, so an empty trailing row in the API object
            // does not produce an empty model row.
            model.Rows = new List<PreferredVendorsRows>();
            udo.Rows.Where(udoRows => (udoRows as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach((udoRows) => {
                var rows = new PreferredVendorsRows();
                model.Rows.Add(rows);
                rows.U_ItemCode = udoRows.U_ItemCode;                
                rows.U_VendorCode = udoRows.U_VendorCode;                
                // Same conversions as the single-row serializer: the flag by enum number, the
                // percentage and dates as plain values.
                rows.U_IsDefault = (Enums.YesNoType)(udoRows.U_IsDefault);                
                rows.U_Percentage = (double)(udoRows.U_Percentage);                
                rows.U_StartDate = (DateTime)(udoRows.U_StartDate);                
                rows.U_EndDate = (DateTime)(udoRows.U_EndDate);                
                rows.U_LineNum = udoRows.U_LineNum;
                UDFsToModel(udoRows, rows);
            });
            return model;
        }

        public override IPreferredVendors Update(IPreferredVendors udo, Models.Models.PreferredVendors.PreferredVendors model)
        {
            if (model.U_ItemCode != null)
              udo.U_ItemCode = model.U_ItemCode;            
            UDFsToUdo(udo, model, true);
            // A missing Rows list is treated as empty, which means the delete step below removes
            // every existing child row.
            if (model.Rows == null) {
                model.Rows = new List<PreferredVendorsRows>();
            }
            // Childs is the full set of child beans behind the Rows cursor; it is used both to
            // find rows to delete and to look up rows by line number.
            var rowsMasterBean = (udo.Rows as IAdvancedUDOChildBean).IMasterBean.Childs;
            // A row is deleted when no model row has its line number or when it is not filled.
            // Positions are removed from highest to lowest so earlier deletions do not shift the
            // rest; for positions 1 and 3, deleting 3 first leaves position 1 pointing at the same
            // row.
            foreach (var childBean in rowsMasterBean.Where(childBean => !model.Rows.Any(rows => childBean.U_LineNum == rows.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                udo.Rows.DelRowAtPos(childBean);
            
            model.Rows.ForEach((rows) => {
                IPreferredVendorsRows udoRows = null;
                // Line number 0 marks a new row. The cursor moves to the last row, and a new row
                // is added only if that last row is already filled, so an empty trailing row is
                // reused instead of leaving a blank one behind.
                if (rows.U_LineNum == 0) {
                    udo.Rows.SetCurrentLine(udo.Rows.Count - 1);
                    if ((udo.Rows as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Rows.Add();
                        udo.Rows.SetCurrentLine(udo.Rows.Count - 1);
                    }

                    // udo.Rows acts as a cursor over the current line, so assigning it here writes
                    // the new values to the line just selected.
                    udoRows = udo.Rows;
                }
                else {
                    // Any other line number must match an existing child; a number that is not
                    // found raises NotFoundException naming the field and the value.
                    udoRows = rowsMasterBean.FirstOrDefault((childBean) => 
                    childBean.U_LineNum == rows.U_LineNum) as IPreferredVendorsRows;
                    if (udoRows == null) {
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.ItemDetails.PreferredVendors.IPreferredVendorsRows.U_LineNum", $"{rows.U_LineNum}");
                    }
                }

                if (rows.U_ItemCode != null)
                  udoRows.U_ItemCode = rows.U_ItemCode;                
                if (rows.U_VendorCode != null)
                  udoRows.U_VendorCode = rows.U_VendorCode;                
                if (rows.U_IsDefault.HasValue)
                  udoRows.U_IsDefault = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(rows.U_IsDefault.Value);                
                if (rows.U_Percentage.HasValue)
                  udoRows.U_Percentage = (double)rows.U_Percentage.Value;                
                if (rows.U_StartDate.HasValue)
                  udoRows.U_StartDate = (DateTime)rows.U_StartDate.Value;                
                if (rows.U_EndDate.HasValue)
                  udoRows.U_EndDate = (DateTime)rows.U_EndDate.Value;
                UDFsToUdo(udoRows, rows, true);
            });
            return udo;
        }

        public override IPreferredVendors FillNew(IPreferredVendors udo, Models.Models.PreferredVendors.PreferredVendors model)
        {
            if (model.U_ItemCode != null)
              udo.U_ItemCode = model.U_ItemCode;            
            UDFsToUdo(udo, model, true);
            if (model.Rows == null) {
                model.Rows = new List<PreferredVendorsRows>();
            }
            var rowsMasterBean = (udo.Rows as IAdvancedUDOChildBean).IMasterBean.Childs;
            // WithDefauls must have a value, since .Value on an empty nullable throws
            // InvalidOperationException. When it is false, every existing child row is removed,
            // highest position first so the remaining positions stay valid.
            if (!(model.WithDefauls).Value) 
            {
                foreach (var i in rowsMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                   udo.Rows.DelRowAtPos(i);
            }
            
            model.Rows.ForEach((rows) => {
              // Each model row goes to the last line, reusing it when empty and adding a line when
              // it is filled, so the rows keep the model's order.
              udo.Rows.SetCurrentLine(udo.Rows.Count - 1);
              if ((udo.Rows as IAdvancedUDOChildBean).IsRowFilled())
              {
                udo.Rows.Add();
                udo.Rows.SetCurrentLine(udo.Rows.Count - 1);
              }

              if (rows.U_ItemCode != null)
                udo.Rows.U_ItemCode = rows.U_ItemCode;              
              if (rows.U_VendorCode != null)
                udo.Rows.U_VendorCode = rows.U_VendorCode;              
              if (rows.U_IsDefault.HasValue)
                udo.Rows.U_IsDefault = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(rows.U_IsDefault.Value);              
              if (rows.U_Percentage.HasValue)
                udo.Rows.U_Percentage = (double)rows.U_Percentage.Value;              
              if (rows.U_StartDate.HasValue)
                udo.Rows.U_StartDate = (DateTime)rows.U_StartDate.Value;              
              if (rows.U_EndDate.HasValue)
                udo.Rows.U_EndDate = (DateTime)rows.U_EndDate.Value;
              UDFsToUdo(udo.Rows, rows, true);              
            });
            return udo;
        }

        protected override IPreferredVendors FillNewExtended(IPreferredVendors udo, Models.Models.PreferredVendors.PreferredVendors model)
        {
            // System header fields are written through the string indexer and unconditionally, so
            // null model values are written too, unlike U_ItemCode below.
            udo["Code"] = model.Code;
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            udo["U_PFVersion"] = model.U_PFVersion;
            udo["U_PFDBVersion"] = model.U_PFDBVersion;

            if (model.U_ItemCode != null)
              udo.U_ItemCode = model.U_ItemCode;            
            UDFsToUdo(udo, model, true);
            if (model.Rows == null) {
                model.Rows = new List<PreferredVendorsRows>();
            }
            var rowsMasterBean = (udo.Rows as IAdvancedUDOChildBean).IMasterBean.Childs;
            if (!(model.WithDefauls).Value) 
            {
                foreach (var i in rowsMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                   udo.Rows.DelRowAtPos(i);
            }
            
            model.Rows.ForEach((rows) => {
              udo.Rows.SetCurrentLine(udo.Rows.Count - 1);
              if ((udo.Rows as IAdvancedUDOChildBean).IsRowFilled())
              {
                udo.Rows.Add();
                udo.Rows.SetCurrentLine(udo.Rows.Count - 1);
              }

              // The row's line number is copied from the model unconditionally; FillNew leaves it
              // unset.
              udo.Rows["U_LineNum"] = rows.U_LineNum;
              if (rows.U_ItemCode != null)
                udo.Rows.U_ItemCode = rows.U_ItemCode;              
              if (rows.U_VendorCode != null)
                udo.Rows.U_VendorCode = rows.U_VendorCode;              
              if (rows.U_IsDefault.HasValue)
                udo.Rows.U_IsDefault = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(rows.U_IsDefault.Value);              
              if (rows.U_Percentage.HasValue)
                udo.Rows.U_Percentage = (double)rows.U_Percentage.Value;              
              if (rows.U_StartDate.HasValue)
                udo.Rows.U_StartDate = (DateTime)rows.U_StartDate.Value;              
              if (rows.U_EndDate.HasValue)
                udo.Rows.U_EndDate = (DateTime)rows.U_EndDate.Value;
              UDFsToUdo(udo.Rows, rows, true);              
            });
            return udo;
        }
    }
}
