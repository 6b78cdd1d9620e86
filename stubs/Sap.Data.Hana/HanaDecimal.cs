// Stand-in for the SAP HANA ADO.NET client (Sap.Data.Hana): HanaDecimal, the value the client gives
// for DECIMAL columns.
using System;
using System.Globalization;

namespace Sap.Data.Hana
{
    public struct HanaDecimal : IConvertible
    {
        private readonly decimal value;

        public HanaDecimal(decimal value) { this.value = value; }

        public decimal ToDecimal() => value;

        public override string ToString() => value.ToString(CultureInfo.InvariantCulture);

        TypeCode IConvertible.GetTypeCode() => TypeCode.Decimal;
        bool IConvertible.ToBoolean(IFormatProvider provider) => value != 0;
        byte IConvertible.ToByte(IFormatProvider provider) => (byte)value;
        char IConvertible.ToChar(IFormatProvider provider) => (char)value;
        DateTime IConvertible.ToDateTime(IFormatProvider provider) => throw new InvalidCastException();
        decimal IConvertible.ToDecimal(IFormatProvider provider) => value;
        double IConvertible.ToDouble(IFormatProvider provider) => (double)value;
        short IConvertible.ToInt16(IFormatProvider provider) => (short)value;
        int IConvertible.ToInt32(IFormatProvider provider) => (int)value;
        long IConvertible.ToInt64(IFormatProvider provider) => (long)value;
        sbyte IConvertible.ToSByte(IFormatProvider provider) => (sbyte)value;
        float IConvertible.ToSingle(IFormatProvider provider) => (float)value;
        string IConvertible.ToString(IFormatProvider provider) => value.ToString(provider);
        object IConvertible.ToType(Type conversionType, IFormatProvider provider) => Convert.ChangeType(value, conversionType, provider);
        ushort IConvertible.ToUInt16(IFormatProvider provider) => (ushort)value;
        uint IConvertible.ToUInt32(IFormatProvider provider) => (uint)value;
        ulong IConvertible.ToUInt64(IFormatProvider provider) => (ulong)value;
    }
}
