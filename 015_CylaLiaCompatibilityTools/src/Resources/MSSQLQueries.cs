namespace CylaLia.Compatibility.Tools.Resources
{
    /// <summary>The SQL Server query texts (MSSQLQueries.resx), found by CTResourceManager under this type's name.</summary>
    internal class MSSQLQueries
    {
    }
}
