/*
 * One row of a barcode decoder's rules table; each row can also enumerate its sibling rows.
 * Enabled and StopProcessingNextOnFailure are stored as ints, while the rule type and both
 * variable lists are stored as strings. Code and LineId are read-only.
 */
using System.Collections.Generic;

namespace CylaLia.WMS.API.BusinessObjects.Barcoder
{
    using CylaLia.Core2.Beans;

    public interface IBarcodeDecoderRulesUDO : IUDOChildBean, IEnumerable<IBarcodeDecoderRulesUDO>
    {
        #region UDO properties
        string Code { get; }
        int LineId { get; }
        string Name { get; set; }
        int U_LineNum { get; set; }
        int Enabled { get; set; }
        string RuleType { get; set; }
        string RegexPattern { get; set; }
        string ReplaceOldValue { get; set; }
        string ReplaceNewValue { get; set; }
        string SQlQuery { get; set; }
        string InputVariables { get; set; }
        string OutputVariables { get; set; }
        int StopProcessingNextOnFailure { get; set; }
        #endregion
    }
}
