/*
 * Relation kind. EnumType pairs Direct with D and Indirect with I.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Enumerators
{
    [EnumType(new[] { 1, 2 }, new[] { "D", "I" }, 1)]
    public enum MORWizardRelationType
    {
        Direct = 1,
        Indirect = 2
    }
}
