/*
 * Gives each planning-table kind an integer, and through the EnumType attribute a string matched
 * by array position: Operation = 3 pairs with "CT_PF_MOR12".
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.Resource
{
    [EnumType(new int[] { 1, 2, 3, 4, 5 }, new string[] { "UNDEFINED", "CT_PF_OMOR", "CT_PF_MOR12", "CT_PF_MOR16", "DYNAMIC" }, 1)]
    public enum ResourcePlanningInformationTableType
    {
        Undefined = 1,
        ManufacturingOrder = 2,
        Operation = 3,
        Resource = 4,
        Dynamic = 5,
    }
}
