/*
 * Wraps an SAP Business One DI API WebClientRecentActivityParamsCollection COM object behind the
 * CylaLia.BaseLayer.DI interface. Count and the XML methods pass straight through to the wrapped
 * object. Item and Add instead wrap each returned element with Wrapper.GetWrapper, record a
 * dispose descriptor in the inherited disposables list, and then call the base Execute with the
 * method name. The wrapped object is set by the constructor, can be replaced through
 * SetOriginalSapObject, and is released and cleared in DisposeImp, after which any member that
 * touches it fails on null.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
  [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof (SAPbobsCOM.WebClientRecentActivityParamsCollection))]
  internal class WebClientRecentActivityParamsCollectionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WebClientRecentActivityParamsCollection, IBaseSap
  {
    private SAPbobsCOM.WebClientRecentActivityParamsCollection webclientrecentactivityparamscollection;
    /// <summary>
    /// Token is only stored and returned; nothing in this class reads it.
    /// </summary>
    private string token;

    public SAPbobsCOM.WebClientRecentActivityParamsCollection OriginalSapObject
    {
      get
      {
        return this.webclientrecentactivityparamscollection;
      }
      private set
      {
        this.webclientrecentactivityparamscollection = value;
      }
    }

    public WebClientRecentActivityParamsCollectionSap(
      SAPbobsCOM.WebClientRecentActivityParamsCollection __webclientrecentactivityparamscollection)
    {
      this.webclientrecentactivityparamscollection = __webclientrecentactivityparamscollection;
    }

    public string Token
    {
      get
      {
        return this.token;
      }
      set
      {
        this.token = value;
      }
    }

    public int Count
    {
      get
      {
        return this.webclientrecentactivityparamscollection.Count;
      }
    }

    public CylaLia.BaseLayer.DI.WebClientRecentActivityParams Item(
      object vtIndex)
    {
      // The element is wrapped with this collection as its parent, and the descriptor below keeps
      // a lambda that calls Item again with the same vtIndex so the raw element can be fetched
      // later.
      dynamic wrapper = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientRecentActivityParams>(this.webclientrecentactivityparamscollection.Item(vtIndex), this);
      this.disposables.Add(new DisposeDecriptor()
      {
        BaseObject = (object) wrapper,
        GetOriginSAPValueMethod = (System.Func<object>) (() => this.webclientrecentactivityparamscollection.Item(vtIndex)),
        NameMethod = nameof (Item)
      });
      this.Execute(this.OriginalSapObject, "Item");
      return wrapper;
    }

    public CylaLia.BaseLayer.DI.WebClientRecentActivityParams Add()
    {
      dynamic wrapper = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientRecentActivityParams>(this.webclientrecentactivityparamscollection.Add(), this);
      this.disposables.Add(new DisposeDecriptor()
      {
        BaseObject = (object) wrapper,
        GetOriginSAPValueMethod = (System.Func<object>) (() => this.webclientrecentactivityparamscollection.Add()),
        NameMethod = nameof (Add)
      });
      this.Execute(this.OriginalSapObject, "Add");
      return wrapper;
    }

    public void ToXMLFile(string bstrFileName)
    {
      this.webclientrecentactivityparamscollection.ToXMLFile(bstrFileName);
      this.Execute(this.OriginalSapObject, "ToXMLFile");
    }

    public string ToXMLString()
    {
      return this.webclientrecentactivityparamscollection.ToXMLString();
    }

    public string GetXMLSchema()
    {
      string xmlSchema = this.webclientrecentactivityparamscollection.GetXMLSchema();
      return xmlSchema;
    }

    public override void DisposeImp()
    {
      // The COM reference is released first, then the field is cleared so the released object is
      // not used again.
      Memory.ReleaseCOMObject(this.OriginalSapObject);
      this.OriginalSapObject = (SAPbobsCOM.WebClientRecentActivityParamsCollection) null;
    }

    public override object GetOriginalSapObject()
    {
      return this.webclientrecentactivityparamscollection;
    }

    public override void SetOriginalSapObject(object newObject)
    {
      // The dynamic conversion is checked at run time, so an object of another type throws here
      // rather than failing to compile.
      this.webclientrecentactivityparamscollection = (dynamic) newObject;
    }

    public System.Collections.IEnumerator GetEnumerator()
    {
        // Enumeration is not offered, so elements are reachable only through Item and Add.
        throw new System.NotSupportedException();
    }
  }
}
