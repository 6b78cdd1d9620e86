/*
 * Gives static access to one shared query, price and common helper each. Every getter creates its
 * helper on first access and returns that cached instance afterwards, so all callers share the
 * same objects.
 */
namespace CylaLia.AppEngine.MRPPlugin.Tools
{
    class Tools
    {
        /// <summary>
        /// These stay null until the matching property is first read.
        /// </summary>
        private static IQueryTools queryTools = null;
        private static ICommonTools commonTools = null;
        private static IPriceTools priceTools = null;

        public static IQueryTools QueryTools
        {
            get
            {
                if (queryTools == null)
                {
                    queryTools = new QueryTools();
                }

                return queryTools;
            }
        }


        public static IPriceTools PriceTools
        {
            get
            {
                if (priceTools ==null)
                {
                    priceTools = new PriceTools();
                }

                return priceTools;

            }
        }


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

    }
}
