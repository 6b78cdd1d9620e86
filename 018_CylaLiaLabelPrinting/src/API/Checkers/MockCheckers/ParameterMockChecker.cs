/*
 * Builds run parameters for a template without querying anything: only TemplateCode and EmpID come
 * from the view, the other string slots hold their own placeholder names as text, and the date is
 * today's.
 */
using CylaLia.LabelPrinting.API.Services.DbServices;
using System;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Checkers;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Core.Database.DataTier.Views;

namespace CylaLia.LabelPrinting.API.Checkers.MockCheckers
{
    public class ParameterMockChecker : IParameterChecker
    {
        public ParameterMockChecker() {}
        
        public RunParametersTR GetParameters<T>(IDbService dbService, TemplatesViewTR templateViewTR) where T : BaseTR
        {
            // An empty or null TemplateCode yields null instead of a model, so a caller gets no
            // parameters at all for such a template.
            if (string.IsNullOrEmpty(templateViewTR.TemplateCode))
                return null;
            
            var result = new RunParametersTR
            {
                StringPar1 = templateViewTR.TemplateCode,
                StringPar2 = "@StringPar2",
                StringPar3 = "@StringPar3",
                StringPar4 = "@StringPar4",
                StringPar5 = "@StringPar5",
                StringPar6 = "@StringPar6",
                IntPar1 = templateViewTR.EmpID,
                StringPar7 = "@StringPar7",
                DatePar1 = DateTime.Today
            };

            return result;
        }
    }
}
