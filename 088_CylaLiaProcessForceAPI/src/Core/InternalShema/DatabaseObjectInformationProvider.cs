/*
 * Builds a UDOSchema for a table name from the OUDO, UDO1, CUFD and UFD1 tables. GetSchema first
 * reads the object header and, unless the object is classed as NoObject, its child tables. It then
 * calls GetFields once for the main and child tables together and splits the returned fields
 * between the main table and each child by table name. GetFields loads field definitions and
 * attaches each field's allowed values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Core.InternalShema
{
    public class DatabaseObjectInformationProvider
    {
        private static List<FieldDescription> GetFields(string Token, string[] TablesToSearch)
        {
            List<FieldDescription> result = new List<FieldDescription>();
            CylaLia.Core.DI.Database.QueryManager queryManager;

            queryManager = new CylaLia.Core.DI.Database.QueryManager();
            queryManager.SetSimpleResultFields(new string[]
            {
                "TableID",
                "AliasID",
                "Descr",
                "EditType",
                "TypeID",
                "SizeID",
                "EditSize",
                "Dflt",
                "ValidRule",
                "FieldID"
            });
            queryManager.SetSimpleWhereFields(new string[] { "TableID" });
            queryManager.SimpleTableName = "CUFD";
            using (var rs = queryManager.ExecuteSimpleParameters(Token, CylaLia.Core.DI.Database.QueryManager.GenerateSqlInStatment(TablesToSearch)))
            {
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    // The column alias is given the "U_" prefix, so an AliasID of "QTY" becomes
                    // the field name "U_QTY".
                    FieldDescription fieldDescription = new FieldDescription()
                    {
                        TableName = rs.Fields.Item("TableID").Value,
                        Dscription = rs.Fields.Item("Descr").Value,
                        Name = $"U_{rs.Fields.Item("AliasID").Value}",
                        EditSize = rs.Fields.Item("EditSize").Value,
                        FieldID = rs.Fields.Item("FieldID").Value,
                        SapType = rs.Fields.Item("TypeID").Value,
                        SubType = rs.Fields.Item("EditType").Value,
                        DefaultValue =rs.Fields.Item("Dflt").Value,
                        ValidRule =rs.Fields.Item("ValidRule").Value
                    };
                    
                    result.Add(fieldDescription);
                    // The cursor must be advanced by hand; without MoveNext every pass would read
                    // the same first row.
                    rs.MoveNext();
                }
            }
            //pobranie pol wybieralnych
            queryManager = new CylaLia.Core.DI.Database.QueryManager();
            queryManager.SetSimpleResultFields(new string[]
            {
                "TableID",
                "FieldID",
                "FldValue",
                "Descr"
            });
            queryManager.SetSimpleWhereFields(new string[] { "TableID" });
            queryManager.SimpleTableName = "UFD1";

            List<ValidValueDescription> validValues = new List<ValidValueDescription>();
            using (var rs = queryManager.ExecuteSimpleParameters(Token, CylaLia.Core.DI.Database.QueryManager.GenerateSqlInStatment(TablesToSearch)))
            {
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    ValidValueDescription validValueDescription = new ValidValueDescription()
                    {
                        TableID=rs.Fields.Item("TableID").Value,
                        FiledID=rs.Fields.Item("FieldID").Value,
                        Value =rs.Fields.Item("FldValue").Value,
                        Description=rs.Fields.Item("Descr").Value
                    };
                    validValues.Add(validValueDescription);
                    rs.MoveNext();
                }
            }

            // The anonymous key compares by value, so the values group per table and field pair.
            // For example, three UFD1 rows for ("@ABC", 2) form one group of three.
            foreach (var item in validValues.GroupBy(p=>new { Field=p.FiledID,Table=p.TableID }))
            {
                var foundField = result.FirstOrDefault(p => p.FieldID == item.Key.Field && p.TableName == item.Key.Table);
                // Allowed values whose field has no CUFD row are dropped. Fields with no allowed
                // values keep whatever ValidValues the FieldDescription constructor sets.
                if (foundField != null)
                {
                    foundField.ValidValues = item.ToList();
                }
            }

            


            return result;
        }

        /// <summary>
        /// Fills one UDOSchema with header data, child tables and their fields. When OUDO has no
        /// row for the name, the schema is still returned with its fields loaded.
        /// </summary>
        public static UDOSchema GetSchema(string Token, string tableName)
        {
            try
            {
                UDOSchema result = new UDOSchema();
                result.TableName = tableName;

                CylaLia.Core.DI.Database.QueryManager queryManager;
                queryManager = new CylaLia.Core.DI.Database.QueryManager();
                queryManager.SetSimpleResultFields(new string[]
                {
                "Code",
                "Name",
                "LogTable",
                "TYPE",
                "CanLog",
                "CanApprove",
                });
                queryManager.SetSimpleWhereFields(new string[] { "TableName" });
                queryManager.SimpleTableName = "OUDO";
                using (var rs = queryManager.ExecuteSimpleParameters(Token, tableName))
                {
                    // Only the first returned row is read. Any further rows are ignored.
                    if (rs.RecordCount > 0)
                    {
                        // Only type "1" maps to MasterData and only "3" to Document. Every other
                        // value, like a missing header row, gives NoObject, which also skips the
                        // child lookup.
                        switch (rs.Fields.Item("TYPE").Value)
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

                        result.Code = rs.Fields.Item("Code").Value;
                        result.Name = rs.Fields.Item("Name").Value;
                        result.ArchiveTableName = rs.Fields.Item("LogTable").Value;
                        // A flag counts as set only for the exact string "Y". Any other value,
                        // including "y", gives false.
                        result.LogEnabled = rs.Fields.Item("CanLog").Value.Equals("Y");
                        result.CanAprove = rs.Fields.Item("CanApprove").Value.Equals("Y");
                    }
                    else
                    {
                        result.Type = "NoObject";
                        result.Name = tableName;
                    }
                }
                //pobranie children
                if (result.Type != "NoObject")
                {
                    queryManager = new CylaLia.Core.DI.Database.QueryManager();
                    queryManager.SetSimpleResultFields(new string[]
                                {
                                "TableName",
                                "LogName"
                                });
                    queryManager.SetSimpleWhereFields(new string[] { "Code" });
                    queryManager.SimpleTableName = "UDO1";
                    // The child lookup uses the Code read from OUDO, not the table name that was
                    // passed in.
                    using (var rs = queryManager.ExecuteSimpleParameters(Token, result.Code))
                    {
                        for (int i = 0; i < rs.RecordCount; i++)
                        {
                            // Columns are read by position, so index 0 is TableName and index 1 is
                            // LogName, matching the order given in SetSimpleResultFields. Each
                            // child's field list starts empty and is filled after GetFields
                            // returns.
                            result.Childs.Add(rs.Fields.Item(0).Value, new List<FieldDescription>());
                            result.Archives.Add(rs.Fields.Item(0).Value, rs.Fields.Item(1).Value);

                            rs.MoveNext();
                        }
                    }
                }
                //pobranie tabel
                var tables = GetFields(Token, result.Childs.Keys.Select(p => $"@{p}").Concat(new string[] { $"@{result.TableName}" }).ToArray());
                result.Fields.AddRange(tables.Where(p => p.TableName == $"@{result.TableName}"));
                foreach (var item in result.Childs)
                {
                    // Each child receives only the fields whose TableName equals "@" plus its key.
                    // Fields of the main table go only to result.Fields.
                    item.Value.AddRange(tables.Where(p => p.TableName == $"@{item.Key}"));
                }



                return result;
            }
            catch (Exception e)
            {

                throw;
            }

        }

    }
}
