/*
 * Barcode standards: EAN-13 is 0, Code 39 is 1, Code 128 is 2.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoBarCodeStandardEnum
    {
        rlbsEan13 = 0,
        rlbsCode39 = 1,
        rlbsCode128 = 2,
    }
}
