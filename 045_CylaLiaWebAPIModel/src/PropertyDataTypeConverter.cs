/*
 * Maps a CLR type to a PropertyDataType by exact match against int, double, string, DateTime and
 * bool. Any other type, including their nullable forms or long and float, gives Unknown.
 */
using System;

public class PropertyDataTypeConverter
{
    public static PropertyDataType ConvertFromDataType(Type type)
    {
        if (type == typeof(int)) { return PropertyDataType.BOInt; }
        else if (type == typeof(double)) { return PropertyDataType.BODouble; }
        else if (type == typeof(string)) { return PropertyDataType.BOString; }
        else if (type == typeof(DateTime)) { return PropertyDataType.BODate; }
        else if (type == typeof(bool)) { return PropertyDataType.BOBool; }
        else { return PropertyDataType.Unknown; }
    }
}
