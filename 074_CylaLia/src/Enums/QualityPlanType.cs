/*
 * Quality plan kinds Single, Double and Multiple, coded 1 to 3.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum QualityPlanType
    {
        Single = 1,
        Double = 2,
        Multiple = 3
    }
}
