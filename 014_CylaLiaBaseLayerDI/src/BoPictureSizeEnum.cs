/*
 * Picture sizing: original size 0, fit field with or without proportion, or fit height or width.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoPictureSizeEnum
    {
        rlpsOriginalSize = 0,
        rlpsFitFieldSizeNonProportionally = 1,
        rlpsFitFieldSizeProportionally = 2,
        rlpsFitFieldHeight = 3,
        rlpsFitFieldWidth = 4,
    }
}
