/*
 * Exposes one SAPbobsCOM.WorkflowTaskNote COM object through the WorkflowTaskNote interface,
 * forwarding its read-only properties and XML calls to the wrapped instance. The file export and
 * both imports then pass the same object and the method name to the inherited Execute. Every
 * member shares the wrapped reference, which SetOriginalSapObject can replace and DisposeImp
 * releases.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
  [Wraps(WrapperType = typeof(SAPbobsCOM.WorkflowTaskNote))]
  class WorkflowTaskNoteSap : BaseCOMBridge, WorkflowTaskNote
  {
    private SAPbobsCOM.WorkflowTaskNote workflowtasknote;
    public SAPbobsCOM.WorkflowTaskNote OriginalSapObject {
      get { return workflowtasknote; }
      private set { workflowtasknote = value; }
    }
    public WorkflowTaskNoteSap(SAPbobsCOM.WorkflowTaskNote __workflowtasknote)
    {
      workflowtasknote = __workflowtasknote;
    }
    /// <summary>
    /// Held only in this wrapper; nothing here passes it to the SAP object.
    /// </summary>
    string token;
    public string Token {
      get { return token; }
      set { token = value; }
    }

    public int TaskID {
      get {
        return workflowtasknote.TaskID;
      }
    }

    public int LineId {
      get {
        return workflowtasknote.LineId;
      }
    }

    public string Note {
      get {
        return workflowtasknote.Note;
      }
    }

    public string Creator {
      get {
        return workflowtasknote.Creator;
      }
    }

    public DateTime NoteDate {
      get {
        return workflowtasknote.NoteDate;
      }
    }



    public void ToXMLFile(string bstrFileName)
        {
            workflowtasknote.ToXMLFile(bstrFileName);
            // Runs only after the COM call returns; if that call throws, Execute is skipped.
            Execute(OriginalSapObject, "ToXMLFile");
        }

    public string ToXMLString()
        {
            return workflowtasknote.ToXMLString();
        }

    public string GetXMLSchema()
        {
            return workflowtasknote.GetXMLSchema();
        }

    public void FromXMLFile(string bstrFileName)
        {
            workflowtasknote.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

    public void FromXMLString(string bstrXML)
        {
            workflowtasknote.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
    public override void DisposeImp()
    {
      try
      {
                CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
                // With the field cleared, any later member call on this wrapper dereferences null,
                // so no member may be used after disposal.
                OriginalSapObject = null;
      }
      catch (Exception)
      {
        throw;
      }
    }

    public override object GetOriginalSapObject()
    {
      try
      {
        return workflowtasknote;
      }
      catch (Exception)
      {
        throw;
      }
    }

    public override void SetOriginalSapObject(object newObject)
    {
      try
      {
                    // The dynamic conversion defers the type check to run time, so an object that
                    // is not a WorkflowTaskNote raises an exception, which the catch rethrows
                    // unchanged.
                    workflowtasknote = (dynamic)newObject;
      }
      catch (Exception)
      {
        throw;
      }
    }
  }
}
