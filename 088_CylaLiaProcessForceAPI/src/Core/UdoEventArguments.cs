/*
 * A mutable property bag for UDO events that carries added and removed flags, an object name, an
 * internal flag and a row number.
 */
namespace CylaLia.ProcessForce.API.Core
{
    public class UdoEventArguments
    {
        public bool Added { get; set; }
        public bool Removed { get; set; }

        public string ObjectName { get; set; }

        public bool Internal { get; set; }

        public int RowNumber { get; set; }
    }
}
