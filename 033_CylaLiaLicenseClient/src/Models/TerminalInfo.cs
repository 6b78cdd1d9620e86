/*
 * Terminal record returned by GetAllTerminals: number, ID, name, notes and whether a licence is
 * assigned.
 */
namespace CylaLia.License.Client.Models
{
    public class TerminalInfo
    {
        public int TerminalNumber { get; set; }
        public string TerminalID { get; set; }
        public string TerminalName { get; set; }
        public string TerminalNotes { get; set; }
        public bool LicenceAssigned { get; set; }
    }
}
