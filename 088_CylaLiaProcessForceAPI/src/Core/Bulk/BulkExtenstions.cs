/*
 * Builds System.Data tables for bulk loading UDO rows. FilLDefaultColumns adds the system columns
 * for the object type and for header or line, and GetBulkColumnType picks a column type for each
 * field. SetValues then fills one new row per FieldDictionary and appends it. SetValue converts
 * each value to the column's form: decimal on SQL, hhmm numbers for times, seconds for TimeSpan,
 * strings for enums. Columns must exist before SetValues runs, because DataRow.SetField by name
 * throws for an unknown column.
 */
using System;
using System.Data;
using CylaLia.ProcessForce.API.Core.Structures;
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core.Connection;

namespace CylaLia.ProcessForce.API.Core.Bulk
{
    /// <summary>
    /// Detailed PostSharp logging is applied to the internal members of this class.
    /// </summary>
    [Log("detailed", AttributeTargetMemberAttributes = MulticastAttributes.Internal)]
    public static class BulkExtenstions
    {

        /// <summary>
        /// The row joins the table only after every field is set, so a conversion that throws
        /// leaves no partial row in tab.Rows. An empty dictionary still adds a row whose columns
        /// all hold their defaults.
        /// </summary>
        internal static DataRow SetValues(this DataTable tab, FieldDictionary fieldDictionary)
        {
            DataRow result = tab.NewRow();
            foreach (string fld in fieldDictionary.Keys)
            {
                result.SetValue(fieldDictionary[fld]);
            }
            tab.Rows.Add(result);
            return result;
        }

        /// <summary>
        /// The MasterData and Document branches add different key columns, and header tables get
        /// the audit columns while line tables get LineId. Any other UDOTypes value adds no
        /// columns.
        /// </summary>
        internal static void FilLDefaultColumns(this DataTable tab, UDOTypes type, bool header)
        {
            if (type == UDOTypes.MasterData)
            {
                tab.Columns.Add("Code", typeof(string));
                tab.Columns.Add("Object", typeof(string));
                tab.Columns.Add("LogInst", typeof(int));
                if (header)
                {
                    tab.Columns.Add("Name", typeof(string));
                    tab.Columns.Add("DocEntry", typeof(int));
                    tab.Columns.Add("Canceled", typeof(string));
                    tab.Columns.Add("UserSign", typeof(int));
                    tab.Columns.Add("Transfered", typeof(string));
                    tab.Columns.Add("CreateDate", typeof(DateTime));
                    tab.Columns.Add("CreateTime", typeof(short));
                    tab.Columns.Add("UpdateDate", typeof(DateTime));
                    tab.Columns.Add("UpdateTime", typeof(short));
                    tab.Columns.Add("DataSource", typeof(string));
                }
                else { tab.Columns.Add("LineId", typeof(int)); }
            }

            if (type == UDOTypes.Document)
            {
                tab.Columns.Add("DocEntry", typeof(int));
                tab.Columns.Add("LogInst", typeof(int));
                tab.Columns.Add("Object", typeof(string));
                if (header)
                {
                    tab.Columns.Add("DocNum", typeof(int));
                    tab.Columns.Add("Period", typeof(int));
                    tab.Columns.Add("Instance", typeof(short));
                    tab.Columns.Add("Series", typeof(int));
                    tab.Columns.Add("Transfered", typeof(string));
                    tab.Columns.Add("Status", typeof(string));
                    tab.Columns.Add("RequestStatus", typeof(string));
                    tab.Columns.Add("Remark", typeof(string));
                    tab.Columns.Add("Creator", typeof(string));
                    tab.Columns.Add("Handwrtten", typeof(string));
                    tab.Columns.Add("Canceled", typeof(string));
                    tab.Columns.Add("UserSign", typeof(int));
                    tab.Columns.Add("CreateDate", typeof(DateTime));
                    tab.Columns.Add("CreateTime", typeof(short));
                    tab.Columns.Add("UpdateDate", typeof(DateTime));
                    tab.Columns.Add("UpdateTime", typeof(short));
                    tab.Columns.Add("DataSource", typeof(string));
                }
                else
                {
                    tab.Columns.Add("LineId", typeof(int));
                    tab.Columns.Add("VisOrder", typeof(int));
                }
            }
        }

        /// <summary>
        /// Dispatches on the field's property type. Fields with IsUDS set, and types with no branch
        /// here, are skipped, so their column keeps whatever the new row already held.
        /// </summary>
        internal static void SetValue(this DataRow row, FieldRepresentation field)
        {
            if (!field.FieldInformation.IsUDS)
            {
                if (field.TypeOfProperty == typeof(string))
                {
                    row.SetStringValue(field);
                    return;
                }
                if (field.TypeOfProperty == typeof(double))
                {
                    row.SetDoubleValue(field);
                    return;
                }
                if (field.TypeOfProperty == typeof(DateTime))
                {
                    row.SetDateValue(field);
                    return;
                }
                if (field.TypeOfProperty == typeof(int))
                {
                    row.SetIntValue(field);
                    return;
                }
                if (field.TypeOfProperty == typeof(TimeSpan))
                {
                    // Stores whole seconds, for example 1h30m gives 5400, matching the int column
                    // GetBulkColumnType picks for TimeSpan.
                    TimeSpan tm = (TimeSpan)field.Value;
                    row.SetField(field.Name, Convert.ToInt32(tm.TotalSeconds));
                    return;
                }
                if (field.TypeOfProperty.IsEnum)
                {
                    // The enum's integer value is mapped to a string through EnumType.getString,
                    // in line with the string column chosen for enum fields.
                    string value = field.FieldInformation.EnumType.getString((int)field.Value);
                    row.SetField(field.Name, value);
                    return;
                }
            }
        }

        private static void SetStringValue(this DataRow row, FieldRepresentation field)
        {
            row.SetField(field.Name, field.Value as string);
        }

        private static void SetDoubleValue(this DataRow row, FieldRepresentation field)
        {
            // On SQL the column is decimal, per GetBulkColumnType, so the double is converted to
            // keep the value's type and the column's type in step.
            if (ConnectionHolder.DbType == DatabaseType.SQL)
            {
                row.SetField(field.Name, Convert.ToDecimal((double)field.Value));
            }
            else
            {
                row.SetField(field.Name, (double)field.Value);
            }
        }

        private static void SetDateValue(this DataRow row, FieldRepresentation field)
        {
            // Any subtype other than Date is handled as a time of day.
            if (field.FieldInformation.SubType == FieldSubTypes.Date)
            {
                DateTime dt = (DateTime)field.Value;
                // MaxValue and a value whose OLE Automation date is zero, which includes
                // default(DateTime), count as empty, and the column is left unset.
                if (dt == DateTime.MaxValue || dt.ToOADate() == 0)
                {
                    return;
                }
                row.SetField(field.Name, (DateTime)field.Value);
            }
            else
            {
                DateTime dt = (DateTime)(field.Value);
                // Encodes the time as hhmm, for example 14:35 becomes 1435. Seconds and the date
                // part are dropped.
                row.SetField(field.Name, dt.Hour * 100 + dt.Minute);
            }
        }

        private static void SetIntValue(this DataRow row, FieldRepresentation field)
        {
            row.SetField(field.Name, (int)field.Value);
        }

        /// <summary>
        /// The checks run in order and the first match wins. An int field of size 6 or less gets a
        /// short column, for example size 6 gives short and size 7 keeps int. On SQL, double maps
        /// to decimal. Any type not matched here is returned unchanged.
        /// </summary>
        internal static Type GetBulkColumnType(this FieldInformation field, int size)
        {
            if (field.FieldType.IsEnum)
            {
                return typeof(string);
            }
            if (field.FieldType == typeof(DateTime) && field.SubType == FieldSubTypes.Time)
            {
                return typeof(short);
            }

            if (field.FieldType == typeof(double) && ConnectionHolder.DbType == DatabaseType.SQL)
            {
                return typeof(decimal);
            }
            if (field.FieldType == typeof(TimeSpan))
            {
                return typeof(int);
            }
            if (field.FieldType == typeof(int) && size <= 6)
            {
                return typeof(short);
            }
            return field.FieldType;
        }
    }
}
