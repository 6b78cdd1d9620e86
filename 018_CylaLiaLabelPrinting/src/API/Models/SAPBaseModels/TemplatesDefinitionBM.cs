/*
 * Wraps a TemplatesDefinitionTR record, the same template type that TemplateRulesBM.GetDefinitions
 * loads by DocEntry. Its lifecycle hooks defer to BaseModel. ValidateData requires a name for adds
 * and updates. For a delete, it queries the rule and parameter-mapper tables so that a template
 * still referenced by either is not removed.
 */
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using System.Collections.Generic;

namespace CylaLia.LabelPrinting.API.Models.SAPBaseModels
{
    public class TemplatesDefinitionBM : BaseModel<TemplatesDefinitionTR>
    {


        public TemplatesDefinitionBM(IDbService dbService) : base(dbService)
        {
        }

        public TemplatesDefinitionBM(IDbService dbService, TemplatesDefinitionTR entity) : base(dbService, entity)
        {
        }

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

        public override bool ValidateData(TransactionType type)
        {
            if (type == TransactionType.Add || type == TransactionType.Update)
                if (string.IsNullOrEmpty(TDT.U_Name))
                    return false;

            if (type == TransactionType.Delete)
            {
                if (TDT.DocEntry < 0)
                    return false;
                else
                {
                    // Both lookups filter on U_TemplateCode equal to this DocEntry, so DocEntry 7
                    // matches rules and mappers whose U_TemplateCode is 7.
                    var templateRules = dbService.GetObject<TemplateRulesTR>(new DbParameters(TDT.DatabaseName, new BaseParameters()
                    {
                        Name = "U_TemplateCode",
                        ParameterType = typeof(int),
                        Value = TDT.DocEntry,
                    }));
                    var parameterMapper = dbService.GetObject<ParameterMapperTR>(new DbParameters(TDT.DatabaseName, new BaseParameters()
                    {
                        Name = "U_TemplateCode",
                        ParameterType = typeof(int),
                        Value = TDT.DocEntry,
                    }));

                    // Deletion passes only when neither returned object carries a template code,
                    // meaning no rule or mapper points here. If either one has a code, the
                    // template is still in use and false is returned.
                    if (string.IsNullOrEmpty(templateRules.U_TemplateCode) && string.IsNullOrEmpty(parameterMapper.U_TemplateCode))
                        return true;
                    else
                        return false;
                }
            }
            return true;
        }
    }
}
