/*
 * Builds a UDOSchema for one table name from rows read through QueryManager out of the OUDO, UDO1,
 * CUFD and UFD1 tables. GetSchema reads the header row for the table and maps its TYPE to a label.
 * Unless that label is NoObject, it also loads the child table names and their log names. It then
 * calls GetFields once for the main table and all children, each prefixed with "@", and splits the
 * returned fields by TableName into result.Fields and each child's list. GetFields reads field
 * rows and then valid-value rows for the same tables, and attaches each valid-value group to its
 * field.
 */
using CylaLia.Core2.DI.Database;
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;
using System.Linq;


namespace CylaLia.Core2.Beans.InternalSchema
{
    [Log("detailed")]
    public class DatabaseObjectInformationProvider
    {
        /// <summary>
        /// Returns one FieldDescription per CUFD row whose TableID is in TablesToSearch. The alias
        /// gets a "U_" prefix, so alias "Color" becomes Name "U_Color". ValidValues is set only for
        /// fields that have matching UFD1 rows.
        /// </summary>
        private static List<FieldDescription> GetFields(string Token, string[] TablesToSearch)
        {
            List<FieldDescription> result = new List<FieldDescription>();
            QueryManager qm = new QueryManager();
            qm.SetSimpleResultFields("TableID", "AliasID", "Descr", "EditType", "TypeID", "SizeID", "EditSize", "Dflt", "ValidRule", "FieldID");
            qm.SetSimpleWhereFields("TableID");
            qm.SimpleTableName = "CUFD";
            // The table list goes through GenerateSqlInStatment to become the value for the single
            // TableID where field.
            using (CTRecordset recordset = qm.ExecuteSimpleParameters(Token, QueryManager.GenerateSqlInStatment(TablesToSearch)))
            {
                // Rows are read by index up to RecordCount, with MoveNext after each one. Without
                // MoveNext, the first row would be read RecordCount times.
                for (int i = 0; i < recordset.RecordCount; i++)
                {
                    FieldDescription Field = new FieldDescription
                    {
                        TableName = recordset.Fields.Item("TableID").Value,
                        Dscription = recordset.Fields.Item("Descr").Value,
                        Name = $"U_{recordset.Fields.Item("AliasID").Value}",
                        EditSize = recordset.Fields.Item("EditSize").Value,
                        FieldID = recordset.Fields.Item("FieldID").Value,
                        SapType = recordset.Fields.Item("TypeID").Value,
                        SubType = recordset.Fields.Item("EditType").Value,
                        DefaultValue = recordset.Fields.Item("Dflt").Value,
                        ValidRule = recordset.Fields.Item("ValidRule").Value,
                    };

                    result.Add(Field);
                    recordset.MoveNext();
                }
            }

            // A new QueryManager is created so the CUFD result and where settings are not carried
            // into the UFD1 query.
            qm = new QueryManager();
            qm.SetSimpleResultFields("TableID", "FieldID", "FldValue", "Descr");
            qm.SetSimpleWhereFields("TableID");
            qm.SimpleTableName = "UFD1";

            List<ValidValueDescription> validValueDescription = new List<ValidValueDescription>();
            using (CTRecordset recordset = qm.ExecuteSimpleParameters(Token, QueryManager.GenerateSqlInStatment(TablesToSearch)))
            {
                for (int i = 0; i < recordset.RecordCount; i++)
                {
                    ValidValueDescription vv = new ValidValueDescription
                    {
                        TableID = recordset.Fields.Item("TableID").Value,
                        FiledID = recordset.Fields.Item("FieldID").Value,
                        Value = recordset.Fields.Item("FldValue").Value,
                        Description = recordset.Fields.Item("Descr").Value,
                    };
                    validValueDescription.Add(vv);
                    recordset.MoveNext();
                }
            }

            // Grouping by table and field ID gathers all valid values of one field into one list.
            foreach (var item in validValueDescription.GroupBy(p => new { Table = p.TableID, Field = p.FiledID }))
            {
                // Only the first field with that table and field ID receives the list. Groups with
                // no matching field are dropped.
                FieldDescription fieldDescription = result.Where(p => p.FieldID == item.Key.Field && p.TableName == item.Key.Table).FirstOrDefault();
                if (fieldDescription != null)
                {
                    fieldDescription.ValidValues = item.ToList();
                }
            }
            return result;
        }

        /// <summary>
        /// The Token is passed unchanged to each query, including the ones made inside GetFields.
        /// </summary>
        public static UDOSchema GetSchema(string Token, string tableName)
        {
            UDOSchema result = new UDOSchema();
            result.TableName = tableName;
            QueryManager qm = new QueryManager();
            qm.SetSimpleResultFields("Code", "Name", "LogTable", "TYPE", "CanLog", "CanApprove");
            qm.SetSimpleWhereFields("TableName");
            qm.SimpleTableName = "OUDO";

            using (CTRecordset recordset = qm.ExecuteSimpleParameters(Token, tableName))
            {
                // When OUDO has no row for the table, Type becomes NoObject, Name falls back to
                // tableName, and Code stays unset.
                if (recordset.RecordCount > 0)
                {
                    // Only "1" and "3" are mapped. Any other value, such as "2", gives NoObject,
                    // which also skips the child lookup below.
                    switch (recordset.Fields.Item("TYPE").Value)
                    {
                        case "1":
                            result.Type = "MasterData";
                            break;
                        case "3":
                            result.Type = "Document";
                            break;
                        default:
                            result.Type = "NoObject";
                            break;
                    }
                    result.Code = recordset.Fields.Item("Code").Value;
                    result.Name = recordset.Fields.Item("Name").Value;
                    result.ArchiveTableName = recordset.Fields.Item("LogTable").Value;
                    // These flags are true only when the value is exactly "Y". Any other value,
                    // such as "N", gives false.
                    result.LogEnabled = recordset.Fields.Item("CanLog").Value.Equals("Y");
                    result.CanAprove = recordset.Fields.Item("CanApprove").Value.Equals("Y");
                }
                else
                {
                    result.Type = "NoObject";
                    result.Name = tableName;
                }
            }
            // For NoObject there are no children, so the field query below covers only the main
            // table.
            if (result.Type != "NoObject")
            {
                qm = new QueryManager();
                qm.SetSimpleResultFields("TableName", "LogName");
                qm.SetSimpleWhereFields("Code");
                qm.SimpleTableName = "UDO1";
                using (CTRecordset recordset = qm.ExecuteSimpleParameters(Token, result.Code))
                {
                    for (int i = 0; i < recordset.RecordCount; i++)
                    {
                        // Index 0 is TableName and index 1 is LogName, following the order given
                        // to SetSimpleResultFields.
                        result.Childs.Add(recordset.Fields.Item(0).Value, new List<FieldDescription>());
                        result.Archives.Add(recordset.Fields.Item(0).Value, recordset.Fields.Item(1).Value);
                        recordset.MoveNext();
                    }
                }
            }
            // For table "ORDERS" with child "LINES", the tables searched are "@LINES" and
            // "@ORDERS", and the same "@" form is used below to split the fields.
            List<FieldDescription> fields = GetFields(Token, result.Childs.Keys.Select(p => $"@{p}").Concat(new[] { $"@{result.TableName}" }).ToArray());
            result.Fields.AddRange(fields.Where(p => p.TableName == $"@{result.TableName}"));

            foreach (KeyValuePair<string, List<FieldDescription>> item in result.Childs)
            {
                // Each child list starts empty from the UDO1 loop and receives only the fields
                // whose TableName is "@" plus that child name.
                item.Value.AddRange(fields.Where(p => p.TableName == $"@{item.Key}"));
            }
            return result;
        }
    }
}
