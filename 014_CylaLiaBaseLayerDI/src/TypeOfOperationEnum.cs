/*
 * Numbered from 1, so default(TypeOfOperationEnum) and any unassigned field of this type hold 0,
 * which names no member.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum TypeOfOperationEnum
    {
        tooProfessionalServices = 1,
        tooRentingAssets = 2,
        tooOthers = 3
    }
}
