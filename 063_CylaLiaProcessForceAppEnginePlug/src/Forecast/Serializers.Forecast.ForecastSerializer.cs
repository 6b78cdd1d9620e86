/*
 * Converts a forecast document between its API object and the plugin's model, covering the header
 * fields and the child rows. ToModel reads the API object into a new model and skips rows that are
 * not filled. Update, FillNew and FillNewExtended write the model back, setting only the fields
 * the model carries as non-null, so a null means "leave as is". Update matches existing rows by
 * U_LineNum, deletes unmatched or empty ones and appends rows whose U_LineNum is 0. The two fill
 * methods can first clear all existing rows and then append every model row; only FillNewExtended
 * also writes U_LineNum. User-defined fields go through UDFsToModel and UDFsToUdo for the header
 * and for each row.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Documents.MRP.Forecast;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Forecast;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Forecast
{
    public class ForecastSerializer : ProcessForceUdoBeanSerializer<Models.Models.Forecast.Forecast, IForecast>
    {
        public override Models.Models.Forecast.Forecast ToModel(IForecast udo)
        {
            var model = new Models.Models.Forecast.Forecast();
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.U_ForecastCode = udo.U_ForecastCode;
            model.U_ForecastName = udo.U_ForecastName;
            model.U_StartDate = udo.U_StartDate;
            model.U_EndDate = udo.U_EndDate;
            model.U_OwnerCode = udo.U_OwnerCode;
            // The API ViewType is cast to the model's nullable ViewType by its underlying value,
            // so both enums must keep matching numbers for each member.
            model.U_View = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ViewType?)(udo.U_View);
            UDFsToModel(udo, model);

            // The row list is rebuilt from scratch, and only rows for which IsRowFilled is true
            // are copied, so a blank line in the API object produces no model row.
            model.Rows = new List<Rows>();
            // removing empty rows
            udo.Rows.Where(udoRows => (udoRows as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoRows =>
            {
                var modelRows = new Rows();
                model.Rows.Add(modelRows);
                modelRows.U_ItemCode = udoRows.U_ItemCode;
                modelRows.U_RevCode = udoRows.U_RevCode;
                modelRows.U_BranchCode = udoRows.U_BranchCode;
                modelRows.U_WhsCode = udoRows.U_WhsCode;
                modelRows.U_Date = udoRows.U_Date;
                modelRows.U_Quantity = udoRows.U_Quantity;
                // U_LineNum is carried into the model so that Update can later match this row back
                // to its API row.
                modelRows.U_LineNum = udoRows.U_LineNum;
                UDFsToModel(udoRows, modelRows);
            });

            return model;
        }

        public override IForecast Update(IForecast udo, Models.Models.Forecast.Forecast model)
        {
            // Each header field is written only when the model value is non-null, which lets a
            // caller send a partial model; none of these fields can be cleared to null through
            // this method.
            if (model.Code != null) udo.Code = model.Code;
            if (model.Name != null) udo.Name = model.Name;
            if (model.U_ForecastCode != null) udo.U_ForecastCode = model.U_ForecastCode;
            if (model.U_ForecastName != null) udo.U_ForecastName = model.U_ForecastName;
            if (model.U_StartDate != null) udo.U_StartDate = model.U_StartDate.Value;
            if (model.U_EndDate != null) udo.U_EndDate = model.U_EndDate.Value;
            if (model.U_OwnerCode != null) udo.U_OwnerCode = model.U_OwnerCode;
            if (model.U_View != null) udo.U_View = (global::CylaLia.ProcessForce.API.Documents.MRP.Forecast.ViewType)(model.U_View.Value);

            UDFsToUdo(udo, model);

            // A null Rows list is treated as empty, which makes the deletion step below remove
            // every existing row.
            if (model.Rows == null) model.Rows = new List<Rows>();
            // Childs holds the row beans under the master bean; it is used both to choose rows to
            // delete and to find existing rows by U_LineNum.
            List<IUDOChildBean> rowsMasterBean = (udo.Rows as IAdvancedUDOChildBean).IMasterBean.Childs;
            // deleting rows
            foreach (var i in rowsMasterBean.Where(childBean => !model.Rows.Any(rows => (childBean as IRows).U_LineNum == rows.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).Select(i => i))
            {
                // A row is removed when no model row has its U_LineNum or when it is not filled.
                // Positions are deleted highest first so that each deletion leaves lower positions
                // unchanged: with rows at 0, 1 and 2 and rows 1 and 2 to go, deleting 2 and then 1
                // keeps both positions valid, while deleting 1 first would shift the old row 2
                // down to 1.
                udo.Rows.DelRowAtPos(i);
            }
            model.Rows.ForEach(rows =>
            {
                IRows udoRows = null;
                if (rows.U_LineNum == 0)
                {
                    // in this case is new one, we need to create one
                    udo.Rows.SetCurrentLine(udo.Rows.Count - 1);
                    if ((udo.Rows as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Rows.Add();
                        udo.Rows.SetCurrentLine(udo.Rows.Count - 1);
                    }
                    // The Rows object itself is the write target here because its fields act on
                    // whichever line is current.
                    udoRows = udo.Rows;
                }
                else
                {
                    // Existing rows are found by U_LineNum among the child beans. A number the
                    // object lacks raises NotFoundException carrying that number, by which time
                    // rows earlier in the model list have already been written.
                    udoRows = rowsMasterBean.FirstOrDefault(childBean => (childBean as IRows).U_LineNum == rows.U_LineNum) as IRows;

                    if (udoRows == null)
                    {
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.MRP.Forecast.IRows.U_LineNum", ($"{rows.U_LineNum}"));
                    }
                }
                // As in the header, null row fields are left untouched, and U_LineNum is never
                // written here because it only identifies the row.
                if (rows.U_ItemCode != null) udoRows.U_ItemCode = rows.U_ItemCode;
                if (rows.U_RevCode != null) udoRows.U_RevCode = rows.U_RevCode;
                if (rows.U_BranchCode != null) udoRows.U_BranchCode = rows.U_BranchCode;
                if (rows.U_WhsCode != null) udoRows.U_WhsCode = rows.U_WhsCode;
                if (rows.U_Date != null) udoRows.U_Date = rows.U_Date.Value;
                // The model quantity is converted to double, the type the API row property takes.
                if (rows.U_Quantity != null) udoRows.U_Quantity = (double)rows.U_Quantity.Value;

                UDFsToUdo(udoRows, rows);
            });

            return udo;
        }
        /// <summary>
        /// Fills a new document without matching rows by line number: every model row is appended,
        /// and U_LineNum is not set.
        /// </summary>
        public override IForecast FillNew(IForecast udo, Models.Models.Forecast.Forecast model)
        {
            if (model.Code != null) udo.Code = model.Code;
            if (model.Name != null) udo.Name = model.Name;
            if (model.U_ForecastCode != null) udo.U_ForecastCode = model.U_ForecastCode;
            if (model.U_ForecastName != null) udo.U_ForecastName = model.U_ForecastName;
            if (model.U_StartDate != null) udo.U_StartDate = model.U_StartDate.Value;
            if (model.U_EndDate != null) udo.U_EndDate = model.U_EndDate.Value;
            if (model.U_OwnerCode != null) udo.U_OwnerCode = model.U_OwnerCode;
            if (model.U_View != null) udo.U_View = (global::CylaLia.ProcessForce.API.Documents.MRP.Forecast.ViewType)(model.U_View.Value);

            UDFsToUdo(udo, model);

            if (model.Rows == null) model.Rows = new List<Rows>();
            List<IUDOChildBean> rowsMasterBean = (udo.Rows as IAdvancedUDOChildBean).IMasterBean.Childs;
            
            // When WithDefauls is false, every row the object already holds is deleted, highest
            // position first. When it is true, those rows stay and the model rows are added after
            // them.
            if (!model.WithDefauls.Value)
            {
                // deleting rows
                foreach (var i in rowsMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).Select(i => i))
                {
                    udo.Rows.DelRowAtPos(i);
                }
            }
            
            model.Rows.ForEach(rows =>
            {
                // The same append rule as for new rows in Update applies: an empty last line is
                // reused, otherwise a new line is added and selected.
                udo.Rows.SetCurrentLine(udo.Rows.Count - 1);
                if ((udo.Rows as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Rows.Add();
                    udo.Rows.SetCurrentLine(udo.Rows.Count - 1);
                }

                if (rows.U_ItemCode != null) udo.Rows.U_ItemCode = rows.U_ItemCode;
                if (rows.U_RevCode != null) udo.Rows.U_RevCode = rows.U_RevCode;
                if (rows.U_BranchCode != null) udo.Rows.U_BranchCode = rows.U_BranchCode;
                if (rows.U_WhsCode != null) udo.Rows.U_WhsCode = rows.U_WhsCode;
                if (rows.U_Date != null) udo.Rows.U_Date = rows.U_Date.Value;
                if (rows.U_Quantity != null) udo.Rows.U_Quantity = (double)rows.U_Quantity.Value;

                UDFsToUdo(udo.Rows, rows);
            });

            return udo;
        }

        /// <summary>
        /// Works like FillNew and also writes each row's U_LineNum from the model.
        /// </summary>
        protected override IForecast FillNewExtended(IForecast udo, Models.Models.Forecast.Forecast model)
        {
            if (model.Code != null) udo.Code = model.Code;
            if (model.Name != null) udo.Name = model.Name;
            if (model.U_ForecastCode != null) udo.U_ForecastCode = model.U_ForecastCode;
            if (model.U_ForecastName != null) udo.U_ForecastName = model.U_ForecastName;
            if (model.U_StartDate != null) udo.U_StartDate = model.U_StartDate.Value;
            if (model.U_EndDate != null) udo.U_EndDate = model.U_EndDate.Value;
            if (model.U_OwnerCode != null) udo.U_OwnerCode = model.U_OwnerCode;
            if (model.U_View != null) udo.U_View = (global::CylaLia.ProcessForce.API.Documents.MRP.Forecast.ViewType)(model.U_View.Value);

            UDFsToUdo(udo, model);

            if (model.Rows == null) model.Rows = new List<Rows>();
            List<IUDOChildBean> rowsMasterBean = (udo.Rows as IAdvancedUDOChildBean).IMasterBean.Childs;
            
            if (!model.WithDefauls.Value)
            {
                // deleting rows
                foreach (var i in rowsMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).Select(i => i))
                {
                    udo.Rows.DelRowAtPos(i);
                }
            }
            
            model.Rows.ForEach(rows =>
            {
                udo.Rows.SetCurrentLine(udo.Rows.Count - 1);
                if ((udo.Rows as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Rows.Add();
                    udo.Rows.SetCurrentLine(udo.Rows.Count - 1);
                }

                // U_LineNum is written through the name indexer keyed by nameof(IRows.U_LineNum),
                // with no null check, so the model's number is carried over as is, 0 included.
                udo.Rows[nameof(IRows.U_LineNum)] = rows.U_LineNum;
                if (rows.U_ItemCode != null) udo.Rows.U_ItemCode = rows.U_ItemCode;
                if (rows.U_RevCode != null) udo.Rows.U_RevCode = rows.U_RevCode;
                if (rows.U_BranchCode != null) udo.Rows.U_BranchCode = rows.U_BranchCode;
                if (rows.U_WhsCode != null) udo.Rows.U_WhsCode = rows.U_WhsCode;
                if (rows.U_Date != null) udo.Rows.U_Date = rows.U_Date.Value;
                if (rows.U_Quantity != null) udo.Rows.U_Quantity = (double)rows.U_Quantity.Value;

                UDFsToUdo(udo.Rows, rows);
            });

            return udo;
        }
    }
}
