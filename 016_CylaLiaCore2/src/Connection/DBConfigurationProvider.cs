using System.Xml.XPath;
using System.Security.Cryptography;
using System.Windows;
using CylaLia.Core2.Exceptions;

namespace CylaLia.Core2.Connection
{
    /// <summary>
    /// The database engine; the SQL built for it must match the engine chosen.
    /// </summary>
    public enum DatabaseType { SQL, Hana }

    /// <summary>
    /// Connection details shared by both engines.
    /// </summary>
    public interface ICommonConnection
    {
        /// <summary>
        /// <para>Return full connection string for sql server</para>
        /// </summary>
        /// <returns><para>Full connection string</para></returns>
        string GetConnectionString();

        /// <summary>
        /// <para>Return DB Identifier</para>
        /// </summary>
        /// <returns>
        /// <para>DB Identifier</para>
        /// </returns>

        string GetAddonIdentifier();
    }
}
