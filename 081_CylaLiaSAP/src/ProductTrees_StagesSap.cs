/*
 * Wraps a SAP Business One product tree stage collection behind the CylaLia.BaseLayer.DI interface
 * of the same name. Property reads and writes pass straight to the held COM object. Add, Delete
 * and SetCurrentLine first call the COM method, then hand the object and the method name to the
 * inherited Execute.
 */
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;

namespace CylaLia.SAP
{
  [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ProductTrees_Stages))]
  internal class ProductTrees_StagesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ProductTrees_Stages, System.IDisposable, IBaseSap
  {
    private  SAPbobsCOM.ProductTrees_Stages producttrees_stages = default;
    private string token=default(string);

    public SAPbobsCOM.ProductTrees_Stages OriginalSapObject { get => producttrees_stages; private set=>producttrees_stages=value; }

    public ProductTrees_StagesSap(SAPbobsCOM.ProductTrees_Stages __producttrees_stages)
    {
      producttrees_stages = __producttrees_stages;
    }

    /// <summary>
    /// The token is only stored in this wrapper and is never passed to the COM object.
    /// </summary>
    public string Token { get => token; set => token = value; }
    /// <summary>
    /// These three are read-only here and reflect the COM object's current state.
    /// </summary>
    public int Count { get => producttrees_stages.Count; }
    public string Father { get => producttrees_stages.Father; }
    public int StageID { get => producttrees_stages.StageID; }
    public int SequenceNumber { get => producttrees_stages.SequenceNumber; set => producttrees_stages.SequenceNumber = value; }
    public int StageEntry { get => producttrees_stages.StageEntry; set => producttrees_stages.StageEntry = value; }
    public string Name { get => producttrees_stages.Name; set => producttrees_stages.Name = value; }
    public double WaitingDays { get => producttrees_stages.WaitingDays; set => producttrees_stages.WaitingDays = value; }

    public void Add()
    {
      producttrees_stages.Add();
      Execute(OriginalSapObject, nameof(Add));
    }

    public void Delete()
    {
      producttrees_stages.Delete();
      Execute(OriginalSapObject, nameof(Delete));
    }

    public void SetCurrentLine(int LineNum)
    {
      producttrees_stages.SetCurrentLine(LineNum);
      Execute(OriginalSapObject, nameof(SetCurrentLine));
    }

    public override void DisposeImp()
    {
      // The reference is cleared after release, so GetOriginalSapObject returns null from then on.
      Common.Memory.ReleaseCOMObject(OriginalSapObject);
      OriginalSapObject = null;
    }

    public override object GetOriginalSapObject()
    {
      return producttrees_stages;
    }
    public override void SetOriginalSapObject(object newObject)
    {
      // The dynamic cast defers the type check to run time, so an object of another type fails on
      // assignment rather than at compile time.
      producttrees_stages = (dynamic)newObject;
    }
  }
}
