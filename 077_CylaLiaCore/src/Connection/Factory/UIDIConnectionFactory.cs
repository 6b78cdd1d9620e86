/*
 * Picks a connection by matching a type name against ConnectionConstans values, registers it with
 * DIConnectionFactory, then returns it. Three kinds come from GetInstance accessors, while the
 * no-connection unit-testing kind builds a new MockAddonsConnection on every call.
 */
using System;
using CylaLia.Core.DI.Database;

namespace CylaLia.Core.Connection.Factory
{
    public class UIDIConnectionFactory : AbstractUIDIConnectionFactory
    {
        [PostSharp.Patterns.Diagnostics.Log]
        public override IUIDIConnection CreateConnection(string ConnectionType)
        {
            IUIDIConnection connection = null;
            // Matching ignores case under the current culture, and a null ConnectionType throws at
            // this first Equals call.
            if (ConnectionType.Equals(ConnectionConstans.SingleSignOnConnectionType, StringComparison.CurrentCultureIgnoreCase))
            {
                connection = SingleSignOnConnection.GetInstance();
            }
            else if (ConnectionType.Equals(ConnectionConstans.MultipleAddonsConnectionType, StringComparison.CurrentCultureIgnoreCase))
            {
                connection = MultipleAddonsConnection.GetInstance();
            }
            else if (ConnectionType.Equals(ConnectionConstans.UnitTestingConnectionType, StringComparison.CurrentCultureIgnoreCase))
            {
                connection = MultipleAddonsConnection.GetInstance(true);
            }
            else if (ConnectionType.Equals(ConnectionConstans.UnitTestingNoConnectionType, StringComparison.CurrentCultureIgnoreCase))
            {
                connection = new MockAddonsConnection();
            }
            // If no constant matched, connection is still null here, yet it is still passed on and
            // returned.
            NormalizeConnection(connection);
            DIConnectionFactory.AddConnection(connection);
            return connection;
        }
        private void NormalizeConnection(IUIDIConnection connection)
        {
        }
    }
}
