using System;
using CylaLia.Core.Connection;
using Xunit;

namespace CylaLia.Core.Tests
{
    /// <summary>
    /// The add-on's side of the tests: a company database opened in the client stand-in (SAPbouiCOM), which
    /// the framework joins as an add-on does (ConnectionHolder in UIDI mode, the MultipleAddons connection,
    /// the client's connection string as its first argument). The framework keeps that one client
    /// connection for the process, so the tests that need it share it.
    /// </summary>
    public sealed class ClientCompany : IDisposable
    {
        public readonly TestCompany Database;

        public ClientCompany()
        {
            Database = new TestCompany();
            Use();
            AbstractUIConnection.FakeConnectionString = Database.ClientConnectionString;
            Application = ConnectionHolder.Application;
        }

        public SAPbouiCOM.Application Application { get; }

        /// <summary>Puts ConnectionHolder back in the add-on's mode (DI tests switch it to DI).</summary>
        public void Use()
        {
            ConnectionHolder.ConType = ConnectionType.UIDI;
        }

        public void Dispose()
        {
            Database.Dispose();
        }
    }

    [CollectionDefinition("client")]
    public class ClientCollection : ICollectionFixture<ClientCompany> { }
}
