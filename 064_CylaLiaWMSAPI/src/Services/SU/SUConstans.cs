/*
 * Holds one shared static setting, a card code length of 40.
 */
namespace CylaLia.WMS.API.Services.SU
{
    public class SUConstans
    {
        /// <summary>
        /// Not const or readonly, so any code can reassign it at runtime.
        /// </summary>
        public static int SUCardCodeLength = 40;
    }
}
