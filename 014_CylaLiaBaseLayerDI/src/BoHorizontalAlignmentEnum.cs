/*
 * Horizontal alignment with right at 0, left 1, centered 2, language dependent 3.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoHorizontalAlignmentEnum
    {
        rlhjRight = 0,
        rlhjLeft = 1,
        rlhjCentralized = 2,
        rlhjLanguageDependent = 3,
    }
}
