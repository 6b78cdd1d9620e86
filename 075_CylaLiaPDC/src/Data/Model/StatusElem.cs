/*
 * Pairs a status value with its description text.
 */
namespace CylaLia.PDC.Data.Model
{
    public class StatusElem
    {
        public string Status { get; set; }
        public string Description { get; set; }
   } 
}
