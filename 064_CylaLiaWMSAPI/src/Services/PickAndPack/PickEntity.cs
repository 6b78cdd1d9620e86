/*
 * Wraps a value with the session token and user name copied from a WMS connection. It also holds a
 * synchronization status, which starts as Pending, and an error message, so the value can be
 * tracked while it is processed.
 */
using CylaLia.Connection;

namespace CylaLia.WMS.API.Services.PickAndPack
{
    public class PickEntity<T>
    {
        public string Token { get; set; }
        public string userName { get; set; }
        public SynchStatus SynchInfo { get; set; }
        public T Value { get; set; }
        public PickEntity(T value, WMSConnection conn)
        {
            Value = value;
            SynchInfo = SynchStatus.Pending;
            Token = conn.Token;
            userName = conn.UserName;
        }

        public enum SynchStatus
        {
            Pending = 0,
            Processed = 1,
            Error = 2,
            Processing = 3,
        }
        public string ErrorMessage { get; set; }
    }
}
