/*
 * Implements ICustomConfigReaderDB with no backing store: reads return false, an empty string or
 * an enum default, and writes do nothing.
 */
using System.ComponentModel;

namespace CylaLia.Tools.CustomConfig
{
    public class MockupEmptyCustomConfigReaderDB : ICustomConfigReaderDB
    {
        public bool ReadBoolValue(string key)
        {
            return false;
        }

        public T ReadEnumValue<T>(string key)
        {
            // The default comes from a DefaultValueAttribute on the type T itself, not its
            // members; without one, default(T) gives the value 0, and the cast throws if the
            // attribute value is not a T.
            var attributes = (DefaultValueAttribute[])typeof(T).GetCustomAttributes(typeof(DefaultValueAttribute), false);

            if (attributes != null && attributes.Length > 0)
            {
                return (T)attributes[0].Value;
            }
            else
            {
                return default(T);
            }
        }

        public string ReadValue(string key)
        {
            return "";
        }

        public void SetValue(string key, string value)
        {
            
        }
        public void Update()
        {
        }
    }
}
