/*
 * Members are implicit, so edocFE is 0 and edocFCE is 1.
 */
namespace CylaLia.BaseLayer.DI
{
  public enum EDocTypeEnum
  {
    edocFE,
    edocFCE,
  }
}
