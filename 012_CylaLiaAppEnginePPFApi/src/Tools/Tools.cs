/*
 * Hands out one shared instance each of CommonTools and PFTools through static properties. The
 * first read of a property creates its instance, and later reads return that same object.
 */
namespace CylaLia.AppEngine.PPF.Api.Tools
{
    public class Tools
    {
        private static ICommonTools commonTools;
        private static IPFTools pfTools;

        public static ICommonTools CommonTools 
        {
            get
            {
                commonTools = commonTools ?? new CommonTools();
                return commonTools;
            }
        }

        public static IPFTools PFTools
        {
            get
            {
                pfTools = pfTools ?? new PFTools();
                return pfTools;
            }
        }
    }
}
