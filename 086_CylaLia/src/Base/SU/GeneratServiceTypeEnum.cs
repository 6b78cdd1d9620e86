/*
 * Generation service kinds with implicit values: None is 0 and the next two are 1 and 2.
 */
namespace CylaLia.Base.SU
{
    public enum GeneratServiceTypeEnum
    {
        None,
        CT_WMS_OSTU,
        CT_WMS_OIRG
    }
}
