/*
 * epDefaultPriority = 0, so an unset field reads as the default priority.
 */
namespace CylaLia.BaseLayer.DI {
   public enum EffectivePriceEnum {
   epDefaultPriority = 0,
   epLowestPrice = 1,
   epHighestPrice = 2,
}
}
