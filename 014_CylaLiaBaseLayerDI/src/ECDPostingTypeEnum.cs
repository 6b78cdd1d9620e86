/*
 * The members are numbered implicitly, so ecdNormal is 0 and ecdStatement is 1.
 */
namespace CylaLia.BaseLayer.DI
{
  public enum ECDPostingTypeEnum
  {
    ecdNormal,
    ecdStatement,
  }
}
