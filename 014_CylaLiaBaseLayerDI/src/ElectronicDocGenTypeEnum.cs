/*
 * Members are implicit, so edgt_NotRelevant is 0; casting edocGenerate (0) from
 * EDocGenerationTypeEnum would therefore give edgt_NotRelevant.
 */
namespace CylaLia.BaseLayer.DI
{
  public enum ElectronicDocGenTypeEnum
  {
    edgt_NotRelevant,
    edgt_Generate,
    edgt_GenerateLater,
  }
}
