using System;

namespace CylaLia.BaseLayer.Connection
{
    /// <summary>
    /// What every connection offers besides its company: the database connection string, the
    /// add-on identifier and the kind of connection.
    /// </summary>
    public interface ICommonConnection
    {
        String GetConnectionString();
        String GetAddonIdentifier();
        String ConnectionType { get; set; }
    }
}
