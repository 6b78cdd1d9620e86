/*
 * Encodes and decodes placeholder serial strings of the form "AbsEntry: N", which carry a numeric
 * entry instead of a real serial number. ComputeEmptySerials builds a semicolon-joined list of
 * placeholders, IsSerialEmpty recognises one by its prefix, and GetDistNuberAbsEntryAndSerial
 * splits a string back into either an entry number or a plain serial. Callers reach the single
 * shared instance through Manager.
 */
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.WMS.API.Services
{
    public class DistNumberAbs
    {
        public string DistNumber;
        public int AbsEntry;
        public DistNumberAbs()
        {
            // -1 means no entry number, and a plain serial keeps this value.
            AbsEntry = -1;
            DistNumber = "";
        }
    }
    public class EmptySerialManager
    {
        public static readonly string EmptySerialName = "AbsEntry: ";
        private static EmptySerialManager _emptySerialManager;
        /// <summary>
        /// Created on the first read and returned on every later read.
        /// </summary>
        public static EmptySerialManager Manager
        {
            get {
                if (_emptySerialManager == null)
                {
                    _emptySerialManager = new EmptySerialManager();
                }

                return _emptySerialManager;
            }
        }

        /// <summary>
        /// For "AbsEntry: 42" returns AbsEntry 42 with an empty DistNumber; any other input returns
        /// -1 and the serial itself as DistNumber.
        /// </summary>
        public DistNumberAbs GetDistNuberAbsEntryAndSerial(string serial)
        {
            var result = new DistNumberAbs();
            if (IsSerialEmpty(serial))
            {
                    // If the text after the prefix is not an integer, TryParse leaves value at 0,
                    // so "AbsEntry: x" yields AbsEntry 0, not -1.
                    int.TryParse(serial.Substring(EmptySerialName.Length), out int value);
                    result.AbsEntry = value;
                    result.DistNumber = string.Empty;
            }
            else
            {
                    result.DistNumber = serial;
            }
            
            return result;
        }

        /// <summary>
        /// Example: [5, 7] gives "AbsEntry: 5;AbsEntry: 7", and an empty list gives an empty
        /// string.
        /// </summary>
        public string ComputeEmptySerials(List<int> abse)
        {
            return string.Join(";",
            abse.Select(k => EmptySerialName + k.ToString()));
        }

        public bool IsSerialEmpty(string serial)
        {
            // The prefix match is case-sensitive, so "absentry: 3" counts as a plain serial; a
            // null serial throws.
            return serial.StartsWith(EmptySerialName);
        }
    }
}
