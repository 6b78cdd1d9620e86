/*
 * Changes the settings of an existing user-defined field on an SAP Business One table by
 * rebuilding it through the DI API's UserFieldsMD object. A field's numeric FieldID is looked up
 * in CUFD by table and alias, then the field is loaded and either removed or added again under
 * another name. ChangeParameterOfSomeColumn runs the sequence: copy the field to a temporary name,
 * move the data there, drop the original, recreate it with the new settings, move the data back
 * and drop the temporary field.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Exceptions;
using System;
using SAPbobsCOM;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using NLog;

namespace CylaLia.Core.DI.Setup.Actions
{
    public static class ColumnOperationsTools
    {
        /// <summary>
        /// Returns true only when all six steps succeed. An exception ends the sequence at the
        /// failing step, is registered through ExceptionHandler and yields false.
        /// </summary>
        public static bool ChangeParameterOfSomeColumn(string Token, string Table, string Column, int Type = -1, int SubType = -1, int SizeID = -1, int EditSize = -1, string Description = null, string DefaultValue = null)
        {
            try
            {
                string NewColumnName;
                bool Success;
                // Returns false without any call when the table or column is missing, or when
                // every optional argument is left at its default. Passing only Description = "Qty"
                // is enough to proceed.
                if ((string.IsNullOrEmpty(Table) || string.IsNullOrEmpty(Column)) || (string.IsNullOrEmpty(Description) && string.IsNullOrEmpty(DefaultValue) && Type < 0 && SubType < 0 && SizeID < 0 && EditSize < 0))
                    return Success = false;
                // The temporary alias is the first 8 hex digits of a new GUID, such as "3f2a9c1b".
                NewColumnName = Guid.NewGuid().ToString().Substring(0, 8);
                try
                {
                    ColumnOperationsTools.AddColumnChangeJustName(Token, Table, Column, NewColumnName);
                    ColumnOperationsTools.CopyValues(Token, Table, NewColumnName, Column);
                    ColumnOperationsTools.DeleteColumn(Token, Table, Column);
                    // Rebuilds the original alias from the temporary copy, which still holds the
                    // old settings, so any argument left at its default keeps its old value.
                    ColumnOperationsTools.AddColumnBasedOn(Token, Table, NewColumnName, Column, Type, SubType, SizeID, EditSize, Description, DefaultValue);
                    ColumnOperationsTools.CopyValues(Token, Table, Column, NewColumnName);
                    ColumnOperationsTools.DeleteColumn(Token, Table, NewColumnName);
                }
                catch (Exception ex)
                {
                    ExceptionHandler.RegisterError(string.Format("Changing parameters of column {0} in the table {1} have failed.\nBelow is exception message:\n{2}", Column, Table, ex.Message), true);
                    return Success = false;
                }
                return Success = true;
            }
            finally { }
        }

        public static void DeleteColumn(string Token, string Table, string Column)
        {
            try
            {
                UserFieldsMD oUserFields = (UserFieldsMD)ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oUserFields);
                // The DI object is keyed by table and numeric FieldID, so the alias is first
                // resolved through CUFD.
                int iFieldID = QueryManager.ExecuteSimpleQuery<int>(Token, "CUFD", "FieldID", new string[] { "TableID", "AliasID" }, new object[] { Table, Column });
                oUserFields.GetByKey(Table, iFieldID);
                int ret = oUserFields.Remove();
                if (ret != 0)
                {
                    throw new Exception("Removing userfield failed.");
                }
                Tools.Memory.ReleaseComObject(oUserFields);
            }
            finally { }
        }

        public static void CopyValues(string Token, string Table, string ToColumn, string FromColumn)
        {
            try
            {
                string sql;
                Recordset oRecordset = (Recordset)ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.BoRecordset);
                // Both supported database types get the same quoted statement. Any other type
                // throws before a query runs.
                switch (ConnectionHolder.DbType)
                {
                    case DatabaseType.SQL:
                        // The column names in the statement carry the U_ prefix. The UPDATE has no
                        // WHERE, so every row is copied. For example, Table OITM, ToColumn Color2
                        // and FromColumn Color give UPDATE "OITM" SET "U_Color2" = "U_Color".
                        sql = string.Format("UPDATE \"{0}\" SET \"U_{1}\" = \"U_{2}\"", EscapeIdentifier(Table), EscapeIdentifier(ToColumn), EscapeIdentifier(FromColumn)); break;
                    case DatabaseType.Hana:
                        sql = string.Format("UPDATE \"{0}\" SET \"U_{1}\" = \"U_{2}\"", EscapeIdentifier(Table), EscapeIdentifier(ToColumn), EscapeIdentifier(FromColumn)); break;
                    default:
                        throw new Exception("Wrong database type.");
                }
                oRecordset.DoQuery(sql);
                Tools.Memory.ReleaseComObject(oRecordset);
            }
            catch (Exception e)
            {
                // Any failure, including the database type check, is rethrown with the cause as
                // InnerException.
                throw new Exception("Values haves been not copied succesfully.", e);
            }
            finally { }
        }

        private static string EscapeIdentifier(string name)
        {
            // Null becomes an empty name, and each double quote is doubled, so a"b becomes a""b
            // and cannot close the quoted identifier early.
            return (name ?? string.Empty).Replace("\"", "\"\"");
        }

        public static void AddColumnBasedOn(string Token, string Table, string ColumnBased, string NewColumnName, int Type = -1, int SubType = -1, int SizeID = -1, int EditSize = -1, string Description = null, string DefaultValue = null)
        {
            try
            {             
                UserFieldsMD oUserFields = (UserFieldsMD)ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oUserFields);
                int iFieldID = QueryManager.ExecuteSimpleQuery<int>(Token, "CUFD", "FieldID", new string[] { "TableID", "AliasID" }, new object[] { Table, ColumnBased });
                // On Hana the DI connection is re-established after the FieldID lookup and before
                // the field is loaded.
                if (ConnectionHolder.DbType == DatabaseType.Hana) ConnectionHolder.UIDIConnection.ReconnectDI();
                oUserFields.GetByKey(Table, iFieldID);
                // Each property is overwritten only when supplied: numbers when zero or above (an
                // int's ToString is never empty, so only the sign decides) and strings when
                // non-empty. Everything else keeps the value loaded from ColumnBased.
                oUserFields.Name = NewColumnName; oUserFields.Type = (string.IsNullOrEmpty(Type.ToString()) || Type < 0) ? oUserFields.Type : (BoFieldTypes)Type; oUserFields.SubType = (string.IsNullOrEmpty(SubType.ToString()) || SubType < 0) ? oUserFields.SubType : (BoFldSubTypes)SubType; oUserFields.Size = (!string.IsNullOrEmpty(SizeID.ToString()) && SizeID >= 0) ? SizeID : oUserFields.Size; oUserFields.EditSize = (!string.IsNullOrEmpty(EditSize.ToString()) && EditSize >= 0) ? EditSize : oUserFields.EditSize; oUserFields.Description = (!string.IsNullOrEmpty(Description)) ? Description : oUserFields.Description; oUserFields.DefaultValue = (!string.IsNullOrEmpty(DefaultValue)) ? DefaultValue : oUserFields.DefaultValue;
                int ret = oUserFields.Add();
                if (ret != 0) throw new Exception(string.Format("Adding userfield failed. Return code = {0}",ret));
                Tools.Memory.ReleaseComObject(oUserFields);
            }
            finally { }
        }

        public static void AddColumnChangeJustName(string Token, string Table, string ColumnBased, string NewColumnName)
        {
            try
            {
                UserFieldsMD oUserFields = (UserFieldsMD)ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oUserFields);
                int iFieldID = QueryManager.ExecuteSimpleQuery<int>(Token, "CUFD", "FieldID", new string[] { "TableID", "AliasID" }, new object[] { Table, ColumnBased });
                oUserFields.GetByKey(Table, iFieldID);
                oUserFields.Name = NewColumnName;
                // Adds a second field with every loaded property of ColumnBased under
                // NewColumnName, and ColumnBased itself stays.
                int ret = oUserFields.Add();
                if (ret != 0) throw new Exception(string.Format("Adding userfield failed. Return code = {0}",ret));
                Tools.Memory.ReleaseComObject(oUserFields);
            }
            finally { }
        }
    }
}
