/*
 * Business model for templates: GetTemplate fetches a single TemplateTR through dbService with a
 * fixed integer parameter, ValidateData requires a code and a name, and the data hooks pass
 * through to BaseModel.
 */
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.Models;

namespace CylaLia.LabelPrinting.API.Models
{
    public class TemplateBM : BaseModel<TemplateTR>
    {
        public TemplateBM(IDbService dbService) : base(dbService) { }

        public TemplateBM(IDbService dbService, TemplateTR entity) : base(dbService, entity) { }


        public void AddTemplate()
        {
        }

        public TemplateTR GetTemplate()
        {
            // The lookup takes no input from this instance, so every call runs the same query and
            // returns whatever object it yields.
            TemplateTR template = dbService.GetObject<TemplateTR>(new DbParameters(new Core.Database.BaseParameters
            {
                Name= "co",
                ParameterType=typeof(int),
                Value =2
            }));
            return template;
        }

        
        public override bool ValidateData(TransactionType type)
        {
            // Checked for every transaction type, Delete included, so a template missing either
            // value fails validation even for a delete.
            if (string.IsNullOrEmpty(TDT.TemplateCode) || string.IsNullOrEmpty(TDT.TemplateName))
                return false;

            return true;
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
    }
}
