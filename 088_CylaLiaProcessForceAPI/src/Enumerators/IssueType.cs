/*
 * Issue method. EnumType pairs Manual with M and BackFlush with B.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Enumerators
{
    [EnumType(new[] { 1, 2 }, new[] { "M", "B" }, 1)]
    public enum IssueType
    {
        Manual = 1,
        BackFlush = 2
    }
}
