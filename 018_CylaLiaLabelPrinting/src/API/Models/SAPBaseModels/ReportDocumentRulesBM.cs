/*
 * Business model for report document rules that also carries its custom rules: after the base load
 * hook, DataLoaded calls GetDefinitions, which queries custom-rule rows whose U_ReportCode matches
 * this rule's DocEntry and keeps them in CustomRules. ValidateData requires a document type and
 * requester.
 */
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using System.Collections.Generic;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Enumerations;

namespace CylaLia.LabelPrinting.API.Models.SAPBaseModels
{
    public class ReportDocumentRulesBM : BaseModel<ReportDocumentRulesTR>
    {

        /// <summary>
        /// Filled by GetDefinitions; stays null for a loaded rule that is not a new instance and
        /// has no positive DocEntry.
        /// </summary>
        public List<ReportDocumentCustomRulesBM> CustomRules { get; set; }

        public ReportDocumentRulesBM(IDbService dbService) : base(dbService) { }

        public ReportDocumentRulesBM(IDbService dbService, ReportDocumentRulesTR entity) : base(dbService, entity) { }

        public override void DataLoaded()
        {
            base.DataLoaded();
            // Runs after base.DataLoaded, so each load attempts to refresh CustomRules from the
            // database.
            GetDefinitions();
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

        public void GetDefinitions()
        {
            // A new instance starts with an empty list; if it already has a positive DocEntry, the
            // query below then replaces that list.
            if (TDT.ObjectState == TRStateEnumeration.NewInstance)
            {
                CustomRules = new List<ReportDocumentCustomRulesBM>();
            }

            if (TDT.DocEntry > 0)
            {
                var customRules = dbService.GetObjectModels<ReportDocumentCustomRulesBM, ReportDocumentCustomRulesTR>(new DbParameters(TDT.DatabaseName,
                    new BaseParameters() { Name = "U_ReportCode", ParameterType = typeof(string), Value = TDT.DocEntry }));

                // A null result keeps the previous list; the trace line is written either way.
                if (customRules != null)
                {
                    CustomRules = new List<ReportDocumentCustomRulesBM>(customRules);
                }
                PrintingServiceLog.Instance.Logger.Trace(string.Format("Report Custom Rules Definition for the template {0} has been found. Name = {1}", TDT.DocEntry, TDT.U_RuleName));
            }
        }
        public override bool ValidateData(TransactionType type)
        {
            if (type == TransactionType.Add || type == TransactionType.Update)
            {
                // Add and Update fail when U_DocumentType or U_Requester is null or empty.
                if (string.IsNullOrEmpty(TDT.U_DocumentType) || string.IsNullOrEmpty(TDT.U_Requester) )
                    return false;

                return true;
            }
            if (type == TransactionType.Delete)
                if (TDT.DocEntry < 0)
                    return false;
            return true;
        }
    }
}
