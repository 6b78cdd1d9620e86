/*
 * Item origin. EnumType uses whole-word codes and pairs PhantomBom, value 3, with BOMPhantom.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Enumerators
{
    [EnumType(new[] { 1, 2, 3 }, new[] { "BOM", "Phantom", "BOMPhantom" }, 1)]
    public enum ItemOriginType
    {
        BOM = 1,
        Phantom = 2,
        PhantomBom =3

    }
}
