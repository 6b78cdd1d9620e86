/*
 * Holds per-module licence limits and current assignment counts, and derives what remains free
 * from the two.
 */
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.LicenseServer.API.DataStructures
{
    public class LicenseAssignment
    {
        public Dictionary<string, int> AvailableLicences
        {
            get
            {
                // Recomputed on every read as an inner join on key: with Max {A:5, B:3} and
                // Assigned {A:2} the result is {A:3}, and B is left out until it has an assigned
                // count.
                return MaxLicences.Join(AssignedLicences, a => a.Key, b => b.Key, (a, b) => new { a.Key, Value = a.Value - b.Value })
                    .ToDictionary(a => a.Key, a => a.Value);
            }
        }

        public Dictionary<string, int> MaxLicences = new Dictionary<string, int>();
        public Dictionary<string, int> AssignedLicences = new Dictionary<string, int>();
    }

}
