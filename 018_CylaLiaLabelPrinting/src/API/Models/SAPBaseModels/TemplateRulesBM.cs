/*
 * Wraps a TemplateRulesTR record and, once it is loaded, looks up the template its U_TemplateCode
 * points to. DataLoaded logs whether a code is present, runs the base hook, then calls
 * GetDefinitions. GetDefinitions queries TemplatesDefinitionTR rows by DocEntry and keeps the
 * first match that has a name in TemplateDefinition. ValidateData checks the required fields for
 * each transaction type.
 */
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.LabelPrinting.API.Models.SAPBaseModels
{
    public class TemplateRulesBM : BaseModel<TemplateRulesTR>
    {
        public TemplateRulesBM(Services.DbServices.IDbService dbService) : base(dbService)
        {
        }


        public TemplateRulesBM(Services.DbServices.IDbService dbService, TemplateRulesTR entity) : base(dbService, entity)
        {
        }

        /// <summary>
        /// Stays null until GetDefinitions finds a definition with a non-empty name, and remains
        /// null when the template code is empty or no named entry matches.
        /// </summary>
        public TemplatesDefinitionBM TemplateDefinition { get; set; }
        public override void DataLoaded()
        {
            if (string.IsNullOrEmpty(TDT.U_TemplateCode))
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(string.Format("Template was not found"));
            }
            else
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(string.Format("Template was found for requester {0} and transaction {1}", TDT.U_Requester, TDT.U_TransactionType));
            }
            
            base.DataLoaded();

            // Called after the base hook, so TemplateDefinition is resolved as part of every load.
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
            var dbService = this.dbService;
            if (!string.IsNullOrEmpty(TDT.U_TemplateCode))
            {
                // U_TemplateCode holds the definition's DocEntry as text, so "12" queries DocEntry
                // 12. int.Parse throws FormatException when the text is not a whole number. Only
                // the first returned model is used.
                var templateEntries = dbService.GetObjectModels<TemplatesDefinitionBM, CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation.TemplatesDefinitionTR>(
                    new DbParameters(TDT.DatabaseName, new BaseParameters()
                    {
                        Name = "DocEntry",
                        ParameterType = typeof(int),
                        Value = int.Parse(TDT.U_TemplateCode),
                    })).FirstOrDefault();

                if (templateEntries != null && !string.IsNullOrEmpty(templateEntries.TDT.U_Name))
                {
                    // A new model is built around the fetched entity instead of keeping the
                    // returned one, and it shares this model's database service.
                    this.TemplateDefinition = new TemplatesDefinitionBM(dbService, templateEntries.TDT);

                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(string.Format("Templates Definition for the template {0} has been found. Name = {1}", this.TDT.U_TemplateCode, templateEntries.TDT.U_Name));

                }
                else
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(string.Format("Templates Definition for the template {0} has been found.", this.TDT.U_TemplateCode));
                }
            }
        }

        public override bool ValidateData(TransactionType type)
        {
            if (type == TransactionType.Add || type == TransactionType.Update)
            {
                // An add or update needs non-empty U_DocumentType, U_Requester and
                // U_TransactionType, and any one of them missing fails validation.
                if (!(!string.IsNullOrEmpty(TDT.U_DocumentType) && !string.IsNullOrEmpty(TDT.U_Requester)) || string.IsNullOrEmpty(TDT.U_TransactionType))
                    return false;
            }
            // A delete is refused only for a negative DocEntry, so zero passes.
            if (type == TransactionType.Delete)
                if (TDT.DocEntry < 0)
                    return false;

            return true;
        }
    }
}
