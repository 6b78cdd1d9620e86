/*
 * Loads a snapshot of the company database's user-defined setup into one object graph: registered
 * user objects, user tables, user fields with their valid values, and user keys. GetRepresentation
 * runs nine plain SELECT queries in a row through one QueryManager, all with the same Token, and
 * copies each result row into a flat list of representation objects. Only after every query has
 * finished does it link children to parents in memory by matching key columns. Fields that belong
 * to user tables and user keys are returned only nested under their table, while fields on all
 * other tables are returned as a separate top-level list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.Core2.DI.Setup.UDO.Model
{
    /// <summary>
    /// Holds the result of GetRepresentation and has no behaviour of its own beyond that static
    /// builder.
    /// </summary>
    public class DbRepresentation
    {
		
		/// <summary>
		/// One entry per row of OUDO, each already carrying its UDO1 child tables and UDO2 find
		/// columns, matched by Code.
		/// </summary>
		public List<CylaLia.Core2.DI.Setup.UDO.Model.Representation.UdoRepresentation> UdoObjects { get; set; }
		
		/// <summary>
		/// One entry per row of OUTB, and the only route to the user fields and user keys of those
		/// tables, which are attached to each table's Fields and Keys.
		/// </summary>
		public List<CylaLia.Core2.DI.Setup.UDO.Model.Representation.TableRepresentation> Tables { get; set; }
		
		/// <summary>
		/// Fields from CUFD whose table is neither a user table nor the log table of one, each with
		/// its UFD1 valid values attached.
		/// </summary>
		public List<CylaLia.Core2.DI.Setup.UDO.Model.Representation.FieldRepresentation> SAPUserFields { get; set; }
		
		/// <summary>
		/// Reads the whole setup in one pass and returns a new, fully linked instance; Token is
		/// passed unchanged to every query, so all reads go through the same connection context.
		/// </summary>
		public static DbRepresentation GetRepresentation(string Token)
        {
            // Each source table gets its own flat list so that the linking at the end can happen
            // after all recordsets are closed.
            List<CylaLia.Core2.DI.Setup.UDO.Model.Representation.UdoRepresentation> lstUdos = new List<CylaLia.Core2.DI.Setup.UDO.Model.Representation.UdoRepresentation>();

            List<CylaLia.Core2.DI.Setup.UDO.Model.Representation.UdoRepresentation.ChildTable> lstUdoChild = new List<CylaLia.Core2.DI.Setup.UDO.Model.Representation.UdoRepresentation.ChildTable>();
            List<CylaLia.Core2.DI.Setup.UDO.Model.Representation.UdoRepresentation.FindColumn> lstUdoFindC = new List<CylaLia.Core2.DI.Setup.UDO.Model.Representation.UdoRepresentation.FindColumn>();
            List<CylaLia.Core2.DI.Setup.UDO.Model.Representation.TableRepresentation> lstTables = new List<CylaLia.Core2.DI.Setup.UDO.Model.Representation.TableRepresentation>();
            List<CylaLia.Core2.DI.Setup.UDO.Model.Representation.FieldRepresentation> lstUDF = new List<CylaLia.Core2.DI.Setup.UDO.Model.Representation.FieldRepresentation>();
            List<CylaLia.Core2.DI.Setup.UDO.Model.Representation.FieldRepresentation> lstSAPF = new List<CylaLia.Core2.DI.Setup.UDO.Model.Representation.FieldRepresentation>();
            List<CylaLia.Core2.DI.Setup.UDO.Model.Representation.FieldRepresentation.ValueDefinition> lstFValues = new List<CylaLia.Core2.DI.Setup.UDO.Model.Representation.FieldRepresentation.ValueDefinition>();


            // Key headers and key columns are gathered apart and joined later on TableName and
            // KeyId.
            List<CylaLia.Core2.DI.Setup.UDO.Model.Representation.UserKeyRepresentation> lstUK = new List<CylaLia.Core2.DI.Setup.UDO.Model.Representation.UserKeyRepresentation>();
            List<CylaLia.Core2.DI.Setup.UDO.Model.Representation.UserKeyRepresentation.KeyValues> lstUKValues = new List<CylaLia.Core2.DI.Setup.UDO.Model.Representation.UserKeyRepresentation.KeyValues>();


            // The single QueryManager is reused by overwriting CommandText before each Execute, so
            // the order of assignment and execution must be kept in pairs.
            CylaLia.Core2.DI.Database.QueryManager qm = new Database.QueryManager();
            qm.CommandText = "Select * from  \"OUDO\"";
            // The using block disposes each recordset before the next query runs, so only one is
            // open at a time.
            using (var rs = qm.Execute(Token))
            {
                // Rows are walked by count with an explicit MoveNext at the end of each pass;
                // removing that call would read the first row RecordCount times.
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    // Flag columns become true only on an exact "Y", so "N", an empty value or
                    // anything else yields false.
                    var udr = new CylaLia.Core2.DI.Setup.UDO.Model.Representation.UdoRepresentation
                    {
                        Code = rs.Fields.Item("Code").Value,
                        Name = rs.Fields.Item("Name").Value,
                        TableName = rs.Fields.Item("TableName").Value,
                        LogName = rs.Fields.Item("LogTable").Value,
                        Type = rs.Fields.Item("TYPE").Value,
                        MngSeries = rs.Fields.Item("MngSeries").Value == "Y",
                        CanDelete = rs.Fields.Item("CanDelete").Value == "Y",
                        CanClose = rs.Fields.Item("CanClose").Value == "Y",
                        ExtName = rs.Fields.Item("ExtName").Value,
                        CanFind = rs.Fields.Item("CanFind").Value == "Y",
                        CanYrTrnsf = rs.Fields.Item("CanYrTrnsf").Value == "Y",
                        CanDelForm = rs.Fields.Item("CanDefForm").Value == "Y",
                        CanLog = rs.Fields.Item("CanLog").Value == "Y",
                        OvrWrtDll = rs.Fields.Item("OvrWrtDll").Value == "Y",
                        UIDFormat = rs.Fields.Item("UIDFormat").Value == "Y",
                        CanArchive = rs.Fields.Item("CanArchive").Value == "Y",
                        MenuItem = rs.Fields.Item("MenuItem").Value == "Y",
                        MenuCapt = rs.Fields.Item("MenuCapt").Value,
                        FatherMenu = rs.Fields.Item("FatherMenu").Value,
                        Position = rs.Fields.Item("Position").Value,
                        CanNewForm = rs.Fields.Item("CanNewForm").Value == "Y",
                        IsRebuild = rs.Fields.Item("IsRebuild").Value == "Y",
                        NewFormSrf = rs.Fields.Item("NewFormSrf").Value,
                        MenuUid = rs.Fields.Item("MenuUid").Value,
                        CanCancel = rs.Fields.Item("CanCancel").Value == "Y"
                    };
                    lstUdos.Add(udr);
                    rs.MoveNext();
                }
            }
            // Child table rows keep their parent's Code, which is the only link used later to hang
            // them under a UDO.
            qm.CommandText = "Select * from  \"UDO1\"";
            using (var rs = qm.Execute(Token))
            {
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    var udrChildRows = new CylaLia.Core2.DI.Setup.UDO.Model.Representation.UdoRepresentation.ChildTable
                    {
                        Code = rs.Fields.Item("Code").Value,
                        SonNum = rs.Fields.Item("SonNum").Value,
                        TableName = rs.Fields.Item("TableName").Value,
                        LogName = rs.Fields.Item("LogName").Value,
                        SonName = rs.Fields.Item("SonName").Value
                    };
                    lstUdoChild.Add(udrChildRows);
                    rs.MoveNext();
                }
            }

            // Find column rows also keep the parent Code; rows whose Code matches no OUDO row are
            // read here but never attached anywhere.
            qm.CommandText = "Select * from  \"UDO2\"";
            using (var rs = qm.Execute(Token))
            {
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    var udrFindC = new CylaLia.Core2.DI.Setup.UDO.Model.Representation.UdoRepresentation.FindColumn
                    {
                        Code = rs.Fields.Item("Code").Value,
                        ColAlias = rs.Fields.Item("ColAlias").Value,
                        ColumnDesc = rs.Fields.Item("ColumnDesc").Value,
                        ColumnNum = rs.Fields.Item("ColumnNum").Value,
                    };
                    lstUdoFindC.Add(udrFindC);
                    rs.MoveNext();
                }
            }


            // The TableName read here lacks the "@" prefix that CUFD uses in TableID, which is why
            // the linking at the end prepends "@".
            qm.CommandText = "Select * from  \"OUTB\"";
            using (var rs = qm.Execute(Token))
            {
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    var udrTable = new CylaLia.Core2.DI.Setup.UDO.Model.Representation.TableRepresentation
                    {
                        TableName = rs.Fields.Item("TableName").Value,
                        Descr = rs.Fields.Item("Descr").Value,
                        TableNum = rs.Fields.Item("TblNum").Value,
                        ObjectType = rs.Fields.Item("ObjectType").Value,
                        UsedInObj = rs.Fields.Item("UsedInObj").Value,
                        LogTable = rs.Fields.Item("LogTable").Value,
                        Archivable = rs.Fields.Item("Archivable").Value == "Y",
                    };
                    lstTables.Add(udrTable);
                    rs.MoveNext();
                }
            }

            // Selects only fields whose TableID equals "@" plus a user table name, building the
            // prefixed name inside the subquery; the two texts differ only in the string
            // concatenation operator.
            var commandTextCufd = "select * from \"CUFD\" where   \"TableID\" in (select '@'+\"TableName\" from \"OUTB\" where \"TableID\" is not null)\r\n";
            var commandTextCufdHana = "select * from \"CUFD\" where   \"TableID\" in (select '@'||\"TableName\" from \"OUTB\" where \"TableID\" is not null)\r\n";
            // HANA joins strings with || while the other dialect uses +, so the text is picked
            // from the connection's database type.
            qm.CommandText = Connection.ConnectionHolder.DbType == Connection.DatabaseType.Hana
                            ? commandTextCufdHana
                            : commandTextCufd;
            using (var rs = qm.Execute(Token))
            {
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    var udrUDF = new CylaLia.Core2.DI.Setup.UDO.Model.Representation.FieldRepresentation
                    {
                        TableID = rs.Fields.Item("TableID").Value,
                        FieldID = rs.Fields.Item("FieldID").Value,
                        AliasID = rs.Fields.Item("AliasID").Value,
                        Descr = rs.Fields.Item("Descr").Value,
                        TypeID = rs.Fields.Item("TypeID").Value,
                        EditType = rs.Fields.Item("EditType").Value,
                        SizeID = rs.Fields.Item("SizeID").Value,
                        EditSize = rs.Fields.Item("EditSize").Value,
                        Dflt = rs.Fields.Item("Dflt").Value,
                        NotNull = rs.Fields.Item("NotNull").Value == "Y",
                        IndexID = rs.Fields.Item("IndexID").Value == "Y",
                        RTable = rs.Fields.Item("RTable").Value,
                        RField = rs.Fields.Item("RField").Value,
                        Action = rs.Fields.Item("Action").Value,
                        Sys = rs.Fields.Item("Sys").Value == "Y",
                        RelUDO = rs.Fields.Item("RelUDO").Value,
                        ValidRule = rs.Fields.Item("ValidRule").Value
                    };
                    lstUDF.Add(udrUDF);
                    rs.MoveNext();
                }
            }

            // Excludes fields of user tables and of their log tables, so fields on log tables
            // appear in neither field list; the not-null filter on LogTable matters because NOT IN
            // against a set holding NULL yields unknown and would return no rows.
            var commandTextCufdSap = "select * from \"CUFD\" where   \"TableID\" not in (select '@'+\"TableName\" from OUTB where \"TableID\" is not null) and \"TableID\" not in (select '@'+\"LogTable\" from OUTB where \"LogTable\" is not null)";
            var commandTextCufdSapHana = "select * from \"CUFD\" where   \"TableID\" not in (select '@'||\"TableName\" from OUTB where \"TableID\" is not null) and \"TableID\" not in (select '@'||\"LogTable\" from OUTB where \"LogTable\" is not null)";
            // Same dialect switch as for the user table field query above.
            qm.CommandText = Connection.ConnectionHolder.DbType == Connection.DatabaseType.Hana ? commandTextCufdSapHana : commandTextCufdSap;
            using (var rs = qm.Execute(Token))
            {
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    var udrUDF = new CylaLia.Core2.DI.Setup.UDO.Model.Representation.FieldRepresentation
                    {
                        TableID = rs.Fields.Item("TableID").Value,
                        FieldID = rs.Fields.Item("FieldID").Value,
                        AliasID = rs.Fields.Item("AliasID").Value,
                        Descr = rs.Fields.Item("Descr").Value,
                        TypeID = rs.Fields.Item("TypeID").Value,
                        EditType = rs.Fields.Item("EditType").Value,
                        SizeID = rs.Fields.Item("SizeID").Value,
                        EditSize = rs.Fields.Item("EditSize").Value,
                        Dflt = rs.Fields.Item("Dflt").Value,
                        NotNull = rs.Fields.Item("NotNull").Value == "Y",
                        IndexID = rs.Fields.Item("IndexID").Value == "Y",
                        RTable = rs.Fields.Item("RTable").Value,
                        RField = rs.Fields.Item("RField").Value,
                        Action = rs.Fields.Item("Action").Value,
                        Sys = rs.Fields.Item("Sys").Value == "Y",
                        RelUDO = rs.Fields.Item("RelUDO").Value,
                        ValidRule = rs.Fields.Item("ValidRule").Value
                    };

                    lstSAPF.Add(udrUDF);
                    rs.MoveNext();
                }
            }


            // Valid values are loaded once for all fields and split later by TableID and FieldID,
            // so one list serves both field lists.
            qm.CommandText = "Select * from  \"UFD1\"";
            using (var rs = qm.Execute(Token))
            {
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    var udrValue = new CylaLia.Core2.DI.Setup.UDO.Model.Representation.FieldRepresentation.ValueDefinition
                    {
                        TableID = rs.Fields.Item("TableID").Value,
                        FieldID = rs.Fields.Item("FieldID").Value,
                        FldValue = rs.Fields.Item("FldValue").Value,
                        Descr = rs.Fields.Item("Descr").Value,
                        IndexID = rs.Fields.Item("IndexID").Value,
                    };
                    lstFValues.Add(udrValue);
                    rs.MoveNext();
                }
            }

            // Key headers are matched to tables by comparing this TableName with "@" plus the OUTB
            // name, so a header stored without the prefix is never attached.
            qm.CommandText = "Select * from  \"OUKD\"";
            using (var rs = qm.Execute(Token))
            {
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    var udrUK = new CylaLia.Core2.DI.Setup.UDO.Model.Representation.UserKeyRepresentation
                    {
                        TableName = rs.Fields.Item("TableName").Value,
                        KeyName = rs.Fields.Item("KeyName").Value,
                        KeyId = rs.Fields.Item("KeyId").Value,
                        UniqueKey = rs.Fields.Item("UniqueKey").Value == "Y",
                        Action = rs.Fields.Item("Action").Value,
                    };
                    lstUK.Add(udrUK);
                    rs.MoveNext();
                }
            }

            // A key column row belongs to a header only when both TableName and KeyId agree, since
            // KeyId alone can repeat across tables.
            qm.CommandText = "Select * from  \"UKD1\"";
            using (var rs = qm.Execute(Token))
            {
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    var udrValue = new CylaLia.Core2.DI.Setup.UDO.Model.Representation.UserKeyRepresentation.KeyValues
                    {
                        TableName = rs.Fields.Item("TableName").Value,
                        ColAlias = rs.Fields.Item("ColAlias").Value,
                        KeyId = rs.Fields.Item("KeyId").Value,
                        SubKeyId = rs.Fields.Item("SubKeyId").Value
                    };
                    lstUKValues.Add(udrValue);
                    rs.MoveNext();
                }
            }

            // Built empty and filled only after all lists are complete, so a query that throws
            // leaves no partly filled result behind.
            var result= new DbRepresentation();

            // Each Where scans the whole child list once per UDO, so the cost grows with the
            // product of the two list sizes; a UDO with no matching rows keeps empty child
            // collections.
            foreach (var item in lstUdos)
            {
                item.Childs.AddRange(lstUdoChild.Where(p => p.Code == item.Code).ToArray());
                item.FindColumns.AddRange(lstUdoFindC.Where(p => p.Code == item.Code).ToArray());

            }
            // A value such as TableID "@ORDERS" with FieldID 3 goes only to the field with that
            // same pair, so fields with equal FieldID on other tables stay apart.
            foreach (var item in lstUDF)
            {
                item.ValidValues.AddRange(lstFValues.Where(p => p.TableID == item.TableID && p.FieldID == item.FieldID));
            }
            
            // Same matching for the fields outside user tables; as the two CUFD queries pick
            // disjoint TableID sets, a valid value attaches to fields in only one of the two
            // lists.
            foreach (var item in lstSAPF)
            {
                item.ValidValues.AddRange(lstFValues.Where(p => p.TableID == item.TableID && p.FieldID == item.FieldID));
            }

            // Both conditions are needed: a header with KeyId 1 on one table must not collect the
            // columns of key 1 on another table.
            foreach (var item in lstUK)
            {
                item.Values.AddRange(lstUKValues.Where(p => p.TableName == item.TableName && p.KeyId == item.KeyId));
            }
            
            // The lists are assigned before the tables get their fields and keys, which still
            // works because result holds references to the same list and item objects that the
            // next loop changes.
            result.UdoObjects = lstUdos;
            result.Tables = lstTables;
            result.SAPUserFields = lstSAPF;

            // A table named ORDERS collects the fields and keys whose TableID or TableName is
            // "@ORDERS"; the user field and user key lists are not exposed in any other way.
            foreach (var item in lstTables)
            {
                item.Fields.AddRange(lstUDF.Where(p => p.TableID == "@" + item.TableName).ToArray());
                item.Keys.AddRange(lstUK.Where(p => p.TableName == "@" + item.TableName).ToArray());
            }
            // Every query has completed and every recordset has been disposed by this point, so
            // the returned graph no longer depends on any of them.
            return result;
        }
    }
}
