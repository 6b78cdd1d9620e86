/*
 * Pairs a property name with an untyped value; both stay null until assigned.
 */
namespace CylaLia.Core2.DI.Database
{
    public class Parameter
    {
        public string PropertyName { get; set; }

        public object Value { get; set; }

        public Parameter()
        {
        }
    }
}
