/*
 * Keeps running quantity totals split into three period buckets (past, history and future); Add
 * routes an amount into the bucket named by its PeriodType, and Clear zeroes one bucket or, when
 * given null, all three.
 */
using CylaLia.ProcessForce.API.Tools.MRP.Enums;

namespace CylaLia.ProcessForce.API.Tools.MRP.View
{
  public class QuantityCollection
  {
    public decimal Past { get; set; }
    public decimal History { get; set; }
    public decimal Future { get; set; }

    /// <summary>
    /// A PeriodType value outside the three cases matches no branch, so its quantity is left out of
    /// every total.
    /// </summary>
    public void Add(PeriodType type, decimal quantity)
    {
      switch (type)
      {
        case PeriodType.Past:
          Past += quantity;
          break;
        case PeriodType.History:
          History += quantity;
          break;
        case PeriodType.Future:
          Future += quantity;
          break;
      }
    }

    public void Clear(PeriodType? type)
    {
      switch (type)
      {
        case PeriodType.Past:
          Past = 0;
          break;
        case PeriodType.History:
          History = 0;
          break;
        case PeriodType.Future:
          Future = 0;
          break;
        case null:
          Past = 0;
          History = 0;
          Future = 0;
          break;
      }
    }
  }
}
