/*
 * The members are numbered implicitly, so ddtByDates is 0 and ddtAfterTimePeriod is 1.
 */
namespace CylaLia.BaseLayer.DI
{
  public enum DueDateTypesEnum
  {
    ddtByDates,
    ddtAfterTimePeriod,
  }
}
