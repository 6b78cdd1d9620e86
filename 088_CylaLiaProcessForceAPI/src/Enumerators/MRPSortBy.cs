/*
 * MRP sort order. EnumType pairs the values 1 to 4 with A, N, D and G in member order.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Enumerators
{
    [EnumType(new[] { 1, 2, 3, 4 },new[] { "A","N","D","G"},1)]
    public enum MRPSortBy
    {
        AssemblySequence = 1, ItemNumber =2, ItemDescription =3, ItemGroup =4
    }
}
