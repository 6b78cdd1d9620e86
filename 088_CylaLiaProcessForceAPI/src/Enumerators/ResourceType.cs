/*
 * Resource kinds, machine, labour, tool or subcontractor, paired in order with the codes M, L, T
 * and S.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Enumerators
{
    [EnumType(new int[] { 1, 2, 3, 4 }, new[] { "M", "L", "T", "S" }, 1)]
    public enum ResourceType
    {
        Machine = 1,
        Labour = 2,
        Tool = 3,
        Subcontractor = 4,
    }
}
