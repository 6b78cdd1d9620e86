/*
 * QC status enum. EnumType pairs the values 1 to 6 with one-letter codes by position, and its
 * third argument, 4, is Passed with code P.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails
{

    [EnumType(new[] { 1, 2, 3, 4, 5, 6 }, new[] { "F", "H", "I", "P", "T", "D" }, 4)]
    public enum QCStatus
    {
        Failed = 1,
        OnHold = 2,
        Inspection = 3,
        Passed = 4,
        QCTesting = 5,
        ToBeDetermined = 6
    }
}
