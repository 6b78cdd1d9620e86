/*
 * Exposes a static read-only property whose getter always returns the fixed string "OK".
 */
namespace CylaLia.ServiceManager.NorraDor
{
    public static class Info
    {
        public static string Test
        {
            get
            {
                return "OK";
            }
        }
    }
}
