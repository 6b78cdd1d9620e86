/*
 * edpc_Invalid = 0 implicitly, so an unset protocol code reads as edpc_Invalid.
 */
namespace CylaLia.BaseLayer.DI
{
  public enum ElectronicDocProtocolCodeEnum
  {
    edpc_Invalid,
    edpc_GEN,
    edpc_EET,
    edpc_CFDI,
    edpc_FPA,
    edpc_MTD,
    edpc_EWB,
  }
}
