/*
 * Inventory valuation methods. Unknown is last, at 4, so default(ValuationMethod) is Standard.
 */
namespace CylaLia.ProcessForce.API.Costing.Data
{
  public enum ValuationMethod
  {
    Standard,
    MovingAverage,
    FIFO,
    BatchSerialNo,
    Unknown
  }
}
