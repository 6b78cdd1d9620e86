/*
 * Explicit values run from altSend = 1 to altError = 6, so 0 matches no member.
 */
namespace CylaLia.BaseLayer.DI
{
  public enum EcmActionLogTypeEnum
  {
    altSend = 1,
    altReceive = 2,
    altImport = 3,
    altNote = 4,
    altWarning = 5,
    altError = 6,
  }
}
