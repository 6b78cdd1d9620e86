/*
 * Describes one serial entry: its serial, lot and manufacturer numbers, an int SysNumber, expiry,
 * revision, and bin as both an int and a code.
 */
using System;

namespace CylaLia.AppEngine.Plugins.PDCPlugin.Models.PickAndPack
{
    public class GeneratedSerialData
    {
        public string SerialNumber { get; set; }
        public string LotNumber { get; set; }
        public string ManufacturingSerialNumber { get; set; }
        public int SysNumber { get; set; }
        public DateTime ExpDate { get; set; }
        public string RevisionCode { get; set; }
        public string RevisionName { get; set; }
        public int BinAbs { get; set; }
        public string BinCode { get; set; }
    }
}
