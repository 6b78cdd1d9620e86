/*
 * Parameter contract for recordset commands: IParameterList plus the table name and the Recordset
 * that Execute runs on.
 */
using System.Collections.Generic;
using SAPbobsCOM;

namespace CylaLia.LabelPrinting.Core.Database.DataStructure
{
    public interface SAPParameters : IParameterList
    {
        IList<BaseParameters> BaseParameters { get; set; }
        string TableName { get; set; }
        Recordset rs { get; set; }
    }
}
