/*
 * Abstracts a key/value configuration store with lookup, update, existence check and path.
 */
namespace CylaLia.Tools.Config
{
    public interface IWMSConfiguration
    {
        string ReadValue(string key);
        void SetValue(string key, string value);


        string ConfigPath { get; }


        bool ContainsKey(string key);
    }
}
