/*
 * Holds static shared instances of the common and ProcessForce helpers. Each is created on the
 * first read of its property and then reused by all later callers, such as the Gantt service.
 */
using CylaLia.AppEngine.MO360.Plugin.Api.Tools;

namespace CylaLia.AppEngine.MO360.Plugin.Api.Tools
{
    public class Tools
    {
        private static ICommonTools commonTools;
        private static IPFTools pfTools;
        public static ICommonTools CommonTools
        {
            get
            {
                if (commonTools == null)
                {
                    commonTools = new CommonTools();
                }
                return commonTools;
            }
        }
        public static IPFTools PFTools
        {
            get
            {
                if (pfTools == null)
                {
                    pfTools = new PFTools();
                }
                return pfTools;
            }
        }


    }
}
