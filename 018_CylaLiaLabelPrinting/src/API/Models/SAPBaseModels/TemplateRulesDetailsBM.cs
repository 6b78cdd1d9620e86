/*
 * Wraps a TemplateRulesDetailsTR record that carries a key, a value and a type. Validation
 * requires all three for adds and updates. The lifecycle hooks defer to BaseModel, and a
 * TemplateDefinition property is exposed alongside the entity.
 */
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;

namespace CylaLia.LabelPrinting.API.Models.SAPBaseModels
{
    public class TemplateRulesDetailsBM : BaseModel<TemplateRulesDetailsTR>
    {


        public TemplateRulesDetailsBM(Services.DbServices.IDbService dbService) : base(dbService)
        {
        }

        public TemplateRulesDetailsBM(Services.DbServices.IDbService dbService, TemplateRulesDetailsTR entity) : base(dbService, entity)
        {
        }
        public TemplatesDefinitionBM TemplateDefinition { get; set; }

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
            {
                // Any one of U_Key, U_Value or U_Type being null or empty rejects an add or
                // update. Deletes and other transaction types are always accepted.
                if (!(!string.IsNullOrEmpty(TDT.U_Key) && !string.IsNullOrEmpty(TDT.U_Value)) || string.IsNullOrEmpty(TDT.U_Type))
                    return false;
            }
            return true;
        }
    }
}
