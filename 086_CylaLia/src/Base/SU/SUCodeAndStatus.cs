/*
 * Pairs a code string with a status string, set either through the two-argument constructor or by
 * assigning the properties afterward.
 */
namespace CylaLia.Base.SU
{
    public class SUCodeAndStatus
    {
        public string SUCode { get; set; }
        public string Status { get; set; }

        public SUCodeAndStatus(string suCode ,string status)
        {
            this.SUCode = suCode;
            this.Status = status;
        }

        /// <summary>
        /// Starts both values as empty strings, so a default instance holds empty text rather than
        /// null.
        /// </summary>
        public SUCodeAndStatus()
        {
            this.SUCode = string.Empty;
            this.Status = string.Empty;
        }
    }
}
