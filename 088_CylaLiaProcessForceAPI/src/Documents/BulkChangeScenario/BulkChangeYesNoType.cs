/*
 * A three-way filter that puts All, at value 0, beside the Yes and No codes.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.BulkChangeScenario
{
    [EnumType(new int[] { 0, 1, 2 }, new string[] { "A", "Y", "N" }, 0)]
    public enum BulkChangeYesNoType
    {
        All,
        Yes,
        No
    }
}
