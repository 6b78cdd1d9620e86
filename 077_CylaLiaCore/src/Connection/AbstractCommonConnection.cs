/*
 * Holds a connection string, an addon identifier and a connection type for ICommonConnection, with
 * getter methods for the first two and a settable property for the type.
 */
using System;

namespace CylaLia.Core.Connection
{
    public class AbstractCommonConnection : ICommonConnection
    {
        protected string ConnectionString;
        protected string AddonIdentifierString;

        public string GetConnectionString()
        {
            return ConnectionString;
        }

        public string GetAddonIdentifier()
        {
            return AddonIdentifierString;
        }
        /// <summary>
        /// Read from ConnectionHolder.connType once, when each instance is created, so later
        /// changes there don't reach existing instances.
        /// </summary>
        private String _ConnectionType = ConnectionHolder.connType;

        public string ConnectionType
        {
            get
            {
                return _ConnectionType;
            }

            set
            {
                _ConnectionType = value;
            }
        }
    }
}
