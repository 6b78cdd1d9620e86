/*
 * Wraps one recordset field with its ID, name, description, size and field type, a dynamic value
 * that can be read or set, and SetNullValue with an int result.
 */
using System;
using CylaLia.BaseLayer.DI;
using BaseLayer = CylaLia.BaseLayer.DI;

namespace CylaLia.Core2.DI.Database
{
    /// <summary>
    /// <para>CylaLia representation of record field </para>
    /// </summary>
    public interface ICTField
    {
        string Description { get; }
        int FieldID { get; }
        string Name { get; }
        int Size { get; }
        BoFieldTypes Type { get; }
        dynamic Value { get; set; }
        int SetNullValue();
    }
}
