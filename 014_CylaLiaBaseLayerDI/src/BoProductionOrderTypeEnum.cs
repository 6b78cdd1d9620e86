/*
 * Production order type: standard 0, special 1, disassembly 2.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoProductionOrderTypeEnum
    {
        bopotStandard = 0,
        bopotSpecial = 1,
        bopotDisassembly = 2,
    }
}
