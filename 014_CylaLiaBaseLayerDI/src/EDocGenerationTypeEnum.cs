/*
 * Members are implicitly 0 to 2, so edocGenerate is 0 here, while in ElectronicDocGenTypeEnum the
 * value 0 is edgt_NotRelevant.
 */
namespace CylaLia.BaseLayer.DI
{
  public enum EDocGenerationTypeEnum
  {
    edocGenerate,
    edocGenerateLater,
    edocNotRelevant,
  }
}
