/*
 * Maps between an ITrade document bean, with its Rates and Qualifications child rows, and a Trade
 * model. ToModel reads the bean into a new model, and the other three methods write model values
 * back onto the bean. On the header and the typed child fields, a null model value leaves the bean
 * value unchanged. Child rows are written by selecting a line with SetCurrentLine and assigning
 * through udo.Rates or udo.Qualifications, so the selection must happen before the field writes.
 * Update matches existing rows by U_LineNum, while the FillNew variants only append rows.
 */
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Trade;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Trade
{
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Trade;
    /// <summary>
    /// The typed bean work lives here, and the generic base supplies the UDFsToModel and UDFsToUdo
    /// helpers used for user-defined fields.
    /// </summary>
    public class TradeSerializer : ProcessForceUdoBeanSerializer<Models.Models.Trade.Trade, ITrade>
    {
        /// <summary>
        /// Builds a fresh model on each call, so a model returned earlier never shares child lists
        /// with a later one.
        /// </summary>
        public override Models.Models.Trade.Trade ToModel(ITrade udo)
        {
            var model = new Models.Models.Trade.Trade();
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.U_Description = udo.U_Description;
            model.U_Class = udo.U_Class;

            // User-defined fields are copied after the fixed header fields, through the base-class
            // helper.
            UDFsToModel(udo, model);
            
            model.Rates = new List<Rate>();
            // Only rows whose IsRowFilled is true become Rate entries, so an empty trailing row of
            // the bean never shows up in the model. ToList takes a snapshot before ForEach runs.
            udo.Rates.Where(udoRates => ((IAdvancedUDOChildBean) udoRates).IsRowFilled()).ToList().ForEach(delegate(IRate udoRates)
            {
                var Rates = new Rate();
                // The Rate is added to the list before its fields are set. Because the list holds
                // the same object, the later assignments still show in model.Rates.
                model.Rates.Add(Rates);
                Rates.Code = udoRates.Code;
                Rates.Object = udoRates.Object;
                Rates.LogInst = udoRates.LogInst;
                // This casts between two separate HourType enums through their underlying numeric
                // values, so the members of both enums must have matching numbers. A null stays
                // null.
                Rates.U_TypeOfHours = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.HourType?)(udoRates.U_TypeOfHours);
                Rates.U_Department = udoRates.U_Department;
                Rates.U_HourlyRate = udoRates.U_HourlyRate;
                Rates.U_StartDate = udoRates.U_StartDate;
                Rates.U_EndDate = udoRates.U_EndDate;
                Rates.U_Currency = udoRates.U_Currency;
                Rates.U_LineNum = udoRates.U_LineNum;

                UDFsToModel(udoRates, Rates);
            }
            );
            
            // Qualifications are read with the same rule as Rates: unfilled rows are skipped, and
            // each entry is added first and then filled.
            model.Qualifications = new List<Qualification>();
            udo.Qualifications.Where(udoQualifications => ((IAdvancedUDOChildBean) udoQualifications).IsRowFilled()).ToList().ForEach(delegate(IQualification udoQualifications)
            {
                var Qualifications = new Qualification();
                model.Qualifications.Add(Qualifications);
                Qualifications.Code = udoQualifications.Code;
                Qualifications.Object = udoQualifications.Object;
                Qualifications.LogInst = udoQualifications.LogInst;
                Qualifications.U_QualificationCode = udoQualifications.U_QualificationCode;
                Qualifications.U_Description = udoQualifications.U_Description;
                Qualifications.U_Class = udoQualifications.U_Class;
                Qualifications.U_LineNum = udoQualifications.U_LineNum;

                UDFsToModel(udoQualifications, Qualifications);
            }
            );
            
            return model;
        }

        /// <summary>
        /// Applies the model onto an existing bean and changes the model itself, because null child
        /// lists are replaced with empty ones. A null Rates list therefore becomes empty, and the
        /// deletion step then removes every existing rate row.
        /// </summary>
        public override ITrade Update(ITrade udo, Models.Models.Trade.Trade model)
        {
            if (model.Code != null) udo.Code = model.Code;
            if (model.Name != null) udo.Name = model.Name;
            if (model.U_Description != null) udo.U_Description = model.U_Description;
            if (model.U_Class != null) udo.U_Class = model.U_Class;

            UDFsToUdo(udo, model, true);
            
            if (model.Rates == null) model.Rates = new List<Rate>();
            // Holds all child rows of the bean. It is used both to find the positions to delete
            // and to look up a row by U_LineNum further down.
            var ratesMasterBean = ((IAdvancedUDOChildBean) udo.Rates).IMasterBean.Childs;
            // Deletes bean rows whose U_LineNum matches no model rate, and also any row that is
            // not filled. OrderByDescending buffers all positions before the first deletion and
            // removes them from the highest down. For example, with positions 1 and 3, row 3 goes
            // first, so position 1 still points at the same row even if a removal shifts the rows
            // after it.
            foreach (var pos in ratesMasterBean.Where(childBean => !model.Rates.Any(rates => childBean.U_LineNum == rates.U_LineNum) || !((IAdvancedUDOChildBean)childBean).IsRowFilled()).Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i))
            {
                udo.Rates.DelRowAtPos(pos);
            }
            model.Rates.ForEach(delegate(Rate rates)
            {
                IRate udoRates = null;
                if(rates.U_LineNum == 0)
                {
                    udo.Rates.SetCurrentLine(udo.Rates.Count - 1);
                    if(((IAdvancedUDOChildBean) udo.Rates).IsRowFilled())
                    {
                        udo.Rates.Add();
                        udo.Rates.SetCurrentLine(udo.Rates.Count - 1);
                    }
                    udoRates = udo.Rates;
                }
                else
                {
                    udoRates = ratesMasterBean.FirstOrDefault(childBean => childBean.U_LineNum == rates.U_LineNum) as IRate;
                    if(udoRates == null)
                    {
                        throw new NotFoundException(typeof(IRate).FullName + "." + "U_LineNum", String.Format("{0}", rates.U_LineNum));
                    }
                }
                // Only fields that are set in the model are written. Code, Object, LogInst and
                // U_LineNum are never written here, so an existing row keeps its identity.
                if(rates.U_TypeOfHours != null) udoRates.U_TypeOfHours = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Trade.HourType)(rates.U_TypeOfHours.Value);
                if(rates.U_Department != null) udoRates.U_Department = rates.U_Department;
                if(rates.U_HourlyRate != null) udoRates.U_HourlyRate = rates.U_HourlyRate.Value;
                if(rates.U_StartDate != null) udoRates.U_StartDate = rates.U_StartDate.Value;
                if(rates.U_EndDate != null) udoRates.U_EndDate = rates.U_EndDate.Value;
                if(rates.U_Currency != null) udoRates.U_Currency = rates.U_Currency;

                UDFsToUdo(udoRates, rates, true);
            });
            
            // Qualifications are reconciled in the same order as Rates: null list to empty, then
            // delete unmatched or unfilled rows, then edit matched rows or append rows with line
            // number 0.
            if (model.Qualifications == null) model.Qualifications = new List<Qualification>();
            var qualificationsMasterBean = ((IAdvancedUDOChildBean) udo.Qualifications).IMasterBean.Childs;
            // Deletion is again done from the highest position down, using positions collected
            // before any row is removed.
            foreach (var pos in qualificationsMasterBean.Where(childBean => !model.Qualifications.Any(qualifications => childBean.U_LineNum == qualifications.U_LineNum) || !((IAdvancedUDOChildBean)childBean).IsRowFilled()).Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i))
            {
                udo.Qualifications.DelRowAtPos(pos);
            }
            model.Qualifications.ForEach(delegate(Qualification qualifications)
            {
                IQualification udoQualifications = null;
                // A qualification with line number 0 is appended, reusing an empty last row when
                // there is one.
                if(qualifications.U_LineNum == 0)
                {
                    udo.Qualifications.SetCurrentLine(udo.Qualifications.Count - 1);
                    if(((IAdvancedUDOChildBean) udo.Qualifications).IsRowFilled())
                    {
                        udo.Qualifications.Add();
                        udo.Qualifications.SetCurrentLine(udo.Qualifications.Count - 1);
                    }
                    udoQualifications = udo.Qualifications;
                }
                else
                {
                    // Any other line number must already exist among the qualification rows, or
                    // NotFoundException is raised with that number.
                    udoQualifications = qualificationsMasterBean.FirstOrDefault(childBean => childBean.U_LineNum == qualifications.U_LineNum) as IQualification;
                    if(udoQualifications == null)
                    {
                        throw new NotFoundException(typeof(IQualification).FullName + "." + "U_LineNum", String.Format("{0}", qualifications.U_LineNum));
                    }
                }
                if(qualifications.U_QualificationCode != null) udoQualifications.U_QualificationCode = qualifications.U_QualificationCode;
                if(qualifications.U_Description != null) udoQualifications.U_Description = qualifications.U_Description;
                if(qualifications.U_Class != null) udoQualifications.U_Class = qualifications.U_Class;

                UDFsToUdo(udoQualifications, qualifications, true);
            });
            
            return udo;
        }

        /// <summary>
        /// Fills a bean as a new document. Model rows are always appended and never matched by line
        /// number, so the model's U_LineNum values are ignored here.
        /// </summary>
        public override ITrade FillNew(ITrade udo, Models.Models.Trade.Trade model)
        {
            if (model.Code != null) udo.Code = model.Code;
            if (model.Name != null) udo.Name = model.Name;
            if (model.U_Description != null) udo.U_Description = model.U_Description;
            if (model.U_Class != null) udo.U_Class = model.U_Class;

            UDFsToUdo(udo, model, true);
            
            if (model.Rates == null) model.Rates = new List<Rate>();
            var ratesMasterBean = ((IAdvancedUDOChildBean) udo.Rates).IMasterBean.Childs;
            // When WithDefauls.Value is false, every existing rate row is deleted, highest
            // position first. When it is true, the rows the bean already has are kept, and model
            // rates are added after them.
            if (!model.WithDefauls.Value) foreach (var pos in ratesMasterBean.Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i))
            {
                udo.Rates.DelRowAtPos(pos);
            }
            model.Rates.ForEach(delegate(Rate rates)
            {
                // Each rate reuses the last row if it is empty, and otherwise adds a new row, so
                // one model rate fills one row.
                udo.Rates.SetCurrentLine(udo.Rates.Count - 1);
                if(((IAdvancedUDOChildBean) udo.Rates).IsRowFilled())
                {
                    udo.Rates.Add();
                    udo.Rates.SetCurrentLine(udo.Rates.Count - 1);
                }
                if(rates.U_TypeOfHours != null) udo.Rates.U_TypeOfHours = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Trade.HourType)(rates.U_TypeOfHours.Value);
                if(rates.U_Department != null) udo.Rates.U_Department = rates.U_Department;
                if(rates.U_HourlyRate != null) udo.Rates.U_HourlyRate = rates.U_HourlyRate.Value;
                if(rates.U_StartDate != null) udo.Rates.U_StartDate = rates.U_StartDate.Value;
                if(rates.U_EndDate != null) udo.Rates.U_EndDate = rates.U_EndDate.Value;
                if(rates.U_Currency != null) udo.Rates.U_Currency = rates.U_Currency;

                UDFsToUdo(udo.Rates, rates, true);
            });
            
            if (model.Qualifications == null) model.Qualifications = new List<Qualification>();
            var qualificationsMasterBean = ((IAdvancedUDOChildBean) udo.Qualifications).IMasterBean.Childs;
            // The same WithDefauls rule applies to qualification rows, so it must hold a value
            // before this method is called.
            if (!model.WithDefauls.Value) foreach (var pos in qualificationsMasterBean.Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i))
            {
                udo.Qualifications.DelRowAtPos(pos);
            }
            model.Qualifications.ForEach(delegate(Qualification qualifications)
            {
                // Each qualification goes onto the empty last row or onto a newly added one, like
                // the rates above.
                udo.Qualifications.SetCurrentLine(udo.Qualifications.Count - 1);
                if(((IAdvancedUDOChildBean) udo.Qualifications).IsRowFilled())
                {
                    udo.Qualifications.Add();
                    udo.Qualifications.SetCurrentLine(udo.Qualifications.Count - 1);
                }
                if(qualifications.U_QualificationCode != null) udo.Qualifications.U_QualificationCode = qualifications.U_QualificationCode;
                if(qualifications.U_Description != null) udo.Qualifications.U_Description = qualifications.U_Description;
                if(qualifications.U_Class != null) udo.Qualifications.U_Class = qualifications.U_Class;

                UDFsToUdo(udo.Qualifications, qualifications, true);
            });
            
            return udo;
        }

        /// <summary>
        /// Works like FillNew, and also copies Code, Object, LogInst and U_LineNum from each model
        /// row.
        /// </summary>
        protected override ITrade FillNewExtended(ITrade udo, Models.Models.Trade.Trade model)
        {
            if (model.Code != null) udo.Code = model.Code;
            if (model.Name != null) udo.Name = model.Name;
            if (model.U_Description != null) udo.U_Description = model.U_Description;
            if (model.U_Class != null) udo.U_Class = model.U_Class;

            UDFsToUdo(udo, model, true);
            
            if (model.Rates == null) model.Rates = new List<Rate>();
            var ratesMasterBean = ((IAdvancedUDOChildBean) udo.Rates).IMasterBean.Childs;
            if (!model.WithDefauls.Value) foreach (var pos in ratesMasterBean.Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i))
            {
                udo.Rates.DelRowAtPos(pos);
            }
            model.Rates.ForEach(delegate(Rate rates)
            {
                udo.Rates.SetCurrentLine(udo.Rates.Count - 1);
                if(((IAdvancedUDOChildBean) udo.Rates).IsRowFilled())
                {
                    udo.Rates.Add();
                    udo.Rates.SetCurrentLine(udo.Rates.Count - 1);
                }
                // These four fields are written through the bean's string indexer without a null
                // check, so a null in the model is passed on unchanged. The typed fields below are
                // still null-guarded.
                udo.Rates["Code"] = rates.Code;
                udo.Rates["Object"] = rates.Object;
                udo.Rates["LogInst"] = rates.LogInst;
                udo.Rates["U_LineNum"] = rates.U_LineNum;
                if(rates.U_TypeOfHours != null) udo.Rates.U_TypeOfHours = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Trade.HourType)(rates.U_TypeOfHours.Value);
                if(rates.U_Department != null) udo.Rates.U_Department = rates.U_Department;
                if(rates.U_HourlyRate != null) udo.Rates.U_HourlyRate = rates.U_HourlyRate.Value;
                if(rates.U_StartDate != null) udo.Rates.U_StartDate = rates.U_StartDate.Value;
                if(rates.U_EndDate != null) udo.Rates.U_EndDate = rates.U_EndDate.Value;
                if(rates.U_Currency != null) udo.Rates.U_Currency = rates.U_Currency;

                UDFsToUdo(udo.Rates, rates, true);
            });
            
            if (model.Qualifications == null) model.Qualifications = new List<Qualification>();
            var qualificationsMasterBean = ((IAdvancedUDOChildBean) udo.Qualifications).IMasterBean.Childs;
            // Existing qualification rows are cleared only when WithDefauls.Value is false, just
            // as for rates.
            if (!model.WithDefauls.Value) foreach (var pos in qualificationsMasterBean.Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i))
            {
                udo.Qualifications.DelRowAtPos(pos);
            }
            model.Qualifications.ForEach(delegate(Qualification qualifications)
            {
                udo.Qualifications.SetCurrentLine(udo.Qualifications.Count - 1);
                if(((IAdvancedUDOChildBean) udo.Qualifications).IsRowFilled())
                {
                    udo.Qualifications.Add();
                    udo.Qualifications.SetCurrentLine(udo.Qualifications.Count - 1);
                }
                // Like the rates, each qualification row receives the model's own identity and
                // line number, written through the indexer.
                udo.Qualifications["Code"] = qualifications.Code;
                udo.Qualifications["Object"] = qualifications.Object;
                udo.Qualifications["LogInst"] = qualifications.LogInst;
                udo.Qualifications["U_LineNum"] = qualifications.U_LineNum;
                if(qualifications.U_QualificationCode != null) udo.Qualifications.U_QualificationCode = qualifications.U_QualificationCode;
                if(qualifications.U_Description != null) udo.Qualifications.U_Description = qualifications.U_Description;
                if(qualifications.U_Class != null) udo.Qualifications.U_Class = qualifications.U_Class;

                // The row's user-defined fields are written last, after the identity and typed
                // fields.
                UDFsToUdo(udo.Qualifications, qualifications, true);
            });
            
            return udo;
        }
    }
}
