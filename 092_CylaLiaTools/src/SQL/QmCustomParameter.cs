/*
 * Wraps any object and exposes it only through ToString, which delegates to the wrapped value.
 */
namespace CylaLia.Tools.SQL
{
    public class QmCustomParameter
    {
        private object Value { get; set; }

        public QmCustomParameter(object value)
        {
            this.Value = value;
        }

        public override string ToString()
        {
            return Value.ToString();
        }
    }
}
