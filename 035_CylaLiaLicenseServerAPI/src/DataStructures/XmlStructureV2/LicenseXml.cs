/*
 * Second-format licence entry: a UID and installation number with users, where each user lists
 * module names as plain strings.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CylaLia.LicenseServer.API.DataStructures.XmlStructureV2
{
  public class LicenseXml
    {
        public string LicenceUid { get; set; }
        public string InstallationNo { get; set; }
        [XmlArray()]
        public List<UserXml> Users { get; set; }
    }

    public class UserXml
    {
        public string UserName { get; set; }

        /// <summary>
        /// The module strings are serialized inside an element named Modules.
        /// </summary>
        [XmlArray("Modules")]
        public List<string> Modules { get; set; }
    }
}
