/*
 * Gender codes: female 0, male 1, undefined 2, masked 3.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoGenderTypes
    {
        gt_Female = 0,
        gt_Male = 1,
        gt_Undefined = 2,
        gt_Masked = 3,
    }
}
