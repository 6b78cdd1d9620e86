/*
 * Five states with fixed values 0 to 4; None is the default.
 */
namespace CylaLia.PDC.Data.Model
{
    public enum BarcodeCommandStatus
    {
        None = 0, StartRun = 1, StartSetup = 2, DownTime = 3, Compleate = 4, 
    }
}
