/*
 * Reads user-defined object, table, field, valid-value and key metadata from the database through
 * QueryManager and returns it as one linked object graph. GetRepresentation first runs eight
 * queries in a fixed order and copies each result row into flat lists. It then attaches rows to
 * their parents by matching key columns in memory: child tables and find columns to UDOs, valid
 * values to fields, key values to keys, and fields and keys to tables. Fields of user tables end
 * up under Tables. All other user fields, outside user tables and their log tables, go to
 * SAPUserFields.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Setup.UDO.Model.Representation;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.Core.DI.Setup.UDO.Model
{
    public class DbRepresentation
    {
        /// <summary>
        /// Each UDO carries its own child tables and find columns, attached by matching Code once
        /// every query has run.
        /// </summary>
        public List<UdoRepresentation> UdoObjects { get; set; }
        /// <summary>
        /// Each table carries the fields and keys whose TableID or TableName equals "@" plus its
        /// TableName.
        /// </summary>
        public List<TableRepresentation> Tables { get; set; }
        /// <summary>
        /// Holds CUFD fields whose TableID matches neither a user table nor a user log table, each
        /// with its valid values attached; fields of user tables appear under Tables instead.
        /// </summary>
        public List<FieldRepresentation> SAPUserFields { get; set; }

        /// <summary>
        /// Token is passed unchanged to every QueryManager.Execute call, and one QueryManager is
        /// reused by resetting CommandText before each query. Nothing is linked until all reads
        /// finish, so the order of the read regions does not matter. The link loops must follow
        /// them.
        /// </summary>
        public static DbRepresentation GetRepresentation(string Token)
        {
            var udoList = new List<UdoRepresentation>();
            // These flat lists only stage rows for the link steps; just udoList, tableList and
            // userFieldList reach the result directly.
            var childList = new List<UdoRepresentation.ChildTable>();
            var findColumnList = new List<UdoRepresentation.FindColumn>();
            var tableList = new List<TableRepresentation>();
            var fieldList = new List<FieldRepresentation>();
            var userFieldList = new List<FieldRepresentation>();
            var userFieldValues = new List<FieldRepresentation.ValueDefinition>();
            var userKeyList = new List<UserKeyRepresentation>();
            var userKeyValues = new List<UserKeyRepresentation.KeyValues>();
            var q = new QueryManager();

            #region UDO
            q.CommandText = @"Select * from  ""OUDO""";
            using (var r = q.Execute(Token))
            {
                // The loop is bounded by RecordCount and advances with MoveNext at the end of each
                // pass. Without MoveNext the same first row would be copied RecordCount times. An
                // empty result skips the loop, and the using block disposes the recordset either
                // way.
                for (int i = 0; i < r.RecordCount; i++)
                {
                    var udo = new UdoRepresentation();
                    udo.Code = r.Fields.Item("Code").Value;
                    udo.Name = r.Fields.Item("Name").Value;
                    udo.TableName = r.Fields.Item("TableName").Value;
                    udo.LogName = r.Fields.Item("LogTable").Value;
                    udo.Type = r.Fields.Item("TYPE").Value;
                    // Flag columns hold "Y" for true; any other value, including "N", gives false.
                    udo.MngSeries = (r.Fields.Item("MngSeries").Value == "Y") ? true : false;
                    udo.CanDelete = (r.Fields.Item("CanDelete").Value == "Y") ? true : false;
                    udo.CanClose = (r.Fields.Item("CanClose").Value == "Y") ? true : false;
                    udo.ExtName = r.Fields.Item("ExtName").Value;
                    udo.CanFind = (r.Fields.Item("CanFind").Value == "Y") ? true : false;
                    udo.CanYrTrnsf = (r.Fields.Item("CanYrTrnsf").Value == "Y") ? true : false;
                    // The CanDefForm column is read into the CanDelForm property.
                    udo.CanDelForm = (r.Fields.Item("CanDefForm").Value == "Y") ? true : false;
                    udo.CanLog = (r.Fields.Item("CanLog").Value == "Y") ? true : false;
                    udo.OvrWrtDll = (r.Fields.Item("OvrWrtDll").Value == "Y") ? true : false;
                    udo.UIDFormat = (r.Fields.Item("UIDFormat").Value == "Y") ? true : false;
                    udo.CanArchive = (r.Fields.Item("CanArchive").Value == "Y") ? true : false;
                    udo.MenuItem = (r.Fields.Item("MenuItem").Value == "Y") ? true : false;
                    udo.MenuCapt = r.Fields.Item("MenuCapt").Value;
                    udo.FatherMenu = r.Fields.Item("FatherMenu").Value;
                    udo.Position = r.Fields.Item("Position").Value;
                    udo.CanNewForm = (r.Fields.Item("CanNewForm").Value == "Y") ? true : false;
                    udo.IsRebuild = (r.Fields.Item("IsRebuild").Value == "Y") ? true : false;
                    udo.NewFormSrf = r.Fields.Item("NewFormSrf").Value;
                    udo.MenuUid = r.Fields.Item("MenuUid").Value;
                    udo.CanCancel = (r.Fields.Item("CanCancel").Value == "Y") ? true : false;

                    udoList.Add(udo);

                    r.MoveNext();
                }
            }


            #endregion

            #region ChildTable
            q.CommandText = @"Select * from  ""UDO1""";
            using (var r = q.Execute(Token))
            {
                for (int i = 0; i < r.RecordCount; i++)
                {
                    var child = new UdoRepresentation.ChildTable();
                    // Code is the only link back to the owning UDO; rows whose Code matches no UDO
                    // are read here but attached nowhere.
                    child.Code = r.Fields.Item("Code").Value;
                    child.SonNum = r.Fields.Item("SonNum").Value;
                    child.TableName = r.Fields.Item("TableName").Value;
                    child.LogName = r.Fields.Item("LogName").Value;
                    child.SonName = r.Fields.Item("SonName").Value;

                    childList.Add(child);

                    r.MoveNext();
                }
            }
            #endregion

            #region FindColumn
            q.CommandText = @"Select * from  ""UDO2""";
            using (var r = q.Execute(Token))
            {
                for (int i = 0; i < r.RecordCount; i++)
                {
                    var fc = new UdoRepresentation.FindColumn();
                    fc.Code = r.Fields.Item("Code").Value;
                    fc.ColAlias = r.Fields.Item("ColAlias").Value;
                    fc.ColumnDesc = r.Fields.Item("ColumnDesc").Value;
                    fc.ColumnNum = r.Fields.Item("ColumnNum").Value;

                    findColumnList.Add(fc);

                    r.MoveNext();
                }
            }
            #endregion

            #region Tables
            q.CommandText = @"Select * from  ""OUTB""";
            using (var r = q.Execute(Token))
            {
                for (int i = 0; i < r.RecordCount; i++)
                {
                    var table = new TableRepresentation();

                    table.TableName = r.Fields.Item("TableName").Value;
                    table.Descr = r.Fields.Item("Descr").Value;
                    table.TableNum = r.Fields.Item("TblNum").Value;
                    table.ObjectType = r.Fields.Item("ObjectType").Value;
                    table.UsedInObj = r.Fields.Item("UsedInObj").Value;
                    table.LogTable = r.Fields.Item("LogTable").Value;
                    table.Archivable = (r.Fields.Item("Archivable").Value == "Y") ? true : false;
                    tableList.Add(table);
                    r.MoveNext();
                }
            }

            #endregion

            #region Fields
            // Selects fields of user tables only: a field's TableID is the table name with an "@"
            // prefix, so a table named ORDERS is matched by TableID "@ORDERS".
            string sap = @"select * from ""CUFD"" where " +
                            "  \"TableID\" in (select '@'+\"TableName\" from \"OUTB\" where \"TableID\" is not null)" + "\r\n";

            // Same query as above, but it joins the prefix with || instead of +.
            string hana = @"select * from ""CUFD"" where " +
                            "  \"TableID\" in (select '@'||\"TableName\" from \"OUTB\" where \"TableID\" is not null)" + "\r\n";

            string query;
            // Any DbType other than Hana falls to the default and gets the + form of the query.
            switch (ConnectionHolder.DbType)
            {
                case DatabaseType.Hana:
                    query = hana;
                    break;
                default:
                    query = sap;
                    break;
            }

            q.CommandText = query;
            using (var r = q.Execute(Token))
            {
                for (int i = 0; i < r.RecordCount; i++)
                {
                    var oRow = new FieldRepresentation();

                    oRow.TableID = r.Fields.Item("TableID").Value;
                    oRow.FieldID = r.Fields.Item("FieldID").Value;
                    oRow.AliasID = r.Fields.Item("AliasID").Value;
                    oRow.Descr = r.Fields.Item("Descr").Value;
                    oRow.TypeID = r.Fields.Item("TypeID").Value;
                    oRow.EditType = r.Fields.Item("EditType").Value;
                    oRow.SizeID = r.Fields.Item("SizeID").Value;
                    oRow.EditSize = r.Fields.Item("EditSize").Value;
                    oRow.Dflt = r.Fields.Item("Dflt").Value;
                    oRow.NotNull = r.Fields.Item("NotNull").Value == "Y";
                    oRow.IndexID = r.Fields.Item("IndexID").Value == "Y";
                    oRow.RTable = r.Fields.Item("RTable").Value;
                    oRow.RField = r.Fields.Item("RField").Value;
                    oRow.Action = r.Fields.Item("Action").Value;
                    oRow.Sys = r.Fields.Item("Sys").Value == "Y";
                    oRow.RelUDO = r.Fields.Item("RelUDO").Value;
                    oRow.ValidRule = r.Fields.Item("ValidRule").Value;
                    // These rows are not returned directly; they reach the result only through the
                    // Tables link at the end.
                    fieldList.Add(oRow);

                    r.MoveNext();
                }
            }



            // This query is the complement of the first one and also excludes log tables. TableIDs
            // equal to "@" plus a TableName or "@" plus a LogTable are left out, so the remaining
            // fields belong to non-user tables.
            sap = @"select * from ""CUFD"" where " +
                            "  \"TableID\" not in (select '@'+\"TableName\" from OUTB where \"TableID\" is not null) and" +
                            " \"TableID\" not in (select '@'+\"LogTable\" from OUTB where \"LogTable\" is not null)";

            hana = @"select * from ""CUFD"" where " +
                            "  \"TableID\" not in (select '@'||\"TableName\" from OUTB where \"TableID\" is not null) and" +
                            " \"TableID\" not in (select '@'||\"LogTable\" from OUTB where \"LogTable\" is not null)";

            // The dialect is chosen again by the same rule as for the first field query.
            switch (ConnectionHolder.DbType)
            {
                case DatabaseType.Hana:
                    query = hana;
                    break;
                default:
                    query = sap;
                    break;
            }

            q.CommandText = query;
            using (var r = q.Execute(Token))
            {
                for (int i = 0; i < r.RecordCount; i++)
                {
                    var oRow = new FieldRepresentation();

                    oRow.TableID = r.Fields.Item("TableID").Value;
                    oRow.FieldID = r.Fields.Item("FieldID").Value;
                    oRow.AliasID = r.Fields.Item("AliasID").Value;
                    oRow.Descr = r.Fields.Item("Descr").Value;
                    oRow.TypeID = r.Fields.Item("TypeID").Value;
                    oRow.EditType = r.Fields.Item("EditType").Value;
                    oRow.SizeID = r.Fields.Item("SizeID").Value;
                    oRow.EditSize = r.Fields.Item("EditSize").Value;
                    oRow.Dflt = r.Fields.Item("Dflt").Value;
                    oRow.NotNull = r.Fields.Item("NotNull").Value == "Y";
                    oRow.IndexID = r.Fields.Item("IndexID").Value == "Y";
                    oRow.RTable = r.Fields.Item("RTable").Value;
                    oRow.RField = r.Fields.Item("RField").Value;
                    oRow.Action = r.Fields.Item("Action").Value;
                    oRow.Sys = r.Fields.Item("Sys").Value == "Y";
                    oRow.RelUDO = r.Fields.Item("RelUDO").Value;
                    oRow.ValidRule = r.Fields.Item("ValidRule").Value;

                    // These rows become SAPUserFields, so no CUFD row lands in both field lists.
                    userFieldList.Add(oRow);
                    r.MoveNext();
                }
            }

            #endregion

            #region FieldValues

            q.CommandText = @"Select * from  ""UFD1""";
            using (var r = q.Execute(Token))
            {
                for (int i = 0; i < r.RecordCount; i++)
                {
                    var uf = new FieldRepresentation.ValueDefinition();
                    // TableID and FieldID together identify the owning field; both must match in
                    // the link step below.
                    uf.TableID = r.Fields.Item("TableID").Value;
                    uf.FieldID = r.Fields.Item("FieldID").Value;
                    uf.FldValue = r.Fields.Item("FldValue").Value;
                    uf.Descr = r.Fields.Item("Descr").Value;
                    uf.IndexID = r.Fields.Item("IndexID").Value;
                    userFieldValues.Add(uf);
                    r.MoveNext();
                }
            }

            #endregion

            #region UDOKeys
            q.CommandText = @"Select * from  ""OUKD""";
            using (var r = q.Execute(Token))
            {
                for (int i = 0; i < r.RecordCount; i++)
                {
                    var key = new UserKeyRepresentation();
                    key.TableName = r.Fields.Item("TableName").Value;
                    key.KeyName = r.Fields.Item("KeyName").Value;
                    key.KeyId = r.Fields.Item("KeyId").Value;
                    // UniqueKey is "Y" for true; anything else gives false.
                    key.UniqueKey = (r.Fields.Item("UniqueKey").Value == "Y") ? true : false;
                    key.Action = r.Fields.Item("Action").Value;
                    userKeyList.Add(key);

                    r.MoveNext();
                }
            }
            #endregion

            #region UDOKeys values
            q.CommandText = @"Select * from  ""UKD1""";
            using (var r = q.Execute(Token))
            {
                for (int i = 0; i < r.RecordCount; i++)
                {
                    var key = new UserKeyRepresentation.KeyValues();
                    // TableName and KeyId together tie each value row to its key header. Here
                    // TableName is compared as stored, without adding an "@".
                    key.TableName = r.Fields.Item("TableName").Value;
                    key.ColAlias = r.Fields.Item("ColAlias").Value;
                    key.KeyId = r.Fields.Item("KeyId").Value;
                    key.SubKeyId = r.Fields.Item("SubKeyId").Value;

                    userKeyValues.Add(key);
                    r.MoveNext();
                }
            }
            #endregion

            // Lists are assigned to this object by reference, so links added after the assignment
            // are still visible through it.
            var dbRepresentation = new DbRepresentation();

            #region Link Childs and UDO
            foreach (var item in udoList)
            {
                // Every UDO with a given Code receives every child row with that Code. A UDO with
                // no matching rows keeps its Childs and FindColumns unchanged.
                var child = childList.Where(p => p.Code == item.Code).ToArray();
                item.Childs.AddRange(child);

                var fcRepresentations = findColumnList.Where(p => p.Code == item.Code).ToArray();
                item.FindColumns.AddRange(fcRepresentations);
            }
            #endregion

            #region Link Fields and FieldValues
            // Valid values are matched on both TableID and FieldID. For example, a UFD1 row with
            // TableID "@ORDERS" and FieldID 2 attaches only to the field with that same pair.
            foreach (var item in fieldList)
            {
                item.ValidValues.AddRange(userFieldValues.Where(p => (p.TableID == item.TableID && p.FieldID == item.FieldID)));
            }

            // The two field lists come from complementary TableID conditions, so a value row
            // attaches to fields in at most one of them.
            foreach (var item in userFieldList)
            {
                item.ValidValues.AddRange(userFieldValues.Where(p => (p.TableID == item.TableID && p.FieldID == item.FieldID)));
            }
            #endregion

            #region Link UDOKeys and UDOKeyValues
            foreach (var item in userKeyList)
            {
                // Key values are grouped under a key only when both TableName and KeyId are equal.
                // Value rows with no matching key are dropped.
                item.Values.AddRange(userKeyValues.Where(p => (p.TableName == item.TableName && p.KeyId == item.KeyId)));
            }
            #endregion

            // Only these three collections are exposed. The child, find-column, value and key
            // lists reach callers only through the objects they were attached to.
            dbRepresentation.UdoObjects = udoList;
            dbRepresentation.Tables = tableList;
            // userFieldList already has its valid values attached at this point, so it needs no
            // further linking.
            dbRepresentation.SAPUserFields = userFieldList;

            #region Link UDO and Tables
            // This link runs after the assignments above. It works because tableList is the same
            // list object that Tables now refers to.
            foreach (var item in tableList)
            {
                // Fields are found by adding the "@" prefix to the table name. For example, table
                // ORDERS collects the fields whose TableID is "@ORDERS". A table with no such
                // fields keeps its Fields unchanged.
                item.Fields.AddRange(fieldList.Where(p => p.TableID == "@" + item.TableName).ToArray());
                // Keys are matched with the same "@" prefix, so the OUKD TableName must already
                // include it to match.
                item.Keys.AddRange(userKeyList.Where(p => (p.TableName == "@" + item.TableName)).ToArray());
            }
            #endregion

            // Every query runs and every link is built on each call; no result is reused between
            // calls.
            return dbRepresentation;
        }


    }
}
