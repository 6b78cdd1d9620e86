/*
 * Abstract base describing a loader: each subclass supplies its own connection factory and sets
 * the connection type and application, which outside callers can only read.
 */
using CylaLia.BaseLayer.UI;

namespace CylaLia.BaseLayer.Connection
{
    public abstract class LoaderInfo
    {
        public abstract IDIConnection GetConnectionFactory();

        ConnectionType connectionType;

        public ConnectionType ConnectionType
        {
            get { return connectionType; }
            protected set { connectionType = value; }
        }
        IApplication application;

        public IApplication Application
        {
            get { return application; }
            protected set { application = value; }
        }
    }
}
