/*
 * MRP run mode. EnumType pairs ByCompany with C and RunByWarehouse with W.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Enumerators
{

    [EnumType(new[] { 1, 2 }, new[] { "C", "W" }, 1)]
    public enum MRPMode
    {
        ByCompany = 1, RunByWarehouse=2
    }
}
