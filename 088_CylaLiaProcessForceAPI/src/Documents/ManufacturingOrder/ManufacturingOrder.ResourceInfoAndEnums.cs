/*
 * Declares, within the manufacturing order class, a public nested interface that groups operation,
 * routing and resource codes with integer count and default values, plus two private enums that
 * distinguish item kinds and invalidity reasons.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.Scheduling.Task;
#pragma warning disable 1591

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
  internal partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder, IUIManufacturingOrder, IManufacturingOrderTask, IDoc
  {
    public interface IRSCInfo
    {
      string OprCode { get; set; }

      string RtgCode { get; set; }

      int RtgOptrCode { get; set; }

      int Count { get; set; }

      int Default { get; set; }

      int RtgOprRscCode { get; set; }

      string RscCode { get; set; }
    }

    private enum ItemType
    {
      Coproduct,
      Scrap
    }

    private enum InvalidReason
    {
      /// <summary>
      /// Members take implicit values from zero, so InvalidStatus is 0 and Unknown is 2; reordering
      /// them changes any numeric value cast from them.
      /// </summary>
      InvalidStatus,
      InvalidDate,
      Unknown,
    }
  }
}
