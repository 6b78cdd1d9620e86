/*
 * Holds one mutable string that the whole process shares through a static field.
 */
namespace CylaLia.ProcessForce.API.Documents.Costing
{
    class CostingToolsToken
    {
        public CostingToolsToken()
        {
        }
        
        /// <summary>
        /// Any code in this assembly can read or overwrite it, with no locking.
        /// </summary>
        public static string Token = "";
    }
}
