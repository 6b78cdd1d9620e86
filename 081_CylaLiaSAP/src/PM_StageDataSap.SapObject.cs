/*
 * Wraps a dynamically typed stage-data object, forwarding XML loading to it and releasing
 * OriginalSapObject on disposal.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using System;

namespace CylaLia.SAP
{
  internal partial class PM_StageDataSap : BaseCOMBridge, PM_StageData
  {
    public void FromXMLString(string bstrXML)
    {
      pm_stagedata.FromXMLString(bstrXML);
      Execute(OriginalSapObject, "FromXMLString");
    }

    public override void DisposeImp()
    {
      Memory.ReleaseCOMObject(OriginalSapObject);
      OriginalSapObject = null;
    }

    public override object GetOriginalSapObject()
    {
      return pm_stagedata;
    }

    public override void SetOriginalSapObject(object newObject)
    {
      // Casting to dynamic binds FromXMLString at run time, so a missing member fails only when
      // called.
      pm_stagedata = (dynamic) newObject;
    }
  }
}
