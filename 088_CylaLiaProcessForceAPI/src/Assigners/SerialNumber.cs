/*
 * A mutable struct holding four serial-number values; as a value type, each assignment or pass
 * copies it, so setting a property on a copy leaves the original unchanged.
 */
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Assigners
{
    internal struct SerialNumber
    {
        private int _snSysNumber;
        private string _snDistNumber;
        private string _snMnfSerial;
        private string _snLotNumber;

        public int SnSysNumber { get => _snSysNumber; set => _snSysNumber = value; }
        public string SnDistNumber { get => _snDistNumber; set => _snDistNumber = value; }
        public string SnMnfSerial { get => _snMnfSerial; set => _snMnfSerial = value; }
        public string SnLotNumber { get => _snLotNumber; set => _snLotNumber = value; }
    }
}
