/*
 * Correction row state: was 0, should be 1.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoCorInvItemStatus
    {
        ciis_Was = 0,
        ciis_ShouldBe = 1,
    }
}
