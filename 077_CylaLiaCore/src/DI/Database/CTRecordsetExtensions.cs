using System;
using System.Collections.Generic;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Reflection;

namespace CylaLia.Core.DI.Database
{
  [Log]
  public static class CTRecordsetExtensions
  {
    /// <summary>
    /// A method to produce a return value as a dynamic type. May be freely assigned to any data type.
    /// </summary>
    /// <param name="fields"><see cref="ICTFields"/> object</param>
    /// <param name="name">name of the field</param>
    /// <returns>Value of the field dynamically typed</returns>
    public static dynamic Get(this ICTFields fields, string name )
    {
      var value = fields.Item(name).Value;
      return value;
    }
    /// <summary>
    /// A method to produce any return value with automatic unboxing based on generic type.
    /// </summary>
    /// <typeparam name="T">A type to unbox.</typeparam>
    /// <param name="fields"><see cref="ICTFields"/> object</param>
    /// <param name="name">name of the field</param>
    /// <returns>Value of the field of a predefined type</returns>
    public static T Get<T>(this ICTFields fields, string name )
    {
      var value = Get(fields, name);
      T returnValue;
      // The runtime type test lets an exact match skip conversion. A null field value never
      // matches, so it goes to ChangeType.
      if(value is T)
        returnValue = (T)value;
      else
      {
        // This converts with the current culture, e.g. an Int32 42 becomes "42" when T is string.
        // ChangeType throws for a null value when T is a value type, or when the value is not
        // IConvertible.
        returnValue = (T)Convert.ChangeType(value, typeof(T));
      }
      return returnValue;
    }
    /// <summary>
    /// A method to produce any return value with automatic unboxing based on generic type.
    /// </summary>
    /// <typeparam name="T">A type to unbox.</typeparam>
    /// <param name="cTRecordset">recordset</param>
    /// <param name="name">Name of tge field</param>
    /// <returns>Value of the field of a predefined type</returns>
    public static T GetValue<T>(this CTRecordset cTRecordset, string name)
    {
      return Get<T>(cTRecordset.Fields, name);
    }
    /// <summary>
    /// A method to produce a return value as a dynamic type. May be freely assigned to any data type.
    /// </summary>
    /// <param name="cTRecordset">Recordset</param>
    /// <param name="name">Name of the field</param>
    /// <returns>Value of the field dynamically typed</returns>
    public static dynamic GetValue(this CTRecordset cTRecordset, string name)
    {
      return Get(cTRecordset.Fields, name);
    }
    /// <summary>
    /// Function to loop trough recordset and execute a delegate on collection.
    /// </summary>
    /// <param name="recordset">Recordset</param>
    /// <param name="action">Action to execute</param>
    public static void Foreach(this CTRecordset recordset, Action<ICTFields> action)
    {
      // This starts at the first record wherever the cursor was left, so every record is visited
      // exactly once.
      recordset.MoveFirst();
      // The loop is bounded by RecordCount, so an empty recordset never calls the action.
      for (int i = 0; i < recordset.RecordCount; i++)
      {
        // Fields reflects the current record, so read the values inside the action rather than
        // after it.
        action(recordset.Fields);
        recordset.MoveNext();
      }
      // This rewinds so callers find the cursor at the first record again. If the action throws,
      // this step is skipped and the cursor stays on the failing record.
      recordset.MoveFirst();
    }
    /// <summary>
    /// Fuction to loop trough recordest and executed a Func delegate on collection to return output.
    /// </summary>
    /// <typeparam name="T">Return type</typeparam>
    /// <param name="recordset">Recordset</param>
    /// <param name="func">Func to execute</param>
    /// <returns><see cref="IList{T}"/> output</returns>
    public static IList<T> Select<T>(this CTRecordset recordset, Func<ICTFields,T> func)
    {
      var result = new List<T>();
      // Same positioning rule as Foreach: start at the first record and rewind afterwards.
      recordset.MoveFirst();
      for (int i = 0; i < recordset.RecordCount; i++)
      {
        result.Add(func(recordset.Fields));
        recordset.MoveNext();
      }
      recordset.MoveFirst();
      return result;
    }
    /// <summary>
    /// Fuction to loop trough recordest and executed a Func delegate on collection to return output, based on a predicate.
    /// </summary>
    /// <typeparam name="T">Return type</typeparam>
    /// <param name="recordset">Recordset</param>
    /// <param name="where">Predicate</param>
    /// <param name="func">Func to execute</param>
    /// <returns><see cref="IList{T}"/> output</returns>
    public static IList<T> Select<T>(this CTRecordset recordset, Predicate<ICTFields> where, Func<ICTFields, T> func)
    {
      var result = new List<T>();
      recordset.MoveFirst();
      for (int i = 0; i < recordset.RecordCount; i++)
      {
        // The predicate and the projection see the same record, and the projection runs only for
        // records that match.
        if (where(recordset.Fields))
          result.Add(func(recordset.Fields));
        recordset.MoveNext();
      }
      recordset.MoveFirst();
      return result;
    }

  }
}
