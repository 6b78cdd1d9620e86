/*
 * Internal description of a database object: its table, its database name and a list of
 * statements.
 */
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Core.Temporary.DbObjectInfo
{
    internal interface IDbObjectInfo
    {
        string TableName { get; }

        string DatabaseName { get; }

        IList<string> Statements { get; }
    }
}
