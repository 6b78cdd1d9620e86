/*
 * XML-serializable shapes for the first cache format. A cache holds licences, each licence holds
 * users, and each user holds entries that pair an installation number with a module type. The
 * key/value classes are flat string pairs for company mappings.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CylaLia.LicenseServer.API.DataStructures.XmlStructureV1
{
    public class LicenceCache
    {
        //
        // Methods
        //
        public static LicenceCache CreateInstance()
        {
            // Starting with an empty list lets callers add licences at once; a plain new leaves
            // Licences null.
            LicenceCache licenceCache = new LicenceCache();
            licenceCache.Licences = new List<Licence>();

            return licenceCache;
        }
        public List<Licence> Licences { get; set; }
    }

    public class Licence
    {
        public string LicenceUid { get; set; }
        /// <summary>
        /// An unnamed XmlArray wraps the users in an element named after the property.
        /// </summary>
        [XmlArray()]
        public List<User> Users { get; set; }
    }

    public class User
    {
        public string UserName { get; set; }


        /// <summary>
        /// Each user's entries are wrapped in an element named UserLicences.
        /// </summary>
        [XmlArray("UserLicences")]
        public List<UserLicence> UserLicences { get; set; }
    }

    public class UserLicence
    {
        public string InstallationNumber { get; set; }
        public string ModuleType { get; set; }
    }

    public class CompanyLicensesXmlV1
    {
        public string Key { get; set; }
        public string Value { get; set; }

    }


    public class KeyValue
    {
        public string Key { get; set; }
        public string Value { get; set; }
        public KeyValue()
        {
        }
    }
}
