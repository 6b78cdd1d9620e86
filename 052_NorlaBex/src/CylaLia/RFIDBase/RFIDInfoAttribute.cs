using System;

namespace CylaLia.RFIDBase
{
    /// <summary>
    /// Marks an RFID reader plugin class: its unique id (the key of its saved settings), display
    /// name, manufacturer and, optionally, the type of its settings UserControl.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class RFIDInfoAttribute : Attribute
    {
        public RFIDInfoAttribute(string componentUniqueIUD)
        {
            ComponentUniqueIUD = componentUniqueIUD;
        }

        public string ComponentUniqueIUD { get; private set; }

        public string RFIDComponentFullName { get; set; }

        public string RFIDMnufacturer { get; set; }

        public Type UIInterfaceType { get; set; }
    }
}
