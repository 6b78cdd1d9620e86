/*
 * Holds a mutable name and value pair with no validation; either property may be null.
 */
namespace CylaLia.Core.DI.Database
{
    public class Parameter
    {
        public string PropertyName { get; set; }
        public object Value { get; set; }
    }
}
