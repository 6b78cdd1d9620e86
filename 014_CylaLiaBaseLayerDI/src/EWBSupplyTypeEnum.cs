/*
 * Members are implicit, so ewb_st_Inward is 0 and ewb_st_Outward is 1.
 */
namespace CylaLia.BaseLayer.DI
{
  public enum EWBSupplyTypeEnum
  {
    ewb_st_Inward,
    ewb_st_Outward,
  }
}
