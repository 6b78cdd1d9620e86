/*
 * Parameter contract for user-field metadata commands: IParameterList plus a UserFieldsMD object,
 * a table name and a numeric field id.
 */
using SAPbobsCOM;
using System.Collections.Generic;

namespace CylaLia.LabelPrinting.Core.Database.DataStructure
{
    public interface SAPFieldParameters : IParameterList
    {
        UserFieldsMD fields { get; set; }
        IList<BaseParameters> BaseParameters { get; set; }
        string TableName { get; set; }
        int fieldid { get; set; }
    }
}
