using System;
using System.Collections.Generic;
using CylaLia.LabelPrinting.Core.Database.Models;

namespace CylaLia.LabelPrinting.Database.DefaultData
{
    /// <summary>
    /// The default templates of the service database (CT_LP_PRINTINGTEMPLATES) whose printing rules and parameter
    /// mappings DefaultSAPData holds, in the order the manager's installer pairs them with those lists (the
    /// storage unit label, the item label, the batch receipt label). Their codes are not in the repository, so
    /// asking for them throws (the manager's install then reports ErrorInstallingDbTemplates).
    /// </summary>
    public static class DefaultNorraZoData
    {
        public static IList<TemplateTR> GetDefaultTemplates()
        {
            throw new NotSupportedException("The service database's default templates are not in the repository.");
        }
    }
}
