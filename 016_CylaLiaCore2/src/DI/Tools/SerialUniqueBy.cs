/*
 * Fixed codes 0 to 3 for the SerialUniqueBy setting, 0 meaning None.
 */
namespace CylaLia.Core2.DI.Tools
{
    public enum SerialUniqueBy
    {
        None = 0,
        MnfSerial = 1,
        LotNumber = 2,
        SerialNumber = 3
    }
}
