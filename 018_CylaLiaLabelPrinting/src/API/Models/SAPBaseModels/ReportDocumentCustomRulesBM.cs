/*
 * Business model for report custom-rule rows; besides the pass-through data hooks it offers
 * GetDefinitions, which looks up a custom rule whose DocEntry equals this row's U_ReportCode and
 * traces the outcome, and a ValidateData that accepts any add or update.
 */
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using System.Linq;

namespace CylaLia.LabelPrinting.API.Models.SAPBaseModels
{
    public class ReportDocumentCustomRulesBM : BaseModel<ReportDocumentCustomRulesTR>
    {
        public ReportDocumentCustomRulesBM(IDbService dbService) : base(dbService) { }

        public ReportDocumentCustomRulesBM(IDbService dbService, ReportDocumentCustomRulesTR entity) : base(dbService, entity) { }

        public override void DataLoaded()
        {
            base.DataLoaded();
        }

        public override void DataRemoved()
        {
            base.DataRemoved();
        }

        public override void DataAdded()
        {
            base.DataAdded();
        }

        public override void DataUpdated()
        {
            base.DataUpdated();
        }

        /// <summary>
        /// Reads from the database and logs only; it changes no state on this instance and none of
        /// the hooks in this class call it.
        /// </summary>
        public void GetDefinitions()
        {
            if (!string.IsNullOrEmpty(TDT.U_ReportCode))
            {
                // U_ReportCode must be numeric text: "12" queries DocEntry 12, while a non-numeric
                // value makes int.Parse throw FormatException.
                var customRules = dbService.GetObjectModels<ReportDocumentCustomRulesBM, ReportDocumentCustomRulesTR>(new DbParameters(TDT.DatabaseName,
                    new BaseParameters() { Name = "DocEntry", ParameterType = typeof(int), Value = int.Parse(TDT.U_ReportCode)}));
                // Only the first result is used; with no match FirstOrDefault gives null and the
                // else branch logs instead.
                var _customRule = customRules.FirstOrDefault();
                if (_customRule != null && !string.IsNullOrEmpty(_customRule.TDT.U_RuleName))
                {
                    PrintingServiceLog.Instance.Logger.Trace(string.Format("Report Document Custom Rules for code {0} has been found. Name = {1}", TDT.U_ReportCode, _customRule.TDT.U_RuleName));
                }
                else
                {
                    PrintingServiceLog.Instance.Logger.Trace(string.Format("Templates Definition for the template {0} has been found.", TDT.U_ReportCode));
                }
                
            }
        }
        public override bool ValidateData(TransactionType type)
        {

            if (type == TransactionType.Add || type == TransactionType.Update)
            {
                // Add and Update always pass; no field is checked for these types.
                return true;
            }
                
            // Delete fails only for a negative DocEntry.
            if (type == TransactionType.Delete)
                if (TDT.DocEntry < 0)
                    return false;
            return true;
        }
    }
}
