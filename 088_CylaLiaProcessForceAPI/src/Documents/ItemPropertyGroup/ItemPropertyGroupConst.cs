/*
 * Keeps one internal string constant so callers share a single literal.
 */
namespace CylaLia.ProcessForce.API.Documents.ItemPropertyGroup
{
    internal class ItemPropertyGroupConst
    {
        public const string Subgroups = "ipgSubMtx";

    }
}
