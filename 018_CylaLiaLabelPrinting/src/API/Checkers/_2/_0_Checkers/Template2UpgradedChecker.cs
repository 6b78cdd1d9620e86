/*
 * Returns label templates for a request as the union of a wrapped Template2Checker's results and
 * custom templates read from the template view. Custom rows are filtered by every non-date column
 * of the request's TDT. Each custom row is then matched by code against template definitions in
 * its own company database, and a match moves the code into TemplateName and replaces it with the
 * definition's DocEntry. Both GetTemplates overloads follow this path, and the three-argument one
 * also fills an empty Printer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Checkers;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Core.Database.DataTier.Views;
using CylaLia.LabelPrinting.Core.Services.Connections;
using CylaLia.LabelPrinting.API.Models;
using SAPbobsCOM;
using CylaLia.LabelPrinting.Core.BModel.Models;
using CylaLia.LabelPrinting.API.Services.DbServices;

namespace CylaLia.LabelPrinting.API.Checkers._2._0_Checkers
{
    public class Template2UpgradedChecker : ITemplateChecker
    {
        /// <summary>
        /// Inner checker supplying the first part of every returned list; it is built once in the
        /// constructor.
        /// </summary>
        Template2Checker checker;
        /// <summary>
        /// Request of the latest GetTemplates call, read in the loop to stamp RequestId on matched
        /// rows.
        /// </summary>
        private RequestBM request;

        public Template2UpgradedChecker()
        {
            checker = new Template2Checker();
        }

        public IList<TemplatesViewTR> GetTemplates<T>(IDbService dbService, RequestBM requestBM) where T : BaseTR
        {
            request = requestBM;
            var originalTemplates = checker.GetTemplates<TemplatesViewTR>(dbService, request);
            // Models are unwrapped to their TDT rows and copied into a list so rows can be edited
            // in place by index.
            var customTemplates = dbService.GetObjectModels<TemplatesViewBM, TemplatesViewTR>(
                new DbParameters(requestBM.TDT.CompanyDatabase, GetParametersForTemplates(requestBM.TDT)))
                .Select(c => c.TDT).ToList();
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace("Custom Templates Count: " + customTemplates.Count);
            for (var i = 0; i < customTemplates.Count; i++)
            {
                // Finds the template definition whose U_Name equals this row's TemplateCode, in
                // the database named on the row rather than the request's.
                var tmpl = dbService.GetObject<TemplatesDefinitionTR>(new DbParameters(new BaseParameters
                {
                    Name = nameof(TemplatesDefinitionTR.U_Name),
                    ParameterType = typeof(string),
                    Value = customTemplates[i].TemplateCode
                })
                {
                    DatabaseName = customTemplates[i].CompanyDatabase
                });

                // Unmatched rows are still returned, unchanged.
                if (tmpl != null)
                {
                    customTemplates[i].RequestId = request.TDT.RequestId;
                    // The name must be copied before TemplateCode is overwritten; code SHIP01 with
                    // DocEntry 15 ends as TemplateName SHIP01 and TemplateCode 15.
                    customTemplates[i].TemplateName = customTemplates[i].TemplateCode;
                    customTemplates[i].TemplateCode = tmpl.DocEntry.ToString();
                }
            }

            // Union keeps the inner checker's rows first and drops any row equal, by
            // TemplatesViewTR's equality, to one already taken.
            var result = new List<TemplatesViewTR>(originalTemplates.Union(customTemplates));
            return result;
        }

        public IList<TemplatesViewTR> GetTemplates<T>(IDbService dbService, RequestBM requestBM, string selectedTemplate) where T : BaseTR
        {
            request = requestBM;
            var originalTemplates = checker.GetTemplates<TemplatesViewTR>(dbService, request);
            var customTemplates = dbService.GetObjectModels<TemplatesViewBM, TemplatesViewTR>(
                new DbParameters(requestBM.TDT.CompanyDatabase, GetParametersForTemplates(requestBM.TDT)))
                .Select(c => c.TDT).ToList();
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace("Custom Templates Count: " + customTemplates.Count);
            for (var i = 0; i < customTemplates.Count; i++)
            {
                var tmpl = dbService.GetObject<TemplatesDefinitionTR>(new DbParameters(new BaseParameters
                {
                    Name = nameof(TemplatesDefinitionTR.U_Name),
                    ParameterType = typeof(string),
                    Value = customTemplates[i].TemplateCode
                })
                {
                    DatabaseName = customTemplates[i].CompanyDatabase
                });

                if (tmpl != null)
                {
                    customTemplates[i].RequestId = request.TDT.RequestId;
                    customTemplates[i].TemplateName = customTemplates[i].TemplateCode;
                    customTemplates[i].TemplateCode = tmpl.DocEntry.ToString();
                    // A matched row with no Printer falls back to its PrinterCode.
                    if (string.IsNullOrEmpty(customTemplates[i].Printer))
                        customTemplates[i].Printer = customTemplates[i].PrinterCode;
                }
            }

            var result = new List<TemplatesViewTR>(originalTemplates.Union(customTemplates));
            return result;
        }

        /// <summary>
        /// Builds one filter parameter per column of tr, formatted by property type.
        /// </summary>
        private BaseParameters[] GetParametersForTemplates<T>(T tr) where T : BaseTR
        {
            IList<BaseColumns> columns = tr.GetColumns();
            var parameters = new List<BaseParameters>(columns.Count);
            foreach (var item in columns)
            {
                if (item.Property.PropertyType == typeof(string))
                {
                    // Strings are quoted, so ABC becomes 'ABC'; a null string becomes '' since
                    // concatenation treats null as empty.
                    parameters.Add(new BaseParameters
                    {
                        Name = item.ColumnName,
                        ParameterType = item.Property.PropertyType,
                        Value = "'" + item.Property.GetValue(tr) + "'"
                    });
                }
                else if (item.Property.PropertyType == typeof(decimal))
                {
                    // Commas become dots, so a decimal rendered as 12,5 under a comma-decimal
                    // culture is sent as 12.5.
                    var val = item.Property.GetValue(tr).ToString().Replace(",", ".");
                    parameters.Add(new BaseParameters
                    {
                        Name = item.ColumnName,
                        ParameterType = Type.GetType(string.Empty),
                        Value = val
                    });
                }
                else if (item.Property.PropertyType == typeof(DateTime))
                {
                    // DateTime columns add no parameter and never narrow the query.
                    continue;
                }
                else
                {
                    parameters.Add(new BaseParameters
                    {
                        Name = item.ColumnName,
                        ParameterType = item.Property.PropertyType,
                        Value = item.Property.GetValue(tr)
                    });
                }
            }
            return parameters.ToArray();
        }
    }
}
