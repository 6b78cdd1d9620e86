/*
 * Describes one result column and reads its value from the owning table's current row. The
 * reader's .NET type is mapped to a BoFieldTypes value, and that value decides how the raw value
 * is converted. GetSchema creates one definition per column and binds each one to the table. Obj
 * then indexes the current row by Position, and both GetValue and ToXmlValue turn DBNull into a
 * default that depends on the type. The mapping is worked out once, on the first read of Type.
 */
using CylaLia.Core.Connection;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Xml;

namespace CylaLia.Core.DI.Database.SQL
{
    public class SQLFieldDefinitions : ICTField
    {
        /// <summary>
        /// Shared with the table, so the values this definition returns follow that table's current
        /// row.
        /// </summary>
        private SQLDataTable dataTable;
        private BoFieldTypes? _Type;

        public string Name { get; set; }

        public int Position { get; set; }
        public Type FieldType { get; set; }

        public BoFieldTypes Type
        {
            get
            {
                // The mapping is cached after the first read, so setting FieldType later does not
                // change it.
                if (!this._Type.HasValue)
                {
                    this._Type = new BoFieldTypes?(GetAddType());
                }
                return this._Type.Value;
            }
        }

        /// <summary>
        /// Int16, Int32 and Int64 map to numeric, DateTime to date, and decimal and double to
        /// float. Every other type, such as float or bool, falls back to alpha.
        /// </summary>
        public BoFieldTypes GetAddType()
        {
            Type t = FieldType;

            if (t == typeof(int) || t == typeof(Int32) || t == typeof(Int16) || t == typeof(Int64)) return BoFieldTypes.db_Numeric;
            if (t == typeof(DateTime)) return BoFieldTypes.db_Date;
            if (t == typeof(decimal) || t == typeof(double))
                return BoFieldTypes.db_Float;
            return BoFieldTypes.db_Alpha;
        }

        public int Size
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns the value in XML form. On DBNull it gives an empty string, 0, DateTime.MinValue
        /// or 0.0, depending on the type.
        /// </summary>
        public string ToXmlValue()
        {
            switch (Type)
            {
                case BoFieldTypes.db_Alpha:
                    {
                        if (Obj is DBNull) return string.Empty;
                        // This is a direct cast, so an alpha column that holds a non-string value
                        // throws InvalidCastException here, while GetValue converts the same
                        // value.
                        string v = ((string)Obj);
                        return XmlConvert.EncodeName(v);
                    }
                case BoFieldTypes.db_Numeric:
                    {
                        if (Obj is DBNull) return "0";
                        // An Int64 value outside the Int32 range throws OverflowException.
                        return XmlConvert.ToString(Convert.ToInt32(Obj));
                    }
                case BoFieldTypes.db_Date:
                    {
                        if (Obj is DBNull) return XmlConvert.ToString(DateTime.MinValue);
                        return XmlConvert.ToString((DateTime)Obj);
                    }
                case BoFieldTypes.db_Float:
                    {
                        if (Obj is DBNull) return XmlConvert.ToString(0.0);
                        // On a HANA connection the value must be a HanaDecimal, or the cast in
                        // HanaDecimalConvertToDoube throws.
                        if (ConnectionHolder.DbType == DatabaseType.Hana)
                        {
                            return XmlConvert.ToString(HanaDecimalConvertToDoube(Obj));
                        }
                        return XmlConvert.ToString(Convert.ToDouble(Obj));
                    }
                default:
                    {
                        if (Obj is DBNull) return string.Empty;
                        return XmlConvert.EncodeName((string)Obj);
                    }
            }
        }

        public object Value
        {
            get
            {
                return GetValue();
            }
            set
            {
                throw new NotImplementedException();
            }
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

        /// <summary>
        /// Returns the zero-based column index from the reader.
        /// </summary>
        public int FieldID
        {
            get { return Position; }
        }

        public string Table
        {
            get { throw new NotImplementedException(); }
        }

        internal object Obj
        {
            get
            {
                // When there is no current row this returns DBNull, so callers get a null value
                // instead of an exception.
                if (dataTable.CurrentRow == null) return DBNull.Value;
                return dataTable.CurrentRow.Values[this.Position];
            }
        }

        internal object GetValue()
        {
            switch (Type)
            {
                case BoFieldTypes.db_Alpha:
                    {
                        if (Obj is DBNull) return string.Empty;
                        return Convert.ToString(Obj);
                    }
                case BoFieldTypes.db_Numeric:
                    {
                        if (Obj is DBNull) return 0;
                        return Convert.ToInt32(Obj);
                    }
                case BoFieldTypes.db_Date:
                    {
                        // The default for a null date here is the OLE Automation zero date, not
                        // the DateTime.MinValue that ToXmlValue writes.
                        if (Obj is DBNull) return DateTime.FromOADate(0);
                        return (DateTime)Obj;
                    }
                case BoFieldTypes.db_Float:
                    {
                        if (Obj is DBNull) return 0.0;
                        if (ConnectionHolder.DbType == DatabaseType.Hana)
                        {
                            return HanaDecimalConvertToDoube(Obj);
                        }
                        return Convert.ToDouble(Obj);
                    }
                default:
                    {
                        if (Obj is DBNull)
                        {
                            return string.Empty;
                        }
                        return (string)Obj;

                    }
            }
        }

        /// <summary>
        /// Converts to decimal first and then to double.
        /// </summary>
        private dynamic HanaDecimalConvertToDoube(object obj)
        {
            return Convert.ToDouble(((Sap.Data.Hana.HanaDecimal)obj).ToDecimal());
        }

        /// <summary>
        /// Keys are column names. When two columns share a name, the later one replaces the
        /// earlier: a query that returns X at positions 0 and 2 resolves X to position 2 and yields
        /// fewer definitions than columns.
        /// </summary>
        internal static Dictionary<string, ICTField> GetSchema(DbDataReader reader, SQLDataTable datatable)
        {
            Dictionary<string, ICTField> sqlFieldDefs = new Dictionary<string, ICTField>();

            for (int i = 0; i < reader.FieldCount; i++)
            {
                string name = reader.GetName(i);
                Type t = reader.GetFieldType(i);
                var f = new SQLFieldDefinitions();
                f.Name = name;
                f.Position = i;
                f.FieldType = t;
                f.dataTable = datatable;

                if (!sqlFieldDefs.ContainsKey(name))
                { sqlFieldDefs.Add(name, f); }
                else
                { sqlFieldDefs[name] = f; }

            }
            return sqlFieldDefs;
        }

        public BoYesNoEnum IsNull()
        {
            // Also returns tYES when the table has no current row, because Obj then gives DBNull.
            return (Obj is DBNull) ? BoYesNoEnum.tYES : BoYesNoEnum.tNO;
        }

        public int SetNullValue()
        {
            throw new NotImplementedException();
        }
    }
}
