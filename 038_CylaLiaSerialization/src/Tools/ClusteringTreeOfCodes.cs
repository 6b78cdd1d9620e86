/*
 * Tree node pairing an SSCC with a Signature; Childs starts empty and cannot be replaced.
 */
using System.Collections.Generic;

namespace CylaLia.Serialization.Tools
{
    public class ClusteringTreeOfCodes
    {
        public string SSCC { get; set; }
        public string Signature { get; set; }
        public List<ClusteringTreeOfCodes> Childs { get; } = new List<ClusteringTreeOfCodes>();
    }
}
