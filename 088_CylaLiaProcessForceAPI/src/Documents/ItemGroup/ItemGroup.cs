/*
 * Wraps one master-data record of the user-defined object CT_PF_OIGroup, stored in table
 * CT_PF_OIGR, as a bean whose properties read and write entries of the inherited FieldDictionary
 * by column name. The constructor registers the object code, table, master-data type and empty
 * child collections, and declares a calculated user data source, GroupName, which
 * FillAllUserDataSource fills on a form. Before an add or update, U_GrpCode must be non-empty and
 * free of a set of restricted characters, and an add also replaces Code and Name with a generated
 * code. CanDelete refuses deletion while rows of @CT_PF_IDT5 carry the same U_GrpCode, and it
 * shows a message box only on a UI connection.
 */
using System;
using System.Collections.Generic;


using CylaLia.Core;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;

using CylaLia.Core.UI.Tools;
using CylaLia.ProcessForce.API.Core;

using SAPbobsCOM;
using SAPbouiCOM;
using CylaLia.Core.Exceptions;
using static CylaLia.ProcessForce.API.Tools.ItemUtils;
using static CylaLia.ProcessForce.API.Queries.Query;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.Core.Translations;
using NLog;

using PostSharp.Patterns.Diagnostics;


namespace CylaLia.ProcessForce.API.Documents.ItemGroup
{
  [Log(AttributePriority = 1)]
  [RequireLicence(RequiredLicenceType.Base)]
  internal class ItemGroup : UDOBean, IItemGroup
  {
    /// <summary>
    /// None of these properties holds state of its own: each get and set goes straight to the
    /// FieldDictionary entry keyed by the column name, so the key string, not the property name,
    /// decides which column is read or written.
    /// </summary>
    public string Code
    {
      get
      {
        return FieldDictionary["Code"].Value;
      }
      set
      {
        FieldDictionary["Code"].Value = value;
      }
    }

    public string Name
    {
      get
      {
        return FieldDictionary["Name"].Value;
      }
      set
      {
        FieldDictionary["Name"].Value = value;
      }
    }

    public int DocEntry
    {
      get
      {
        return FieldDictionary["DocEntry"].Value;
      }
      set
      {
        FieldDictionary["DocEntry"].Value = value;
      }
    }

    public string Canceled
    {
      get
      {
        return FieldDictionary["Canceled"].Value;
      }
      set
      {
        FieldDictionary["Canceled"].Value = value;
      }
    }

    public string Object
    {
      get
      {
        return FieldDictionary["Object"].Value;
      }
      set
      {
        FieldDictionary["Object"].Value = value;
      }
    }

    public int LogInst
    {
      get
      {
        return FieldDictionary["LogInst"].Value;
      }
      set
      {
        FieldDictionary["LogInst"].Value = value;
      }
    }

    public int UserSign
    {
      get
      {
        return FieldDictionary["UserSign"].Value;
      }
      set
      {
        FieldDictionary["UserSign"].Value = value;
      }
    }

    public string Transfered
    {
      get
      {
        return FieldDictionary["Transfered"].Value;
      }
      set
      {
        FieldDictionary["Transfered"].Value = value;
      }
    }

    public DateTime CreateDate
    {
      get
      {
        return FieldDictionary["CreateDate"].Value;
      }
      set
      {
        FieldDictionary["CreateDate"].Value = value;
      }
    }

    /// <summary>
    /// CreateTime carries the TimeType attribute, which marks it as a time value; CreateDate,
    /// though also a DateTime, does not carry it.
    /// </summary>
    [CylaLia.Core.DI.Attributes.TimeType]
    public DateTime CreateTime
    {
      get
      {
        return FieldDictionary["CreateTime"].Value;
      }
      set
      {
        FieldDictionary["CreateTime"].Value = value;
      }
    }

    public DateTime UpdateDate
    {
      get
      {
        return FieldDictionary["UpdateDate"].Value;
      }
      set
      {
        FieldDictionary["UpdateDate"].Value = value;
      }
    }

    [CylaLia.Core.DI.Attributes.TimeType]
    public DateTime UpdateTime
    {
      get
      {
        return FieldDictionary["UpdateTime"].Value;
      }
      set
      {
        FieldDictionary["UpdateTime"].Value = value;
      }
    }

    public string DataSource
    {
      get
      {
        return FieldDictionary["DataSource"].Value;
      }
      set
      {
        FieldDictionary["DataSource"].Value = value;
      }
    }

    public string U_GrpCode
    {
      get
      {
        return FieldDictionary["U_GrpCode"].Value;
      }
      set
      {
        FieldDictionary["U_GrpCode"].Value = value;
      }
    }

    public string U_GrpName
    {
      get
      {
        return FieldDictionary["U_GrpName"].Value;
      }
      set
      {
        FieldDictionary["U_GrpName"].Value = value;
      }
    }

    public string U_ProdOrders
    {
      get
      {
        return FieldDictionary["U_ProdOrders"].Value;
      }
      set
      {
        FieldDictionary["U_ProdOrders"].Value = value;
      }
    }

    public string U_GGrpCode
    {
      get
      {
        return FieldDictionary["U_GGrpCode"].Value;
      }
      set
      {
        FieldDictionary["U_GGrpCode"].Value = value;
      }
    }

    public string U_ShipDoc
    {
      get
      {
        return FieldDictionary["U_ShipDoc"].Value;
      }
      set
      {
        FieldDictionary["U_ShipDoc"].Value = value;
      }
    }

    public string U_PickLists
    {
      get
      {
        return FieldDictionary["U_PickLists"].Value;
      }
      set
      {
        FieldDictionary["U_PickLists"].Value = value;
      }
    }

    public string U_MSDS
    {
      get
      {
        return FieldDictionary["U_MSDS"].Value;
      }
      set
      {
        FieldDictionary["U_MSDS"].Value = value;
      }
    }

    public string U_PurOrders
    {
      get
      {
        return FieldDictionary["U_PurOrders"].Value;
      }
      set
      {
        FieldDictionary["U_PurOrders"].Value = value;
      }
    }

    public string U_Returns
    {
      get
      {
        return FieldDictionary["U_Returns"].Value;
      }
      set
      {
        FieldDictionary["U_Returns"].Value = value;
      }
    }

    public string U_Other
    {
      get
      {
        return FieldDictionary["U_Other"].Value;
      }
      set
      {
        FieldDictionary["U_Other"].Value = value;
      }
    }

    public string U_Remarks
    {
      get
      {
        return FieldDictionary["U_Remarks"].Value;
      }
      set
      {
        FieldDictionary["U_Remarks"].Value = value;
      }
    }
    /// <summary>
    /// Read-only and not stored: a null or empty U_GrpCode returns "" without touching the
    /// database, and any other value runs the lookup with the current Token on every read, with no
    /// caching.
    /// </summary>
    public string GroupName
    {
      get
      {
        if (string.IsNullOrEmpty(U_GrpCode))
          return "";

        return CylaLia.ProcessForce.API.Tools.ItemUtils.ItemDetails.GetItemGroupGroupName(Token, U_GrpCode);
      }
    }


    /// <summary>
    /// NewMechanism is set before the rest of the setup, and the child collections are empty
    /// because this object has no child tables. UDOCode and TableName are used later, by exceptions
    /// and by code generation in BeforeAdd.
    /// </summary>
    public ItemGroup()
    {
      NewMechanism = true;

      // Additional initializations
      DocumentType = UDOTypes.MasterData;
      Childs = new System.Collections.Generic.Dictionary<string, ChildBeans>();
      ChildDictionary = new System.Collections.Generic.Dictionary<string, string>();
      this.UDOCode = "CT_PF_OIGroup";
      this.TableName = "CT_PF_OIGR";

      //Calculated Fields
      UDSDeclaration.Add(new UDSDeclaration("GroupName", "GroupName", typeof(string)));

      //Events
      ValueChanged += OnValueChanged;
    }

    private void OnValueChanged(object sender, PropertyChangedEventArgs eventArgs)
    {
      switch (eventArgs.PropertyName)
      {
        default:
          break;
      }
    }

    /// <summary>
    /// Returns true when any restricted character appears anywhere in the code: "A*1" gives
    /// IndexOfAny 1 and returns true, while "AB-1" gives -1 and returns false. A null code would
    /// throw here, so both callers reject null or empty first.
    /// </summary>
    private bool CheckCodeAgainstSpecificCharacters(string code)
    {
      var specificCharacters = new char[] { '*', '{', '}', '!', '^', '=', '<', '>', '?', '|', '%' }; //Restriction on special characters

      return code.IndexOfAny(specificCharacters) != -1;
    }

    /// <summary>
    /// Looks up the group name for U_GGrpCode and writes it into the form's GroupName user data
    /// source. Any exception from the query or from SetUDSValue is rethrown to the caller
    /// unchanged.
    /// </summary>
    public override void FillAllUserDataSource(Form frm)
    {

      try
      {
        string CalcGroupName = Queries.Query.ItemDetailsQueries.GetGroupGroupName(Token, U_GGrpCode);
        FormTools.SetUDSValue(frm, "GroupName", CalcGroupName);
      }
      catch (Exception ex)
      {
        throw;
      }

    }

    /// <summary>
    /// The empty check runs before the character check, so the character check never receives null.
    /// Next, a code is generated for the table, and an empty result aborts the add. Code and Name
    /// both take the generated value, overwriting anything the caller set, and the base method runs
    /// last so that it sees them filled.
    /// </summary>
    protected override bool BeforeAdd()
    {
      if (string.IsNullOrEmpty(U_GrpCode))
      {
        throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ItemGroupCodeFill"), this.UDOCode);
      }
      else if (CheckCodeAgainstSpecificCharacters(U_GrpCode))
      {
        throw new UDOException(Translation.GetTranslatedMessage("CT_PF_GroupCodeContainsForbiddenChars"), this.UDOCode);
      }

      string newCode = codeGenerator.GenerateCode(Token, TableName);
      if (String.IsNullOrEmpty(newCode))
        throw new UDOException("The code value could not be generated.", UDOCode);

      Code = newCode;
      Name = newCode;

      return base.BeforeAdd();
    }

    /// <summary>
    /// Runs the same two U_GrpCode checks as BeforeAdd but leaves Code and Name untouched, so an
    /// update keeps the keys produced at add time.
    /// </summary>
    protected override bool BeforeUpdate()
    {
      if (string.IsNullOrEmpty(U_GrpCode))
      {
        throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ItemGroupCodeFill"), this.UDOCode);
      }
      else if (CheckCodeAgainstSpecificCharacters(U_GrpCode))
      {
        throw new UDOException(Translation.GetTranslatedMessage("CT_PF_GroupCodeContainsForbiddenChars"), this.UDOCode);
      }

      return base.BeforeUpdate();
    }

    public override bool CanDelete()
    {
      //check if any group use this group 
      try
      {
        // Builds a select of Code from @CT_PF_IDT5 where U_GrpCode equals this record's U_GrpCode,
        // with the value passed as a parameter. Zero rows allows deletion; one or more rows shows
        // a message and returns false. The recordset is disposed by using on both paths.
        QueryManager queryManager = new QueryManager();
        queryManager.SimpleTableName = "@CT_PF_IDT5";
        queryManager.SetSimpleResultFields(new string[] { "Code" });
        queryManager.SetSimpleWhereFields(new string[] { "U_GrpCode" });
        using (CTRecordset rs = queryManager.ExecuteSimpleParameters(Token, new object[] { U_GrpCode }))
        {
          if (rs.RecordCount == 0)
          {
            return true;
          }
          else
          {
            AppMessageBox(Translation.GetTranslatedMessage("CT_PF_ItemGroupCanNotBeUsedByAnyGroup"));
          }
        }
      }
      catch (Exception ex)
      {
        // Any failure is registered and the method returns false, so a query error blocks deletion
        // instead of allowing it.
        ExceptionHandler.RegisterError(ex.Message, true, ex);

        return false;
      }
      return false;
    }

    /// <summary>
    /// Tells the user in a message box when the client is there; a DI connection shows nothing.
    /// </summary>
    private static void AppMessageBox(string message)
    {
      // The message appears only when the connection type is UIDI and an Application object
      // exists. Otherwise the text is dropped silently, and the caller's result, such as false
      // from CanDelete, is unchanged.
      if (CylaLia.Core.Connection.ConnectionHolder.ConType == CylaLia.Core.Connection.ConnectionType.UIDI && CylaLia.Core.Connection.ConnectionHolder.Application != null)
        CylaLia.Core.Connection.ConnectionHolder.Application.MessageBox(message);
    }
  }
}
