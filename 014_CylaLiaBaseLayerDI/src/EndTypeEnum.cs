/*
 * Lists end conditions: none, by counter or by date. The zero default is etNoEndDate.
 */
namespace CylaLia.BaseLayer.DI {
    public enum EndTypeEnum
    {
        etNoEndDate = 0,
        etByCounter = 1,
        etByDate = 2
    }
}
