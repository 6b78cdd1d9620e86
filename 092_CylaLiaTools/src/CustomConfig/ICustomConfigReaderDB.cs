/*
 * Contract for reading a configuration value by key as text, bool or enum.
 */
namespace CylaLia.Tools.CustomConfig
{
    public interface ICustomConfigReaderDB
    {
        string ReadValue(string key);

        bool ReadBoolValue(string key);

        T ReadEnumValue<T>(string key);
    }
}
