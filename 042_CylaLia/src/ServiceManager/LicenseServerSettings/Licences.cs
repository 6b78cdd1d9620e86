/*
 * A plain holder for one terminal's licence row: number, ID, name, notes and whether a licence is
 * assigned. Setters raise no change notifications.
 */
using CylaLia.ServiceManager.Localization;
using System;
using System.ComponentModel;

namespace CylaLia.ServiceManager.LicenseServerSettings
{
    public class Licences
    {
        public Licences() { }
        public Licences(string nr, string id, string name, string notes ="", bool licass = false)
        {
            // A non-numeric nr makes Convert.ToInt32 throw FormatException, and a null nr gives 0.
            terminalNumber = Convert.ToInt32(nr); 
            terminalID = id;
            terminalName = name;
            terminalNotes = notes;
            LicenceAssigned = licass;
        }
        /// <summary>
        /// Grids that build their columns from properties show "#" as this column's header.
        /// </summary>
        [DisplayName("#")]
        public int terminalNumber { get; set; }
        public string terminalID { get; set; }
        public string terminalName { get; set; }
        public string terminalNotes { get; set; }
        public bool LicenceAssigned { get; set; }
    }
}
