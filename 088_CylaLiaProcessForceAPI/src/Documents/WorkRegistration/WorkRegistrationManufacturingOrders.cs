/*
 * Represents manufacturing-order lines under a work registration, with each stored field tracking
 * its own changes. When RaiseEvents is on, a changed value sets NeedUpdate and raises that field's
 * event. Display-only properties, registered in InitChild, compute the row number, an operation
 * code looked up by document entry, routing code and routing operation code, and that operation's
 * name. Before a line is added or updated, it copies the parent registration's Code into
 * U_WorkRegCode. IsRowFilled uses the same three-key condition that the operation lookup checks
 * before it queries.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Tools;

namespace CylaLia.ProcessForce.API.Documents.WorkRegistration
{
  internal class WorkRegistrationManufacturingOrders : ChildBeans, IWorkRegistrationManufacturingOrders, IUDOChildBean, IEnumerable<IWorkRegistrationManufacturingOrders>
  {
    private int _lineId;
    private int _logInst;
    private int _u_DocEntry;
    private int _u_RtgOprCode;

    /// <summary>
    /// CurrentPos is zero-based, so the row at position 0 shows "1".
    /// </summary>
    public string DsRowNum => (CurrentPos + 1).ToString();

    public string DS_OprCode
    {
      get
      {
        // The query is skipped unless all three keys are usable. For example, U_DocEntry 5 with
        // U_RtgOprCode 0 returns an empty code without touching the database.
        if ((U_DocEntry <= 0) || string.IsNullOrEmpty(U_RtgCode) || (U_RtgOprCode <= 0))
          return string.Empty;
        try
        {
          QueryManager query = new QueryManager();
          query.SimpleTableName = "@CT_PF_MOR12";
          query.SetSimpleResultFields(new string[] { "U_OprCode" });
          query.SetSimpleWhereFields(new string[] { "DocEntry", "U_RtgCode", "U_RtgOprCode" });
          // The parameter values are passed in the same order as the where fields set just above,
          // which is how they are matched to DocEntry, U_RtgCode and U_RtgOprCode.
          using (CTRecordset recordset = query.ExecuteSimpleParameters(Token, new object[] { U_DocEntry, U_RtgCode, U_RtgOprCode }))
          {
            // When no routing operation row matches the keys, the result is an empty code rather
            // than an error.
            if (recordset.RecordCount == 0)
              return "";
            return recordset.Fields.Item("U_OprCode").Value;
          }
        }
        catch (Exception)
        {
          // Any failure while building or running the query is turned into an empty code, so
          // callers never see an exception from this property.
          return string.Empty;
        }
      }
    }

    /// <summary>
    /// DS_OprCode is read twice here, once to test it and once to pass it on, so a single read of
    /// the name can run the lookup query twice.
    /// </summary>
    public string DS_OprName => !string.IsNullOrEmpty(DS_OprCode) ? ItemUtils.Technology.GetOperationName(Token, DS_OprCode) : string.Empty;

    public string DS_MorDocEntry
    {
      // A zero entry is shown as blank rather than "0".
      get => U_DocEntry != 0 ? U_DocEntry.ToString() : string.Empty;
      set
      {
        try
        {
          // Text such as "12" gives 12. Text that cannot be converted, such as "abc", lands in the
          // catch and resets the entry to 0, which makes the row count as unfilled.
          U_DocEntry = Convert.ToInt32(value);
        }
        catch (Exception)
        {
          U_DocEntry = 0;
        }
      }
    }

    private string _code = string.Empty;
    private string _object = string.Empty;
    private string _u_RtgCode = string.Empty;
    private string _u_WorkRegCode = string.Empty;

    public WorkRegistrationManufacturingOrders(bool master)
        : base(master)
    {
    }

    public WorkRegistrationManufacturingOrders(ChildBeans childBeans)
        : base(childBeans)
    {
    }

    public WorkRegistrationManufacturingOrders(bool master, IUDOBean masterbean) : base(master, masterbean)
    {
    }

    public override bool BeforeAdd()
    {
      // The parent registration's code is stamped on the line before the base add runs, so the
      // stored line carries its header's key.
      U_WorkRegCode = (BaseUdo as IWorkRegistration).Code;
      return base.BeforeAdd();
    }

    public override bool BeforeUpdate()
    {
      // Repeats the stamp on update, so the line follows the header's code.
      U_WorkRegCode = (BaseUdo as IWorkRegistration).Code;
      return base.BeforeUpdate();
    }

    public override void InitChild()
    {
      // Exposes the four computed properties to the form under the given names; they have no
      // backing fields and are recomputed on each read.
      List_DynamicFields.Add("DsRowNum", "RowNoMOrDs");
      List_DynamicFields.Add("DS_OprCode", "OprCodeDs");
      List_DynamicFields.Add("DS_OprName", "OprNameDs");
      List_DynamicFields.Add("DS_MorDocEntry", "MorDcEDs");
    }

    public override bool IsRowFilled()
    {
      bool result;
      // A line is filled only with a positive document entry, a non-empty routing code and a
      // positive routing operation code; any one missing makes it false.
      if (U_DocEntry > 0)
        result = (!string.IsNullOrEmpty(U_RtgCode) && (U_RtgOprCode > 0)) ? true : false;
      else
        result = false;
      return result;
    }

    public event EventHandler CodeChanged;

    public string Code
    {
      get => _code;
      set
      {
        // Assigning an equal value changes nothing. When RaiseEvents is off, a new value is stored
        // but NeedUpdate stays as it was and no event fires. All the setters below follow this
        // pattern.
        if (_code != value)
        {
          _code = value;
          if (RaiseEvents)
          {
            NeedUpdate = true;
          }
          if (CodeChanged != null && RaiseEvents)
          {
            CodeChanged(this, EventArgs.Empty);
          }
        }
      }
    }

    public event EventHandler LineIdChanged;

    public int LineId
    {
      get => _lineId;
      set
      {
        if (_lineId != value)
        {
          _lineId = value;
          if (RaiseEvents)
          {
            NeedUpdate = true;
          }
          if (LineIdChanged != null && RaiseEvents)
          {
            LineIdChanged(this, EventArgs.Empty);
          }
        }
      }
    }

    public event EventHandler ObjectChanged;

    public string Object
    {
      get => _object;
      set
      {
        if (_object != value)
        {
          _object = value;
          if (RaiseEvents)
          {
            NeedUpdate = true;
          }
          if (ObjectChanged != null && RaiseEvents)
          {
            ObjectChanged(this, EventArgs.Empty);
          }
        }
      }
    }

    public event EventHandler LogInstChanged;

    public int LogInst
    {
      get => _logInst;
      set
      {
        if (_logInst != value)
        {
          _logInst = value;
          if (RaiseEvents)
          {
            NeedUpdate = true;
          }
          if (LogInstChanged != null && RaiseEvents)
          {
            LogInstChanged(this, EventArgs.Empty);
          }
        }
      }
    }

    public event EventHandler U_DocEntryChanged;

    public int U_DocEntry
    {
      get => _u_DocEntry;
      set
      {
        if (_u_DocEntry != value)
        {
          // Changing the entry changes the keys that DS_OprCode and IsRowFilled depend on.
          _u_DocEntry = value;
          if (RaiseEvents)
          {
            NeedUpdate = true;
          }
          if (U_DocEntryChanged != null && RaiseEvents)
          {
            U_DocEntryChanged(this, EventArgs.Empty);
          }
        }
      }
    }

    public event EventHandler U_RtgCodeChanged;

    public string U_RtgCode
    {
      get => _u_RtgCode;
      set
      {
        if (_u_RtgCode != value)
        {
          _u_RtgCode = value;
          if (RaiseEvents)
          {
            NeedUpdate = true;
          }
          if (U_RtgCodeChanged != null && RaiseEvents)
          {
            U_RtgCodeChanged(this, EventArgs.Empty);
          }
        }
      }
    }

    public event EventHandler U_RtgOprCodeChanged;

    public int U_RtgOprCode
    {
      get => _u_RtgOprCode;
      set
      {
        if (_u_RtgOprCode != value)
        {
          _u_RtgOprCode = value;
          if (RaiseEvents)
          {
            NeedUpdate = true;
          }
          if (U_RtgOprCodeChanged != null && RaiseEvents)
          {
            U_RtgOprCodeChanged(this, EventArgs.Empty);
          }
        }
      }
    }

    public event EventHandler U_WorkRegCodeChanged;

    public string U_WorkRegCode
    {
      get => _u_WorkRegCode;
      set
      {
        if (_u_WorkRegCode != value)
        {
          _u_WorkRegCode = value;
          if (RaiseEvents)
          {
            NeedUpdate = true;
          }
          if (U_WorkRegCodeChanged != null && RaiseEvents)
          {
            U_WorkRegCodeChanged(this, EventArgs.Empty);
          }
        }
      }
    }

    public System.Collections.Generic.IEnumerator<IWorkRegistrationManufacturingOrders> GetEnumerator()
    {
      IEnumerator<IWorkRegistrationManufacturingOrders> enumerator;
      // The returned enumerator walks the rows held by this collection.
      enumerator = new ChildBeansEnum<IWorkRegistrationManufacturingOrders>(this);
      return enumerator;
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      // The non-generic enumerator delegates to the generic one, so both walk the rows the same
      // way.
      return GetEnumerator();
    }
  }
}
