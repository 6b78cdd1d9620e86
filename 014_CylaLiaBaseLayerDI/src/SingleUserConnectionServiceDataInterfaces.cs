/*
 * Selects which data interface GetDataInterface returns: params is 0, connection is 1.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum SingleUserConnectionServiceDataInterfaces
	{
		sucsSingleUserConnectionParams = 0,
		sucsSingleUserConnection = (sucsSingleUserConnectionParams + 1),
	}
}
