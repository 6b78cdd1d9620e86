/*
 * Changes the settings of a user field on a table by rebuilding it through a temporary copy.
 * ChangeParameterOfSomeColumn runs the sequence: it clones the field under a random name, copies
 * the data into the clone, removes the original, re-adds the original name from the clone's
 * definition with any overridden settings, copies the data back and removes the clone. Each helper
 * gets a business object from the company found by Token, looks up the field's FieldID in CUFD and
 * releases the COM object once the step succeeds. The helpers throw on failure, while the driver
 * logs the error and returns false, and steps already done are not undone.
 */
using System;
using CylaLia.Core2.Connection;
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.DI.Tools;
using CylaLia.Core2.Exceptions;

namespace CylaLia.Core2.DI.Setup.Actions {
  using BaseLayer = CylaLia.BaseLayer.DI;
  public static class ColumnOperationsTools {
    /// <summary>
    /// Functions are converting column to temporary column, deleting original column and creating it again with new parameters, and than converting back.
    /// </summary>
    public static bool ChangeParameterOfSomeColumn(string Token, string Table, string Column, int Type = -1, int SubType = -1, int SizeID = -1, int EditSize = -1,
        string Description = null, string DefaultValue = null) {
      string newColumnName;
      bool success;
      try {
        // Returns false without touching the database when Table or Column is empty, or when
        // nothing is to change: every string null or empty and every number negative. For example,
        // Type = -1 with Description = "x" still proceeds.
        if ((!string.IsNullOrEmpty(Table) && !string.IsNullOrEmpty(Column))
          && ((!(string.IsNullOrEmpty(Description) && string.IsNullOrEmpty(DefaultValue) && Type < 0 && SubType < 0
            && SizeID < 0 && EditSize < 0)))) {
          // The first 8 characters of a Guid string are hex digits, such as "3f2a9c1e", which
          // gives a short name that will not clash with the existing field.
          newColumnName = Guid.NewGuid().ToString().Substring(0, 8);
          // The order matters: the clone must exist before data is copied into it, and the
          // original must be removed before a field with the same name can be added again.
          AddColumnChangeJustName(Token, Table, Column, newColumnName);
          CopyValues(Token, Table, newColumnName, Column);
          DeleteColumn(Token, Table, Column);
          // Reads its base definition from the temporary clone, which matches the original, and
          // gives it back the original name.
          AddColumnBasedOn(Token, Table, newColumnName, Column, Type, SubType, SizeID, EditSize, Description, DefaultValue);
          CopyValues(Token, Table, Column, newColumnName);
          DeleteColumn(Token, Table, newColumnName);
        } else {
          return false;
        }
        success = true;
      } catch (Exception ex) {
        // Only ex.Message is logged, so a failure in CopyValues shows the wrapper's text and not
        // the inner cause.
        ExceptionHandler.RegisterError(string.Format("Changing parameters of column {0} in the table {1} have failed.\nBelow is exception message:\n{2}", Column, Table, ex.Message), true);
        success = false;
      }
      return success;
    }

    /// <summary>
    /// Function is deleting userfield. Function hasn't got imlemented transaction-mechanism. 
    /// </summary>
    public static void DeleteColumn(string Token, string Table, string Column) {
      BaseLayer.UserFieldsMD oUserFieldsMD;
      int result;
      try {
        oUserFieldsMD = (BaseLayer.UserFieldsMD)ConnectionHolder.GetCompany(Token).GetBusinessObject(BaseLayer.BoObjectTypes.oUserFields);
        // Finds the field's FieldID in CUFD by matching TableID to Table and AliasID to Column,
        // and GetByKey then loads that field.
        int FieldID = QueryManager.ExecuteSimpleQuery<int>(Token, "CUFD", "FieldID", new string[] { "TableID", "AliasID" }, new object[] { Table, Column });
        oUserFieldsMD.GetByKey(Table, FieldID);
        result = oUserFieldsMD.Remove();
        // Remove returns 0 on success, and any other code is turned into an exception.
        if (result != 0) {
          throw new Exception("Removing userfield failed.");
        }
        Memory.ReleaseComObject(oUserFieldsMD);
      } catch (Exception ex) {
        throw;
      }
    }

    /// <summary>
    /// Function copies values from one column to another. Function hasn't got imlemented transaction-mechanism. 
    /// </summary>
    public static void CopyValues(string Token, string Table, string ToColumn, string FromColumn) {
      BaseLayer.Recordset oRecordset;
      string SQL;
      try {
        oRecordset = (BaseLayer.Recordset)ConnectionHolder.GetCompany(Token).GetBusinessObject(BaseLayer.BoObjectTypes.BoRecordset);

        // Both database types build the same statement, and any other type throws.
        switch (ConnectionHolder.DbType) {
          case DatabaseType.SQL:
            // With Table "@T", ToColumn "A" and FromColumn "B" this gives UPDATE "@T" SET "U_A" =
            // "U_B", which updates every row because there is no WHERE clause.
            SQL = string.Format("UPDATE \"{0}\" SET \"U_{1}\" = \"U_{2}\"", QuoteIdentifier(Table), QuoteIdentifier(ToColumn), QuoteIdentifier(FromColumn));
            break;
          case DatabaseType.Hana:
            SQL = string.Format("UPDATE \"{0}\" SET \"U_{1}\" = \"U_{2}\"", QuoteIdentifier(Table), QuoteIdentifier(ToColumn), QuoteIdentifier(FromColumn));
            break;
          default:
            throw new Exception("Wrong database type.");
        }
        oRecordset.DoQuery(SQL);
        Memory.ReleaseComObject(oRecordset);
      } catch (Exception ex) {
        // Wraps the error, so callers see this message and the cause stays in InnerException.
        throw new Exception("Values haves been not copied succesfully.", ex);
      }
    }

    /// <summary>
    /// Adding columns based on parameters of another one. Function hasn't got imlemented transaction-mechanism. 
    /// </summary>
    public static void AddColumnBasedOn(string Token, string Table, string ColumnBased, string NewColumnName, int Type = -1, int SubType = -1, int SizeID = -1, int EditSize = -1,
                   string Description = null, string DefaultValue = null) {
      BaseLayer.UserFieldsMD oUserFieldsMD;
      int result;

      try {
        oUserFieldsMD = (BaseLayer.UserFieldsMD)ConnectionHolder.GetCompany(Token).GetBusinessObject(BaseLayer.BoObjectTypes.oUserFields);
        int FieldID = QueryManager.ExecuteSimpleQuery<int>(Token, "CUFD", "FieldID", new string[] { "TableID", "AliasID" }, new object[] { Table, ColumnBased });
        oUserFieldsMD.GetByKey(Table, FieldID);
        // The loaded field keeps all its settings, and only the ones below that are given get
        // replaced before Add creates a new field under the new name.
        oUserFieldsMD.Name = NewColumnName;
        // A negative number keeps the loaded value. For example, Type = -1 keeps the current type,
        // while Type = 2 is cast to the field-type enum.
        oUserFieldsMD.Type = ((!string.IsNullOrEmpty(Type.ToString()) && Type >= 0) ? (BaseLayer.BoFieldTypes)Type : oUserFieldsMD.Type);
        oUserFieldsMD.SubType = ((!string.IsNullOrEmpty(SubType.ToString()) && SubType >= 0) ? (BaseLayer.BoFldSubTypes)SubType : oUserFieldsMD.SubType);
        oUserFieldsMD.Size = ((!string.IsNullOrEmpty(SizeID.ToString()) && SizeID >= 0) ? SizeID : oUserFieldsMD.Size);
        oUserFieldsMD.EditSize = ((!string.IsNullOrEmpty(EditSize.ToString()) && EditSize >= 0) ? EditSize : oUserFieldsMD.EditSize);
        // A null or empty string keeps the loaded description, and the same rule applies to the
        // default value.
        oUserFieldsMD.Description = ((!string.IsNullOrEmpty(Description)) ? Description : oUserFieldsMD.Description);
        oUserFieldsMD.DefaultValue = ((!string.IsNullOrEmpty(DefaultValue)) ? DefaultValue : oUserFieldsMD.DefaultValue);
        result = oUserFieldsMD.Add();
        if (result != 0)
          throw new Exception(string.Format("Adding userfield failed. Return code = {0}", result));
        Memory.ReleaseComObject(oUserFieldsMD);
      } catch (Exception ex) {
        throw;
      }
    }

    /// <summary>
    /// Changing name of column. Function hasn't got imlemented transaction-mechanism.
    /// </summary>
    public static void AddColumnChangeJustName(string Token, string Table, string ColumnBased, string NewColumnName) {
      BaseLayer.UserFieldsMD oUserFieldsMD;
      int result;

      try {
        oUserFieldsMD = (BaseLayer.UserFieldsMD)ConnectionHolder.GetCompany(Token).GetBusinessObject(BaseLayer.BoObjectTypes.oUserFields);
        int FieldID = QueryManager.ExecuteSimpleQuery<int>(Token, "CUFD", "FieldID", new string[] { "TableID", "AliasID" }, new object[] { Table, ColumnBased });
        oUserFieldsMD.GetByKey(Table, FieldID);
        // Only the name changes, so Add creates an exact copy of the field's definition.
        oUserFieldsMD.Name = NewColumnName;
        result = oUserFieldsMD.Add();
        if (result != 0)
          throw new Exception(string.Format("Adding userfield failed. Return code = {0}", result));
        Memory.ReleaseComObject(oUserFieldsMD);
      } catch (Exception ex) {
        throw;
      }
    }

    /// <summary>
    /// Doubles any embedded double quote so the name stays inside its quoted identifier, turning
    /// a"b into a""b. A null name is returned as null.
    /// </summary>
    private static string QuoteIdentifier(string name) {
      return name == null ? null : name.Replace("\"", "\"\"");
    }
  }
}
