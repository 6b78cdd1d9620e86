
/*
 * Gets the shared UIConnection instance, turning any exception raised while obtaining it into a
 * NoUIConnectionException that keeps the original message and cause.
 */
namespace CylaLia.Core.Connection.Factory
{
    public class UIConnectionFactory : AbstractUIConnectionFactory
    {
        [PostSharp.Patterns.Diagnostics.Log]
        public override IUIConnection CreateConnection()
        {
            try
            {
                return UIConnection.GetInstance();
            }
            catch (System.Exception e)
            {
                throw new NoUIConnectionException(e.Message, e);
            }
        }
    }
}
