/*
 * Members are implicitly numbered from edoc_New = 0 to edoc_Ok = 4.
 */
namespace CylaLia.BaseLayer.DI
{
  public enum EDocStatusEnum
  {
    edoc_New,
    edoc_Pending,
    edoc_Sent,
    edoc_Error,
    edoc_Ok,
  }
}
