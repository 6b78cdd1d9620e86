/*
 * PostSharp logging formatter that prints any sequence of TValue as the fixed text [...] without
 * enumerating its elements.
 */
using System.Collections.Generic;
using PostSharp.Patterns.Formatters;

namespace CylaLia.Core.Diagnostics
{
    public class CollectionFormatter<TValue> : IFormatter<IEnumerable<TValue>>
    {
        public void Write(UnsafeStringBuilder stringBuilder, IEnumerable<TValue> value)
        {
            stringBuilder.Append('[', '.', '.', '.', ']');
        }

        public void Write(UnsafeStringBuilder stringBuilder, object value)
        {
            // Null passes this cast, while a value of another type throws InvalidCastException.
            Write(stringBuilder, (IEnumerable<TValue>)value);
        }

        public FormatterAttributes Attributes => FormatterAttributes.Normal;
    }
}
