/*
 * Grid line style: combination, continuous, broken, dots, 0 to 3.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoGridTypeEnum
    {
        gtCombination = 0,
        gtContinuousLine = 1,
        gtBrokenLine = 2,
        gtDots = 3,
    }
}
