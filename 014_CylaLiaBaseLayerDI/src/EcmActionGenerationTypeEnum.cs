/*
 * Explicit values run from 1 to 3 in the order not relevant, later and generate, which is a
 * different order and start from ElectronicDocGenTypeEnum.
 */
namespace CylaLia.BaseLayer.DI
{
  public enum EcmActionGenerationTypeEnum
  {
    lgtNotRelevant = 1,
    lgtGenerateLater = 2,
    lgtGenerate = 3,
  }
}
