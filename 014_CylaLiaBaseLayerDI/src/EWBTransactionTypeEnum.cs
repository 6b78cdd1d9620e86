/*
 * Members are implicitly numbered from ewb_tt_Regular = 0 to ewb_tt_CombinationBillAndShip = 3.
 */
namespace CylaLia.BaseLayer.DI
{
  public enum EWBTransactionTypeEnum
  {
    ewb_tt_Regular,
    ewb_tt_BillToShipTo,
    ewb_tt_BillFromDispathFrom,
    ewb_tt_CombinationBillAndShip,
  }
}
