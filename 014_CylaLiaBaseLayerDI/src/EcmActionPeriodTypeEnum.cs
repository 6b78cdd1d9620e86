/*
 * aptIgnore = 0, so an unset period type reads as aptIgnore.
 */
namespace CylaLia.BaseLayer.DI
{
  public enum EcmActionPeriodTypeEnum
  {
    aptIgnore = 0,
    aptYear = 1,
    aptQuarter = 2,
    aptMonth = 3,
    aptDateRange = 4,
  }
}
