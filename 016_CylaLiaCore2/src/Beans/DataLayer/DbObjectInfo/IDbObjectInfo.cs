/*
 * Describes a generated database object by its table, its database and its list of statements.
 */
using System.Collections.Generic;

namespace CylaLia.Core2.Beans.DataLayer.DbObjectInfo
{
    internal interface IDbObjectInfo
    {
        string TableName { get; }
        string DatabaseName { get; }
        IList<string> Statements { get; }
    }
}
