/*
 * Plain container for two day counts and a flag, all settable, unvalidated, defaulting to zero or
 * false.
 */
namespace CylaLia.ProcessForce.API.Tools.MRP.Obj
{
    public class MRPConfigData
    {
        public int DaysBackward { get; set; }
        public int DaysForward { get; set; }
        public bool IsBackwardForward { get; set; }


        public MRPConfigData()
        {

        }
    }
}
