using System;

namespace CylaLia.RFIDBase
{
    /// <summary>
    /// One read: the tag's UID (or a message text from the host).
    /// </summary>
    public class RFIDEventArgs : EventArgs
    {
        public RFIDEventArgs(string rfidUid)
        {
            RFIDUID = rfidUid;
        }

        public string RFIDUID { get; private set; }
    }
}
