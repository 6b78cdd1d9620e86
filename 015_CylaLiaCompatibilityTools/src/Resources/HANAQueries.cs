namespace CylaLia.Compatibility.Tools.Resources
{
    /// <summary>The HANA query texts (HANAQueries.resx), found by CTResourceManager under this type's name.</summary>
    internal class HANAQueries
    {
    }
}
