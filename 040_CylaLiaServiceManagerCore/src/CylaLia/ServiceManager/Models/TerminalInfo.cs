/*
 * A plain data holder for a terminal's number, ID, name, notes and licence flag, with an empty
 * constructor and one that sets every property.
 */
namespace CylaLia.ServiceManager.Models
{
    public class TerminalInfo
    {
        public TerminalInfo() { }
        public TerminalInfo(string nr, string id, string name, string notes = "", bool licass = false)
        {
            // Convert.ToInt32 throws FormatException for non-numeric text and turns a null nr into
            // 0.
            terminalNumber = System.Convert.ToInt32(nr);
            terminalID = id;
            terminalName = name;
            terminalNotes = notes;
            LicenceAssigned = licass;
        }
        public int terminalNumber
        {
            get;
            set;
        }
        public string terminalID
        {
            get;
            set;
        }
        public string terminalName
        {
            get;
            set;
        }


        public string terminalNotes
        {
            get;
            set;
        }

        public bool LicenceAssigned
        {
            get;
            set;
        }
    }
}
