namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.Common
{
    using CylaLia.LabelPrinting.API.Models.SAPBaseModels;
    using CylaLia.LabelPrinting.Core;
    using CylaLia.LabelPrinting.Core.Database;
    using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
    using CylaLia.LabelPrinting.Core.Database.DataStructure;
    using CylaLia.LabelPrinting.Core.Database.Enumerations;
    using CylaLia.LabelPrinting.Core.Exceptions;
    using CylaLia.LabelPrinting.Manager.CompanyPreferences.Models;
    using CylaLia.LabelPrinting.Manager.Infrastructure;
    using System;
    using System.Linq;

    /// <summary>
    /// The result of saving a custom rule: how it went and, once saved, the rule's DocEntry (@CT_LP_RDCR).
    /// </summary>
    public class CustomRuleSaveOutcome
    {
        public RuleSaveResult Result { get; set; }
        public int DocEntry { get; set; }
    }

    /// <summary>
    /// Writes what the report document rule screens edit to the company: a rule (@CT_LP_RDOR), one of its queries
    /// (by the query screen's tag) and its custom rules (@CT_LP_RDCR, U_ReportCode = the rule's DocEntry).
    /// A rule not stored yet (DocEntry 0) has nothing to write to: RuleNotCreatedYet.
    /// </summary>
    public static class ReportDocumentRulesSaver
    {
        public static RuleSaveResult Save(ISAPService sapService, ReportDocumentRulesAltTR rule)
        {
            if (rule == null || rule.DocEntry <= 0) return RuleSaveResult.RuleNotCreatedYet;
            return Run(() =>
            {
                var tr = rule.GetRealTRModel();
                tr.ObjectState = TRStateEnumeration.ReaderFromSource;
                new ReportDocumentRulesBM(sapService.PassDbService(), tr).Update();
            });
        }

        public static RuleSaveResult SaveQuery(ISAPService sapService, int ruleDocEntry, string tag, string query)
        {
            if (ruleDocEntry <= 0) return RuleSaveResult.RuleNotCreatedYet;
            ReportDocumentRulesBM rule = null;
            var result = Run(() =>
            {
                rule = sapService.GetItems<ReportDocumentRulesBM, ReportDocumentRulesTR>(new DbParameters(sapService.DatabaseName,
                    new BaseParameters { Name = "DocEntry", ParameterType = typeof(int), Value = ruleDocEntry })).FirstOrDefault();
                if (rule == null) return;
                switch (tag)
                {
                    case RuleQueryTags.To: rule.TDT.U_MToQuery = query; break;
                    case RuleQueryTags.CC: rule.TDT.U_MCCQuery = query; break;
                    case RuleQueryTags.Subject: rule.TDT.U_MSubjectQuery = query; break;
                    case RuleQueryTags.Printer: rule.TDT.U_PrinterQuery = query; break;
                    default: throw new ArgumentException("Unknown query tag: " + tag);
                }
                rule.TDT.ObjectState = TRStateEnumeration.ReaderFromSource;
                rule.Update();
            });
            return result == RuleSaveResult.Saved && rule == null ? RuleSaveResult.RuleNotCreatedYet : result;
        }

        public static CustomRuleSaveOutcome SaveCustomRule(ISAPService sapService, bool isNewRule, int parentDocEntry, int docEntryToUpdate,
            string ruleName, string query)
        {
            if (parentDocEntry <= 0) return new CustomRuleSaveOutcome { Result = RuleSaveResult.RuleNotCreatedYet };
            int docEntry = docEntryToUpdate;
            var result = Run(() =>
            {
                var db = sapService.PassDbService();
                var tr = new ReportDocumentCustomRulesTR { U_RuleName = ruleName, U_Query = query, U_ReportCode = parentDocEntry.ToString() };
                if (isNewRule)
                {
                    new ReportDocumentCustomRulesBM(db, tr).Add();
                    // The object service numbers the new record (SAPDataMapper keeps its DocEntry).
                    docEntry = Convert.ToInt32(db.Transformer.GetLatestId());
                }
                else
                {
                    tr.DocEntry = docEntryToUpdate;
                    tr.ObjectState = TRStateEnumeration.ReaderFromSource;
                    new ReportDocumentCustomRulesBM(db, tr).Update();
                }
            });
            return new CustomRuleSaveOutcome { Result = result, DocEntry = result == RuleSaveResult.Saved ? docEntry : 0 };
        }

        private static RuleSaveResult Run(Action save)
        {
            try
            {
                save();
                return RuleSaveResult.Saved;
            }
            catch (DataNotValidatedException)
            {
                return RuleSaveResult.NotValidated;
            }
            catch (Exception ex)
            {
                PrintingServiceLog.Instance.Logger.Error(PrintingServiceLog.Instance.PrepareStatement(ex, "Error while saving a report document rule"));
                return RuleSaveResult.Failed;
            }
        }
    }
}
