/*
 * Wraps a SAP Business One DI API journal entry lines object: every property reads or writes the
 * matching member of the wrapped journalentries_lines field, and every setter carries PostSharp
 * detailed logging. SetCurrentLine and Add first call the wrapped object, then pass their own name
 * to Execute with OriginalSapObject. Disposal releases OriginalSapObject as a COM object and then
 * clears the field.
 */
namespace CylaLia.SAP
{
  using System;
  
  using SAPbobsCOM;
  
  using CylaLia.BaseLayer.DI;
  
  using CylaLia.SAP.BaseCom;
  
  using CylaLia.SAP.Common;
  using CylaLia.BaseLayer;
  using PostSharp;
  using PostSharp.Patterns.Diagnostics;

  internal partial class JournalEntries_LinesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.JournalEntries_Lines
  {
    public int ExposedTransNumber
    {
      get
      {
        return journalentries_lines.ExposedTransNumber;
      }
      [Log("detailed")]
      set
      {
        journalentries_lines.ExposedTransNumber = value;
      }
    }
    /// <summary>
    /// This property and the next two have only getters, so callers can read these values but
    /// cannot set them through this wrapper.
    /// </summary>
    public int DocumentArray
    {
      get
      {
        return journalentries_lines.DocumentArray;
      }
    }
    public int DocumentLine
    {
      get
      {
        return journalentries_lines.DocumentLine;
      }
    }
    public string CostElementCode
    {
      get
      {
        return journalentries_lines.CostElementCode;
      }
    }
    public int Cig
    {
      get
      {
        return journalentries_lines.Cig;
      }
      [Log("detailed")]
      set
      {
        journalentries_lines.Cig = value;
      }
    }
    public int Cup
    {
      get
      {
        return journalentries_lines.Cup;
      }
      [Log("detailed")]
      set
      {
        journalentries_lines.Cup = value;
      }
    }
    [Log("detailed")]
    public void SetCurrentLine(int LineNum)
    {
      journalentries_lines.SetCurrentLine(LineNum);
      // Execute is reached only after the wrapped SetCurrentLine has returned without throwing.
      Execute(OriginalSapObject, "SetCurrentLine");
    }
    [Log("detailed")]
    public void Add()
    {
      journalentries_lines.Add();
      Execute(OriginalSapObject, "Add");
    }
    [Log("detailed")]
    public override void DisposeImp()
    {
      CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
      // Clearing the field after release leaves the wrapper holding no reference to the released
      // COM object.
      OriginalSapObject = null;
    }
  }
}
