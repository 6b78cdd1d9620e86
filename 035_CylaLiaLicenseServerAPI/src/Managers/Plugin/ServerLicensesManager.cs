/*
 * Filters an array of ServerLicenses by module and license type. The three-argument constructor
 * caches two filtered arrays: one keeps only entries whose ValidFrom..ValidTo window contains the
 * current time, and one ignores dates. Count, presence and expiration queries read those cached
 * arrays, so they reflect the clock at construction. The parameterised lookups re-filter the full
 * array on each call. Expiration prefers the earliest end among current entries and falls back to
 * the earliest end among all matching entries.
 */
using CylaLia.License.Data;
using System;
using System.Linq;

namespace CylaLia.LicenseServer.API.Managers.Plugin
{
    class ServerLicensesManager
    {
        private ServerLicenses[] serverLicenses;
        private ServerLicenses[] serverLicensesFiltered;
        private ServerLicenses[] serverLicensesFilteredEvenExpired;
        private string module;
        private string licenseType;

        public ServerLicensesManager(ServerLicenses[] serverLicenses)
        {
            this.serverLicenses = serverLicenses;
        }

        public ServerLicensesManager(ServerLicenses[] serverLicenses, string module, string licenseType)
        {
            this.serverLicenses = serverLicenses;
            this.module = module;
            this.licenseType = licenseType;
            // A null input becomes an empty array, so the Where filters below and later queries
            // run over zero entries instead of a null array.
            if (this.serverLicenses == null)
            {
                this.serverLicenses = new ServerLicenses[0];
            }
            serverLicensesFiltered = GetServerLicensesByModuleType(module, licenseType);
            serverLicensesFilteredEvenExpired = GetServerLicensesByModuleTypeEvenExpired(module, licenseType);
        }

        public ServerLicenses[] GetServerLicensesByModuleType(string module, string licenseType)
        {
            // An entry matches when the current time lies inside ValidFrom..ValidTo with both ends
            // inclusive, and when Module and LicenseType equal the arguments exactly,
            // case-sensitively. DateTime.Now is read again for each entry.
            return serverLicenses.Where(e => e.ValidFrom <= DateTime.Now && e.ValidTo >= DateTime.Now && e.Module.Equals(module) && e.LicenseType.Equals(licenseType)).ToArray();
        }

        public ServerLicenses[] GetServerLicensesByModuleTypeEvenExpired(string module, string licenseType)
        {
            return serverLicenses.Where(e => e.Module.Equals(module) && e.LicenseType.Equals(licenseType)).ToArray();
        }

        public bool HasAnyLicsByTypeModuleLicenceType()
        {
            return HasAnyLicsByTypeModuleLicenceType(module, licenseType);
        }


        public bool HasAnyLicsByTypeModuleLicenceType(string module, string licenseType)
        {
            // Gives the same result as testing whether the date-free filter returns any entries.
            return serverLicenses.Where(e => e.Module.Equals(module) && e.LicenseType.Equals(licenseType)).ToList().Count > 0;
        }

        public ServerLicenses[] AnyLicsByTypeModuleLicenceType(string module, string licenseType)
        {
            return serverLicenses.Where(e => e.Module.Equals(module) && e.LicenseType.Equals(licenseType)).ToArray();
        }

        public ServerLicenses[] GetServerLicensesByModuleType()
        {
            return serverLicensesFiltered;
        }


        public int GetNumberOfLicenses()
        {
            int numberOfLicences = 0;
            // Sums Quantity over the current matching entries. For example, quantities 5 and 3
            // give 8, and an empty set gives 0.
            serverLicensesFiltered.ToList().ForEach(s => numberOfLicences += s.Quantity);
            return numberOfLicences;
        }


        public DateTime? GetExpiration()
        {
            // Example: current entries ending on day 10 and day 20 give day 10. With no current
            // entries, the earliest end among expired matches is used. With no matches at all, the
            // result is null.
            DateTime? expirtationDate = this.GetExpiratioNotYetExpired();
            if (expirtationDate.HasValue)
            {
                return expirtationDate;
            }
            return GetAnyExpiratiotionEvenExpired();
        }

        public DateTime? GetExpiratioNotYetExpired()
        {
            // Takes the earliest ValidTo, not the latest.
            var serverLicenses = serverLicensesFiltered.OrderBy(k => k.ValidTo).FirstOrDefault();
            if (serverLicenses != null)
            {
                return serverLicenses.ValidTo;
            }
            return null;
        }
        public DateTime? GetAnyExpiratiotionEvenExpired()
        {
            var serverLicenses = serverLicensesFilteredEvenExpired.OrderBy(k => k.ValidTo).FirstOrDefault();
            if (serverLicenses != null)
            {
                return serverLicenses.ValidTo;
            }
            return null;
        }

        public bool ContainLicenses()
        {
            // Uses the date-limited set, so matching licenses that have all expired give false.
            return serverLicensesFiltered.Length > 0;
        }

        public bool IsLicenseNewType()
        {
            // Ignores module and type, and is true for any non-empty input array.
            return serverLicenses != null && serverLicenses.Length > 0;
        }
    }
}
