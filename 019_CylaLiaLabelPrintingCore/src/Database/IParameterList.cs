/*
 * Inputs a query can take. BaseParameters is what the shown WHERE builders turn into equality
 * tests; the contract also carries InParameters, BetweenParameters, a record count and a database
 * name.
 */
using System.Collections.Generic;
using SAPbobsCOM;
using CylaLia.LabelPrinting.Core.Database.DataStructure;

namespace CylaLia.LabelPrinting.Core.Database
{
    public interface IParameterList
    {
        IList<BaseParameters> BaseParameters { get; set; }
        IList<InParameters> InParameters { get; set; }
        IList<BetweenParameters> BetweenParameters { get; set; }
        int RecordCount { get;set; }
        string DatabaseName { get; set; }

    }
}
