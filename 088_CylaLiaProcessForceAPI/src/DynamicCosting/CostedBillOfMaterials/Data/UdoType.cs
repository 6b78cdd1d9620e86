/*
 * Two object kinds with implicit values: CostedBillOfMaterials is 0 and ItemCosting is 1.
 */
namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data
{
    public enum UdoType
    {
        CostedBillOfMaterials,
        ItemCosting
    }
}
