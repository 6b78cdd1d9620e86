using System.Collections.Generic;
using CylaLia.LabelPrinting.Core.Database.Models;

namespace CylaLia.LabelPrinting.Database.DefaultData
{
    /// <summary>
    /// The default templates of the service database (CT_LP_PRINTINGTEMPLATES) whose printing rules and parameter
    /// mappings DefaultSAPData holds, in the order the manager's installer pairs them with those lists: the
    /// storage unit label, the item label and the batch receipt label. A company's template definition
    /// (@CT_LP_TPLD) carries the template's code as its U_Name. Each call returns new rows.
    /// </summary>
    public static class DefaultNorraZoData
    {
        public static IList<TemplateTR> GetDefaultTemplates()
        {
            return new List<TemplateTR>
            {
                new TemplateTR { TemplateCode = "SU", TemplateName = "Storage unit label" },
                new TemplateTR { TemplateCode = "ITEM", TemplateName = "Item label" },
                new TemplateTR { TemplateCode = "BATCHRECEIPT", TemplateName = "Batch receipt label" }
            };
        }
    }
}
