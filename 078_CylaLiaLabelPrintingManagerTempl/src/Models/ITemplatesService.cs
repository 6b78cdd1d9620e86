/*
 * Declares how template items are added, read back as a list, and cleared.
 */
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.Core.Database.Models;
using System.Collections.Generic;

namespace CylaLia.LabelPrinting.Manager.Templates.Models {
    public interface ITemplatesService
    {
        void AddAnItem(BaseModel<TemplateTR> tr);       
        List<BaseModel<TemplateTR>> Retrieve();
        void Clean();
    }
}
