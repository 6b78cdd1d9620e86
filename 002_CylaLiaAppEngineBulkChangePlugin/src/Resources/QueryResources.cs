namespace CylaLia.AppEngine.BulkChangePlugin.Resources
{
    // The query texts of each database engine (QueriesResourceManager): Resources/HANA.resx and MSSQL.resx, embedded
    // under these classes' full names.
    internal class HANA
    {
    }

    internal class MSSQL
    {
    }
}
