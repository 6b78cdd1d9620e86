/*
 * Holds template items in one in-memory list and exports it through MEF as the ITemplatesService
 * implementation. Items are appended in call order, and Clean empties that same list.
 */
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.Core.Database.Models;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace CylaLia.LabelPrinting.Manager.Templates.Models {
    [Export(typeof(ITemplatesService))]
    public class TemplateService : ITemplatesService
    {
        public List<BaseModel<TemplateTR>> baseList { get; set; }
        public TemplateService()
        {
            baseList = new List<BaseModel<TemplateTR>>();
        }
        public void AddAnItem(BaseModel<TemplateTR> tr)
        {

            baseList.Add(tr);
        }

        public List<BaseModel<TemplateTR>> Retrieve()
        {
            // Returns the live list itself rather than a copy, so callers see later additions and
            // Clean's clearing.
            return baseList;
        }
        public void Clean()
        {
            baseList.Clear();
        }
    }
}
