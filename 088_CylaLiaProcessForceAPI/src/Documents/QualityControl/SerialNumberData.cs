/*
 * Carries one serial number's system number, batch id and two other number strings; new instances
 * leave the strings null.
 */
namespace CylaLia.ProcessForce.API.Documents.QualityControl
{
   public class SerialNumberData
    {
        public int SystemNumber { get; set; }
        public string BatchId { get; set; }
        public string InternalNumber { get; set; }
        public string SupplementalNumber { get; set; }

        public SerialNumberData()
        {
        }
    }
}
