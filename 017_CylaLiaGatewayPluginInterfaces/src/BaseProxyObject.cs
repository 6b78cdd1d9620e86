namespace CylaLia.Gateway.Plugin.Interfaces
{
    /// <summary>
    /// Base of the objects exchanged with the weight hub; ID names the object (a scale's ID is
    /// what the clients store as the chosen scale).
    /// </summary>
    public class BaseProxyObject
    {
        public string ID;
    }
}
