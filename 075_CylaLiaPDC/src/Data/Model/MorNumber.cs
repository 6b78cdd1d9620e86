/*
 * Holds a document number and entry, and gives the number as text for display.
 */
namespace CylaLia.PDC.Data.Model
{
    public class MorNumber
    {
        public int DocNumber { get; set; }
        public int DocEntry { get; set; }

        public string ViewDocNumb
        {
            get
            {
                // Zero is shown blank rather than as "0"; 42 shows as "42".
                if (DocNumber == 0)
                {
                    return "";
                }
                else
                {
                    return DocNumber.ToString();
                }
            }
        }
    }
}
