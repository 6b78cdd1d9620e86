// Small working replacement for CoreCalc: the values a formula evaluates to (numbers, text, errors).
using System;
using System.Globalization;

namespace CoreCalc
{
    public abstract class Value
    {
    }

    public class NumberValue : Value
    {
        public static readonly NumberValue ZERO = new NumberValue(0.0);
        public static readonly NumberValue ONE = new NumberValue(1.0);

        public readonly double value;

        public NumberValue(double value)
        {
            this.value = value;
        }

        public override string ToString()
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }

    public class TextValue : Value
    {
        public readonly string value;

        public TextValue(string value)
        {
            this.value = value ?? string.Empty;
        }

        public override string ToString()
        {
            return value;
        }
    }

    public class ErrorValue : Value
    {
        public readonly string message;

        private ErrorValue(string message)
        {
            this.message = message;
        }

        public static ErrorValue Make(string message)
        {
            return new ErrorValue(message);
        }

        public override string ToString()
        {
            return message;
        }
    }

    /// <summary>
    /// The sheet a formula is evaluated in. It holds no cells here: the functions of the program read
    /// their data from Tag (the object the formulas belong to).
    /// </summary>
    public class Sheet
    {
        public object Tag { get; set; }

        /// <summary>Set while an aggregate function evaluates its predicate row by row.</summary>
        public bool AgregateCounting { get; set; }

        /// <summary>The row the predicate of an aggregate function is evaluated for.</summary>
        public object AgregateObjectComputing { get; set; }
    }

    /// <summary>The formula could not be read.</summary>
    [Serializable]
    public class ParseException : Exception
    {
        public ParseException(string message) : base(message)
        {
        }

        protected ParseException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
