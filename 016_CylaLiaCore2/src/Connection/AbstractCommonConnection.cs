/*
 * Returns a connection string and an add-on identifier through ICommonConnection getters; the base
 * class sets neither, so a subclass must assign them or callers get null.
 */
namespace CylaLia.Core2.Connection
{
    public class AbstractCommonConnection : ICommonConnection
    {
        protected string ConnectionString;
        protected string AddonIdentifierString;

        #region IConnection Members

        public string GetConnectionString()
        {
            return ConnectionString;
        }

        public string GetAddonIdentifier()
        {
            return AddonIdentifierString;
        }

        public AbstractCommonConnection()
        {
        }

        #endregion
    }
}
