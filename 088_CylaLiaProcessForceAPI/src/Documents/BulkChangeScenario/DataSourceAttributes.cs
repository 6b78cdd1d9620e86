using System;

namespace CylaLia.ProcessForce.API.Documents.BulkChangeScenario
{
    /// <summary>
    /// Where the rows of a bean are kept: a user-defined table or a user-defined object.
    /// </summary>
    internal enum DataSourceType
    {
        UDT,
        UDO
    }

    /// <summary>
    /// The kind of storage behind a bean's rows.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class DataSource : Attribute
    {
        public DataSource(DataSourceType type)
        {
            Type = type;
        }

        public DataSourceType Type { get; }
    }

    /// <summary>
    /// The database table behind a bean's rows.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class DbDataSource : Attribute
    {
        public DbDataSource(string tableName)
        {
            TableName = tableName;
        }

        public string TableName { get; }
    }
}
