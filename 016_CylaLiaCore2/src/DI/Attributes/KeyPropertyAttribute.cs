/*
 * Attribute holding one property name, given through the constructor and still changeable
 * afterwards through its public setter.
 */
namespace CylaLia.Core2.DI.Attributes
{
    public class KeyPropertyAttribute : System.Attribute
    {
        private string _headerPropertyName;
        public string HeaderPropertyName { get => _headerPropertyName;
            set => _headerPropertyName = value;
        }

        public KeyPropertyAttribute(string headerPropertyName)
        {
            HeaderPropertyName = headerPropertyName;
        }
    }
}
