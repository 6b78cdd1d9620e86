/*
 * Root of the second cache format: a list of licences, each carrying its installation number and
 * users with their module names.
 */
using System.Collections.Generic;
using System.Xml.Serialization;


namespace CylaLia.LicenseServer.API.DataStructures.XmlStructureV2
{
    public class LicenseCacheXml
    {
        //
        // Methods
        //
        public static LicenseCacheXml CreateInstance()
        {
            // The list is created here because a new instance built without this method has a null
            // Licences.
            LicenseCacheXml licenceCache = new LicenseCacheXml();
            licenceCache.Licences = new List<LicenseXml>();

            return licenceCache;
        }
        public List<LicenseXml> Licences { get; set; }
    }








}
