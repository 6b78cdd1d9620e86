/*
 * Represents the defect rows of a quality control test as a child collection whose values are read
 * and written by key through FieldDictionary. InitChild declares two extra string fields,
 * DS_DefTableCode and DS_DefName, along with a row number key, before running the base setup. A
 * row counts as filled only when it has a defect code. Enumeration hands out each row through the
 * IQualityControlTestDefects interface.
 */
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2
{
  internal class QualityControlTestDefects : ChildBeans, IQualityControlTestDefects
  {
    /// <summary>
    /// All three constructors only forward their argument (the master flag, another ChildBeans, or
    /// a master bean) to ChildBeans and add no setup of their own.
    /// </summary>
    public QualityControlTestDefects(bool master) : base(master) { }

    public QualityControlTestDefects(ChildBeans childBeans) : base(childBeans) { }
    public QualityControlTestDefects(bool master, IUDOBean masterbean) : base(master, masterbean)
    { }
    public override void InitChild()
    {
      try
      {
        // Each UDSDeclaration pairs a property key in FieldDictionary with a short second key,
        // both typed string; despite its variable name, this one declares DS_DefTableCode.
        var docEntryUDS = new UDSDeclaration("DS_DefTableCode", "DefTCDs", typeof(string));
        UDSDeclaration.Add(docEntryUDS);
        var lineIdUDS = new UDSDeclaration("DS_DefName", "DefNmDs", typeof(string));
        UDSDeclaration.Add(lineIdUDS);
        // Sets the row number key for these extra declarations to "DefRowDs".
        RowNumUDS = "DefRowDs";
        // Called last, so both declarations and RowNumUDS are already set when the base
        // initialisation runs.
        base.InitChild();
      }
      catch
      {
        // The bare throw rethrows the same exception with its stack trace intact, so callers see
        // the original failure; every try/catch in this class works the same way.
        throw;
      }
    }

    public override bool IsRowFilled()
    {
      try
      {
        // Only the defect code decides: a row with DS_DefTableCode or DS_DefName set but U_DefCode
        // null or "" still counts as empty.
        return !string.IsNullOrEmpty(U_DefCode);
      }
      catch
      {
        throw;
      }
    }

    public int DocEntry
    {
      get
      {
        try
        {
          // Each property uses the FieldDictionary key that matches its own name and returns the
          // stored Value directly as the declared type.
          return FieldDictionary["DocEntry"].Value;
        }
        catch
        {
          throw;
        }
      }
      set
      {
        try
        {
          FieldDictionary["DocEntry"].Value = value;
        }
        catch
        {
          throw;
        }
      }
    }
    public int LineId
    {
      get
      {
        try
        {
          return FieldDictionary["LineId"].Value;
        }
        catch
        {
          throw;
        }
      }
      set
      {
        try
        {
          FieldDictionary["LineId"].Value = value;
        }
        catch
        {
          throw;
        }
      }
    }
    public int VisOrder
    {
      get
      {
        try
        {
          return FieldDictionary["VisOrder"].Value;
        }
        catch
        {
          throw;
        }
      }
      set
      {
        try
        {
          FieldDictionary["VisOrder"].Value = value;
        }
        catch
        {
          throw;
        }
      }
    }
    public string Object
    {
      get
      {
        try
        {
          return FieldDictionary["Object"].Value;
        }
        catch
        {
          throw;
        }
      }
      set
      {
        try
        {
          FieldDictionary["Object"].Value = value;
        }
        catch
        {
          throw;
        }
      }
    }
    public int LogInst
    {
      get
      {
        try
        {
          return FieldDictionary["LogInst"].Value;
        }
        catch
        {
          throw;
        }
      }
      set
      {
        try
        {
          FieldDictionary["LogInst"].Value = value;
        }
        catch
        {
          throw;
        }
      }
    }
    public int U_QcTestNo
    {
      get
      {
        try
        {
          return FieldDictionary["U_QcTestNo"].Value;
        }
        catch
        {
          throw;
        }
      }
      set
      {
        try
        {
          FieldDictionary["U_QcTestNo"].Value = value;
        }
        catch
        {
          throw;
        }
      }
    }
    /// <summary>
    /// IsRowFilled tests this value, so it marks whether a row holds a defect.
    /// </summary>
    public string U_DefCode
    {
      get
      {
        try
        {
          return FieldDictionary["U_DefCode"].Value;
        }
        catch
        {
          throw;
        }
      }
      set
      {
        try
        {
          FieldDictionary["U_DefCode"].Value = value;
        }
        catch
        {
          throw;
        }
      }
    }

    /// <summary>
    /// This key and DS_DefName exist in FieldDictionary through the declarations added in
    /// InitChild.
    /// </summary>
    public string DS_DefTableCode
    {
      get
      {
        try
        {
          return FieldDictionary["DS_DefTableCode"].Value;
        }
        catch
        {
          throw;
        }
      }
      set
      {
        try
        {
          FieldDictionary["DS_DefTableCode"].Value = value;
        }
        catch
        {
          throw;
        }
      }
    }

    public string DS_DefName
    {
      get
      {
        try
        {
          return FieldDictionary["DS_DefName"].Value;
        }
        catch
        {
          throw;
        }
      }
      set
      {
        try
        {
          FieldDictionary["DS_DefName"].Value = value;
        }
        catch
        {
          throw;
        }
      }
    }
    #region Enumerator
    /// <summary>
    /// Hides the base GetEnumerator so that foreach over this collection yields
    /// IQualityControlTestDefects items.
    /// </summary>
    public new IEnumerator<IQualityControlTestDefects> GetEnumerator()
    {
      try
      {
        return new ChildBeansEnum<IQualityControlTestDefects>(this);
      }
      catch
      {
        throw;
      }
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      try
      {
        // The non-generic interface call forwards to the typed enumerator, so both ways of
        // iterating walk the same rows.
        return GetEnumerator();
      }
      catch
      {
        throw;
      }
    }
    #endregion
  }
}
