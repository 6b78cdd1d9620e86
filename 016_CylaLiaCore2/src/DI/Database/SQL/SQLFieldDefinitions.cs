/*
 * Wraps one column of a SQL query result as a field object whose value is read from the current
 * row of its owning data table. GetSchema builds one instance per reader column, keyed by column
 * name and linked to the table. Value, ToXmlValue and IsNull then read the raw cell through Obj,
 * which yields DBNull when there is no current row. The column's CLR type is mapped once to a
 * field category, and that category decides both how the raw value is converted and what default
 * replaces DBNull.
 */
namespace CylaLia.Core2.DI.Database.SQL
{
  using System;
  using System.Collections.Generic;
  using System.Data.Common;
  using System.Diagnostics;
  using BaseLayer.DI;
  using Connection;
  using System.Xml;

  public class SQLFieldDefinitions : ICTField
  {
    /// <summary>
    /// Assigned only inside GetSchema; Obj reads the current row through it.
    /// </summary>
    private SQLDataTable dataTable;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string name;

    public string Name { get => name; set => name = value; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int position;

    public int Position { get => position; set => position = value; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Type fieldType;

    public Type FieldType { get => fieldType; set => fieldType = value; }

    /// <summary>
    /// Filled on the first read of Type and kept, so changing FieldType after that read no longer
    /// changes Type.
    /// </summary>
    private BoFieldTypes? _Type;

    public BoFieldTypes Type
    {
      get
      {
        if (!_Type.HasValue)
        {
          _Type = GetAddType();
        }
        return _Type.Value;
      }
    }

    public BoFieldTypes GetAddType()
    {
      var type = FieldType;
      // For example Int64 maps to db_Numeric and decimal to db_Float, while types not listed here,
      // such as bool, byte, float or Guid, fall through to db_Alpha.
      return type == typeof(Int32) || type == typeof(int) || type == typeof(Int16)|| type == typeof(Int64) ? BoFieldTypes.db_Numeric :
        type == typeof(DateTime) ? BoFieldTypes.db_Date :
        type == typeof(decimal)||type==typeof(double) ? BoFieldTypes.db_Float :
        BoFieldTypes.db_Alpha;
    }

    public int Size
    {
      get { return 0; }
    }

    /// <summary>
    /// Produces the XML text form of the current cell, with a category-specific default when the
    /// cell is DBNull.
    /// </summary>
    public string ToXmlValue()
    {
      string result = string.Empty;
      var type = Type;
      switch (type)
      {
        case BoFieldTypes.db_Alpha:
          if (Obj is DBNull)
            result = string.Empty;
          else
          {
            // Casts directly, so a db_Alpha column must hold a string here; EncodeName then
            // escapes characters not allowed in XML names, e.g. a space becomes _x0020_.
            string val = (string)Obj;
            result = XmlConvert.EncodeName(val);
          }

          break;
        case BoFieldTypes.db_Date:        
          if (Obj is DBNull)
            result = XmlConvert.ToString(DateTime.MinValue);
          else
            result = XmlConvert.ToString((DateTime)Obj);
          break;
        case BoFieldTypes.db_Numeric:
          if (Obj is DBNull)
            result = "0";
          else
            result = XmlConvert.ToString(Convert.ToInt32(Obj));
          break;
        case BoFieldTypes.db_Float:
          if (Obj is DBNull)
            result = XmlConvert.ToString(0.0d);
          else if (ConnectionHolder.DbType == DatabaseType.Hana)
            result = XmlConvert.ToString((dynamic)HanaDecimalConvertToDoube(Obj));
          else
            result = XmlConvert.ToString(Convert.ToDouble(Obj));
          break;
        default:
          if (Obj is DBNull)
            result = string.Empty;
          else
            result = XmlConvert.EncodeName((string)Obj);
          break;
      }
      return result;
    }

    public dynamic Value
    {
      get
      {
        return GetValue();
      }
      set { throw new NotImplementedException(); }
    }

    public string Description
    {
      get
      {
        return Name;
      }
    }

    public string ValidValue
    {
      get
      {
        throw new NotImplementedException();
      }
      set
      {
        throw new NotImplementedException();
      }
    }

    public ValidValues ValidValues
    {
      get { throw new NotImplementedException(); }
    }

    public BoFldSubTypes SubType
    {
      get { throw new NotImplementedException(); }
    }

    public string LinkedTable
    {
      get { throw new NotImplementedException(); }
    }

    public string DefaultValue
    {
      get { throw new NotImplementedException(); }
    }

    public BoYesNoEnum Mandatory
    {
      get { throw new NotImplementedException(); }
    }

    public int FieldID
    {
      // The column ordinal from the reader doubles as the field ID.
      get { return Position; }
    }

    public string Table
    {
      get { throw new NotImplementedException(); }
    }

    /// <summary>
    /// Returning DBNull when there is no current row makes every reader of this property treat "no
    /// row" the same as SQL NULL.
    /// </summary>
    internal object Obj
    {
      get
      {
        if (dataTable.CurrentRow == null)
          return DBNull.Value;
        return dataTable.CurrentRow.Values[Position];
      }
    }

    /// <summary>
    /// Uses the same categories as ToXmlValue but returns CLR values; a null date gives the OLE
    /// Automation zero date here, whereas ToXmlValue uses DateTime.MinValue.
    /// </summary>
    internal object GetValue()
    {

      object result = null;
      var type = Type;
      switch (type)
      {
        case BoFieldTypes.db_Alpha:
          if (Obj is DBNull)
            result = string.Empty;
          else
            result = Convert.ToString(Obj);
          break;
        case BoFieldTypes.db_Numeric:
          if (Obj is DBNull)
            result = 0;
          else
            result = Convert.ToInt32(Obj);
          break;
        case BoFieldTypes.db_Date:
          if (Obj is DBNull)
            result = DateTime.FromOADate(0);
          else
            result = (DateTime)Obj;
          break;
        case BoFieldTypes.db_Float:
          if (Obj is DBNull)
            result = 0.0d;
          else if (ConnectionHolder.DbType == DatabaseType.Hana)
            result = HanaDecimalConvertToDoube(Obj);
          else
            result = Convert.ToDouble(Obj);
          break;
        default:
          if (Obj is DBNull)
            result = string.Empty;
          else
            result = (string)Obj;
          break;
      }
      return result;
    }

    private object HanaDecimalConvertToDoube(object obj)
    {
      // The direct cast throws InvalidCastException if the provider value is not a HanaDecimal.
      global::Sap.Data.Hana.HanaDecimal preparation = (global::Sap.Data.Hana.HanaDecimal)obj;
      object result = Convert.ToDouble(preparation.ToDecimal());
      return result;
    }

    /// <summary>
    /// Iterates the reader's columns in order, so each Position matches the reader ordinal and
    /// indexes CurrentRow.Values. With duplicate names the later column wins: columns "Code" at 0
    /// and 3 leave one entry with Position 3.
    /// </summary>
    internal static Dictionary<string, ICTField> GetSchema(DbDataReader reader, SQLDataTable datatable)
    {
      var results = new Dictionary<string, ICTField>();
      for (int i = 0; i < reader.FieldCount; i++)
      {
        var fN = reader.GetName(i);
        var ft = reader.GetFieldType(i);
        var fd = new SQLFieldDefinitions();
        fd.Name = fN;
        fd.Position = i;
        fd.FieldType = ft;
        fd.dataTable = datatable;
        if (!results.ContainsKey(fN))
        {
          results.Add(fN, fd);
        }
        else
        {
          results[fN] = fd;
        }
      }
      return results;
    }

    public BoYesNoEnum IsNull()
    {
      // Also answers tYES when the table has no current row, since Obj then returns DBNull.
      var result = (Obj is DBNull) ? BoYesNoEnum.tYES : BoYesNoEnum.tNO;
      return result;
    }

    public int SetNullValue()
    {
      throw new NotImplementedException();
    }
  }
}
