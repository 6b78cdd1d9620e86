/*
 * Holds the Reasons string constant in the downtime documents namespace.
 */
namespace CylaLia.ProcessForce.API.Documents.DownTime
{
    internal class DownTimeConst
    {
        public const string Reasons = "Reasons"; 
        public DownTimeConst()
        {
        }
    }
}
