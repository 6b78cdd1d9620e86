/*
 * Picks a drawing method from explicit values 0 to 3, and dmNone = 0 is what an unset field holds.
 */
namespace CylaLia.BaseLayer.DI {
  public enum DrawingMethodEnum {
    dmNone = 0,
    dmQuantity = 1,
    dmTotal = 2,
    dmAll = 3,
  }
}
