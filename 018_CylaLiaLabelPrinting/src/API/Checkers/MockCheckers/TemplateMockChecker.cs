/*
 * Serves a fixed set of four templates instead of reading the database, all in the same company
 * database with status C and an EmpID equal to their template number; the request model is not
 * read.
 */
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Checkers;
using System;
using System.Collections.Generic;
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core.Database.DataTier.Views;

namespace CylaLia.LabelPrinting.API.Checkers.MockCheckers
{
    public class TemplateMockChecker : ITemplateChecker
    {
        public TemplateMockChecker() {}
        public IList<TemplatesViewTR> GetTemplates<T>(IDbService dbService, RequestBM requestBM) where T : BaseTR
        {
            // The list starts with room for three items and grows when the fourth is added.
            var templates = new List<TemplatesViewTR>(3);
            
            // ParameterMockChecker copies TemplateCode and EmpID from entries like these into
            // StringPar1 and IntPar1.
            templates.Add(new TemplatesViewTR { TemplateCode = "1", CompanyDatabase = "NorraZo", Status = "C", EmpID = 1});
            templates.Add(new TemplatesViewTR { TemplateCode = "2", CompanyDatabase = "NorraZo", Status = "C", EmpID = 2});
            templates.Add(new TemplatesViewTR { TemplateCode = "3", CompanyDatabase = "NorraZo", Status = "C", EmpID = 3});
            templates.Add(new TemplatesViewTR { TemplateCode = "4", CompanyDatabase = "NorraZo", Status = "C", EmpID = 4});
            
            return templates;
        }

        public IList<TemplatesViewTR> GetTemplates<T>(IDbService dbService, RequestBM requestBM, string selectedTemplate) where T : BaseTR
        {
            throw new NotImplementedException();
        }
    }
}
