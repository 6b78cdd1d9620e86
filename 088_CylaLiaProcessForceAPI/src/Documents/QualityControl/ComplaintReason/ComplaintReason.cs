/*
 * Holds one complaint reason as master data in table CT_PF_OCRS under object code
 * CT_PF_ComplaintRsn, with each column exposed as a typed property over the base FieldDictionary.
 * Before an add or update it requires a reason code and checks that every reporting flag
 * (customer, supplier, internal) set to "Y" is also "Y" on the linked group in @CT_PF_OCGR. An add
 * also generates a new Code and copies it to Name. FillAllUserDataSource looks up the linked group
 * to fill two display-only values, and CanDelete hands the decision to QualityControlTools.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Documents.QualityControl;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.ComplaintReason
{
  internal class ComplaintReason: UDOBean, IComplaintReason, IUDOBean, IDisposable
  {
    #region constructor
    /// <summary>
    /// Sets up the user data sources, the empty child collections and the object and table identity
    /// that the base class relies on.
    /// </summary>
    public ComplaintReason()
    {
      NewMechanism = true;
      this.DocumentType = UDOTypes.MasterData;

      // These two declared data sources are not table columns; the DS_GroupTableCode and
      // DS_GroupName properties use the same names as keys, and FillAllUserDataSource sets them.
      CylaLia.ProcessForce.API.Core.Structures.UDSDeclaration udsGroupTableCode = new CylaLia.ProcessForce.API.Core.Structures.UDSDeclaration("DS_GroupTableCode", "CrsGTCDs", typeof(string));
      this.UDSDeclaration.Add(udsGroupTableCode);

      CylaLia.ProcessForce.API.Core.Structures.UDSDeclaration udsGroupName = new CylaLia.ProcessForce.API.Core.Structures.UDSDeclaration("DS_GroupName", "CrsGNmDs", typeof(string));
      this.UDSDeclaration.Add(udsGroupName);

      // Both collections start empty, so this object has no child tables.
      this.Childs = new Dictionary<string, ChildBeans>(1);
      this.ChildDictionary = new Dictionary<string, string>(1);

      // TableName must stay in line with the literal "CT_PF_OCRS" that BeforeAdd passes to the
      // code generator.
      this.UDOCode = "CT_PF_ComplaintRsn";
      this.TableName = "CT_PF_OCRS";
    }
    #endregion

    #region Object Methods

    public override void FillAllUserDataSource(SAPbouiCOM.Form frm)
    {
      try
      {
        // Both branches that find no group clear the two display values, so values from a
        // previously loaded group are not left behind.
        if (!string.IsNullOrEmpty(this.U_GrpCode))
        {
          QueryManager qmGroupName = new QueryManager();
          qmGroupName.SimpleTableName = "@CT_PF_OCGR";
          qmGroupName.SetSimpleResultFields(new string[] { "Code", "U_GrpName" });
          qmGroupName.SetSimpleWhereFields(new string[] { "U_GrpCode" });
          // Selects Code and U_GrpName from @CT_PF_OCGR where U_GrpCode equals this reason's group
          // code. The values are read from the recordset's current row.
          using (CTRecordset recordGroupName = qmGroupName.ExecuteSimpleParameters(this.Token, new object[] { this.U_GrpCode }))
            if (recordGroupName.RecordCount == 0)
            {
              this.DS_GroupTableCode = "";
              this.DS_GroupName = "";
            }
            else
            {
              this.DS_GroupTableCode = recordGroupName.Fields.Item("Code").Value;
              this.DS_GroupName = recordGroupName.Fields.Item("U_GrpName").Value;
            }
        }
        else
        {
          this.DS_GroupTableCode = "";
          this.DS_GroupName = "";
        }
      }
      catch (Exception)
      {
        // Any query error reaches the caller unchanged.
        throw;
      }
    }
    /// <summary>
    /// The check is keyed on the reason code U_RsnCode, not on the generated Code.
    /// </summary>
    public override bool CanDelete()
    {
      return QualityControlTools.GetDeletability(this.Token, ObjectTypes.ComplaintReason, U_RsnCode);
    }


    #endregion

    #region Events
    /// <summary>
    /// Checks run in order: reason code, then group reporting, then code generation. Each failure
    /// throws a UDOException instead of returning false, so no code is generated for a record that
    /// fails validation.
    /// </summary>
    protected override bool BeforeAdd()
    {
      if (string.IsNullOrEmpty(this.U_RsnCode))
      {
        throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ComplaintReasonUDO_CodeNotDefined"),
       "CT_PF_ComplaintRsn");
      }

      if (!ValidateGroupReporting())
      {
        throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ComplaintReasonUDO_InvalidGroupReporterState"),
       "CT_PF_ComplaintGrp");
      }

      // The code comes from the generator for table CT_PF_OCRS; an empty result stops the add.
      string Code = new CylaLia.Core.DI.Tools.CodeGenerator("CT_PF_OCRS").GenerateCode(this.Token);
      if (string.IsNullOrEmpty(Code))
      {
        throw new UDOException(Translation.GetTranslatedMessage("CT_PF_UDO_CodeNotDefined"),
         "CT_PF_ComplaintRsn");

      }
      this.Code = Code;
      // Name always equals the generated Code here.
      this.Name = Code;

      return base.BeforeAdd();
    }

    /// <summary>
    /// Runs the same two checks as BeforeAdd, but keeps the Code and Name already loaded.
    /// </summary>
    protected override bool BeforeUpdate()
    {
      if (string.IsNullOrEmpty(this.U_RsnCode))
      {
        throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ComplaintReasonUDO_CodeNotDefined"),
       "CT_PF_ComplaintRsn");
      }

      if (!ValidateGroupReporting())
      {
        throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ComplaintReasonUDO_InvalidGroupReporterState"),
       "CT_PF_ComplaintGrp");
      }

      return base.BeforeUpdate();
    }

    #endregion

    #region Private methods
    /// <summary>
    /// Returns the first result column for the query "columnName from tableName where compareColumn
    /// = compareValue". It returns "" for any empty argument, for no matching row and for any
    /// exception, so a caller cannot tell a missing row from a failed query.
    /// </summary>
    private string GetValue(string tableName, string columnName, string compareColumn, string compareValue)
    {
      if (string.IsNullOrEmpty(tableName) || string.IsNullOrEmpty(columnName) || string.IsNullOrEmpty(compareColumn) || string.IsNullOrEmpty(compareValue))
      {
        return "";
      }

      try
      {
        QueryManager qmGroupName = new QueryManager();
        qmGroupName.SimpleTableName = tableName;
        qmGroupName.SetSimpleResultFields(new string[] { columnName });
        qmGroupName.SetSimpleWhereFields(new string[] { compareColumn });
        using (CTRecordset record = qmGroupName.ExecuteSimpleParameters(this.Token, new object[] { compareValue }))
          if (record.RecordCount == 0)
          {
            return "";
          }
          else
          {
            return record.Fields.Item(0).Value;
          }
      }
      catch 
      {
        return "";
      }
    }

    /// <summary>
    /// With no group code there is nothing to compare against, so the record passes. Example:
    /// U_Customer = "Y" while the group's U_Customer = "N" gives false. Flags not equal to "Y" are
    /// not checked. If the group does not exist, GetValue returns "", so any flag set to "Y" fails,
    /// while a record with no flags set still passes.
    /// </summary>
    private bool ValidateGroupReporting()
    {
      if (string.IsNullOrEmpty(this.U_GrpCode))
      {
        return true;
      }

      if (this.U_Customer == "Y" && GetValue("@CT_PF_OCGR", "U_Customer", "U_GrpCode", this.U_GrpCode) != "Y")
      {
        return false;
      }

      if (this.U_Supplier == "Y" && GetValue("@CT_PF_OCGR", "U_Supplier", "U_GrpCode", this.U_GrpCode) != "Y")
      {
        return false;
      }

      if (this.U_Internal == "Y" && GetValue("@CT_PF_OCGR", "U_Internal", "U_GrpCode", this.U_GrpCode) != "Y")
      {
        return false;
      }

      return true;
    }
    #endregion
    #region Fields
    /// <summary>
    /// Each property below reads and writes the FieldDictionary entry of the same name, and
    /// converts the stored value to the property's type on read.
    /// </summary>
    public string Code
    {
      get
      {
        return this.FieldDictionary["Code"].Value;
      }
      set
      {
        this.FieldDictionary["Code"].Value = value;
      }
    }

    public string Canceled
    {
      get
      {
        return this.FieldDictionary["Canceled"].Value;
      }
      set
      {
        this.FieldDictionary["Canceled"].Value = value;
      }
    }

    public System.DateTime CreateDate
    {
      get
      {
        return this.FieldDictionary["CreateDate"].Value;
      }
      set
      {
        this.FieldDictionary["CreateDate"].Value = value;
      }
    }

    [TimeType]
    public System.DateTime CreateTime
    {
      get
      {
        return this.FieldDictionary["CreateTime"].Value;
      }
      set
      {
        this.FieldDictionary["CreateTime"].Value = value;
      }
    }

    public string DataSource
    {
      get
      {
        return this.FieldDictionary["DataSource"].Value;
      }
      set
      {
        this.FieldDictionary["DataSource"].Value = value;
      }
    }

    public int DocEntry
    {
      get
      {
        return this.FieldDictionary["DocEntry"].Value;
      }
      set
      {
        this.FieldDictionary["DocEntry"].Value = value;
      }
    }

    /// <summary>
    /// Display-only group name, filled by FillAllUserDataSource and never validated.
    /// </summary>
    public string DS_GroupName
    {
      get
      {
        return this.FieldDictionary["DS_GroupName"].Value;
      }
      set
      {
        this.FieldDictionary["DS_GroupName"].Value = value;
      }
    }

    public string DS_GroupTableCode
    {
      get
      {
        return this.FieldDictionary["DS_GroupTableCode"].Value;
      }
      set
      {
        this.FieldDictionary["DS_GroupTableCode"].Value = value;
      }
    }

    public int LogInst
    {
      get
      {
        return this.FieldDictionary["LogInst"].Value;
      }
      set
      {
        this.FieldDictionary["LogInst"].Value = value;
      }
    }

    public string Name
    {
      get
      {
        return this.FieldDictionary["Name"].Value;
      }
      set
      {
        this.FieldDictionary["Name"].Value = value;
      }
    }

    public string Object
    {
      get
      {
        return this.FieldDictionary["Object"].Value;
      }
      set
      {
        this.FieldDictionary["Object"].Value = value;
      }
    }

    public string Transfered
    {
      get
      {
        return this.FieldDictionary["Transfered"].Value;
      }
      set
      {
        this.FieldDictionary["Transfered"].Value = value;
      }
    }

    public System.DateTime UpdateDate
    {
      get
      {
        return this.FieldDictionary["UpdateDate"].Value;
      }
      set
      {
        this.FieldDictionary["UpdateDate"].Value = value;
      }
    }

    [TimeType]
    public System.DateTime UpdateTime
    {
      get
      {
        return this.FieldDictionary["UpdateTime"].Value;
      }
      set
      {
        this.FieldDictionary["UpdateTime"].Value = value;
      }
    }

    public int UserSign
    {
      get
      {
        return this.FieldDictionary["UserSign"].Value;
      }
      set
      {
        this.FieldDictionary["UserSign"].Value = value;
      }
    }

    /// <summary>
    /// Only the exact value "Y" triggers the customer check against the group.
    /// </summary>
    public string U_Customer
    {
      get
      {
        return this.FieldDictionary["U_Customer"].Value;
      }
      set
      {
        this.FieldDictionary["U_Customer"].Value = value;
      }
    }

    public string U_GrpCode
    {
      get
      {
        return this.FieldDictionary["U_GrpCode"].Value;
      }
      set
      {
        this.FieldDictionary["U_GrpCode"].Value = value;
      }
    }

    public string U_Internal
    {
      get
      {
        return this.FieldDictionary["U_Internal"].Value;
      }
      set
      {
        this.FieldDictionary["U_Internal"].Value = value;
      }
    }

    public string U_Remarks
    {
      get
      {
        return this.FieldDictionary["U_Remarks"].Value;
      }
      set
      {
        this.FieldDictionary["U_Remarks"].Value = value;
      }
    }

    /// <summary>
    /// Required by both BeforeAdd and BeforeUpdate, and used as the key for the deletability check.
    /// </summary>
    public string U_RsnCode
    {
      get
      {
        return this.FieldDictionary["U_RsnCode"].Value;
      }
      set
      {
        this.FieldDictionary["U_RsnCode"].Value = value;
      }
    }

    public string U_RsnName
    {
      get
      {
        return this.FieldDictionary["U_RsnName"].Value;
      }
      set
      {
        this.FieldDictionary["U_RsnName"].Value = value;
      }
    }

    /// <summary>
    /// Only the exact value "Y" triggers the supplier check against the group.
    /// </summary>
    public string U_Supplier
    {
      get
      {
        return this.FieldDictionary["U_Supplier"].Value;
      }
      set
      {
        this.FieldDictionary["U_Supplier"].Value = value;
      }
    }
    #endregion
  }
}
