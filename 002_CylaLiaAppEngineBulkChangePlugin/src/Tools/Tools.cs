/*
 * Static access points that create each tool class on first use and return the same instance
 * afterwards. PFTools uses Tools.CommonTools for its status-code lookups.
 */
namespace CylaLia.AppEngine.BulkChangePlugin.Tools
{
    class Tools
    {
        /// <summary>
        /// Each field stays null until its property is first read.
        /// </summary>
        private static ICommonTools commonTools;
        private static IQueryTools queryTools;
        private static IPFTools pfTools;

        public static ICommonTools CommonTools
        {
            get
            {
                if (commonTools == null)
                    commonTools = new CommonTools();
                return commonTools;

            }
        }
        public static IQueryTools QueryTools
        {
            get
            {
                if (queryTools == null)
                    queryTools = new QueryTools();
                return queryTools;

            }
        }

        public static IPFTools PFTools
        {
            get
            {
                if (pfTools == null)
                    pfTools = new PFTools();
                return pfTools;

            }
        }
    }
}
