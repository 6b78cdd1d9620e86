/*
 * Picks the schema provider for a connection token: tokens whose connection type is the
 * unit-testing no-connection type get a mock provider keyed by that token, and every other token
 * shares one static provider.
 */
using CylaLia.BaseLayer.Tools;
using CylaLia.Core.Connection;
using CylaLia.Core.Connection.Factory;
using CylaLia.ProcessForce.API.Core.Provider;

namespace CylaLia.ProcessForce.API.Core.InternalShema
{
  internal class UDORepresentation
  {
    /// <summary>
    /// Replaces the shared provider for all non-test tokens, including one already created by
    /// default.
    /// </summary>
    public static void SetSchemaProvider(BaseSchemaProvider provider)
    {
      _RepresentationProvider = provider;
    }

    public static BaseSchemaProvider GetRepresentationProvider(string token)
    {
      if (DIConnectionFactory.Connections[token].ConnectionType == ConnectionConstans.UnitTestingNoConnectionType)
        return MockProviders.Get(token, () => new MockSchemaProvider());

       // A default DISchemaProvider is created only if none was set.
       if (_RepresentationProvider == null)
        _RepresentationProvider = new DISchemaProvider();

      return _RepresentationProvider;
    }

    private static ThreadSafeInitializatorDictionary<string, BaseSchemaProvider> MockProviders = new ThreadSafeInitializatorDictionary<string, BaseSchemaProvider>();
    private static BaseSchemaProvider _RepresentationProvider = null;
  }
}
