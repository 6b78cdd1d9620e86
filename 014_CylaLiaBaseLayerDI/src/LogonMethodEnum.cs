/*
 * Three values from 0 to 2; lmBOneIntegrationFramework is 0, the default.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum LogonMethodEnum
    {
        lmBOneIntegrationFramework = 0,
        lmStandardLogon = 1,
        lmNoControl = 2,
    }

}
