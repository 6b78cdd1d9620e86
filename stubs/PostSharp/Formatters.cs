// Compile-only stand-in for PostSharp: PostSharp.Patterns.Formatters (formatter repository and the
// string builder formatters write to). Nothing here is called by logging, as there is no weaver.
using System;
using System.Collections.Generic;
using System.Text;

namespace PostSharp.Patterns.Formatters
{
    public abstract class FormattingRole
    {
    }

    [Flags]
    public enum FormatterAttributes
    {
        None = 0,
        Normal = None,
    }

    public interface IFormatter
    {
        FormatterAttributes Attributes { get; }

        void Write(UnsafeStringBuilder stringBuilder, object value);
    }

    public interface IFormatter<in T> : IFormatter
    {
        void Write(UnsafeStringBuilder stringBuilder, T value);
    }

    public interface IFormattable
    {
        void Format(UnsafeStringBuilder stringBuilder, FormattingRole role);
    }

    public abstract class Formatter<T> : IFormatter<T>
    {
        public virtual FormatterAttributes Attributes => FormatterAttributes.Normal;

        public abstract void Write(UnsafeStringBuilder stringBuilder, T value);

        void IFormatter.Write(UnsafeStringBuilder stringBuilder, object value) => Write(stringBuilder, (T)value);
    }

    public static class FormatterRepository<TRole> where TRole : FormattingRole, new()
    {
        private static readonly Dictionary<Type, IFormatter> formatters = new Dictionary<Type, IFormatter>();

        /// <summary>
        /// Nothing reads the stored formatter in this stub, whereas in PostSharp a registered
        /// formatter is used to log values of type T.
        /// </summary>
        public static void Register<T>(IFormatter<T> formatter)
        {
            lock (formatters) formatters[typeof(T)] = formatter;
        }

        public static void Reset()
        {
            lock (formatters) formatters.Clear();
        }
    }

    public class UnsafeStringBuilder
    {
        private readonly StringBuilder builder = new StringBuilder();

        public void Append(string value) => builder.Append(value);

        public void Append(params char[] chars) => builder.Append(chars);

        public override string ToString() => builder.ToString();
    }
}
