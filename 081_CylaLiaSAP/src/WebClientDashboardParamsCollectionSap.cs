/*
 * Adapts an SAP Business One DI API WebClientDashboardParamsCollection COM object to the CylaLia
 * DI interface by forwarding each call to the held COM reference. Item and Add wrap each returned
 * element through Wrapper.GetWrapper with this bridge as parent and record it in the inherited
 * disposables list. Several members then pass the COM object and the member name to Execute. After
 * DisposeImp the reference is null, so forwarding members must not be called.
 */
namespace CylaLia.SAP
{
  using PostSharp.Patterns.Diagnostics;

  using CylaLia.BaseLayer;
  using CylaLia.BaseLayer.DI;
  using CylaLia.SAP.BaseCom;
  using CylaLia.SAP.Common;
  using CylaLia.SAP.Wrapper;
  using SAPbobsCOM;

  
  
  [Wraps(WrapperType = typeof(SAPbobsCOM.WebClientDashboardParamsCollection))]
  class WebClientDashboardParamsCollectionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WebClientDashboardParamsCollection
  {
    /// <summary>
    /// This is the COM reference that every forwarding member uses. DisposeImp clears it and
    /// SetOriginalSapObject replaces it.
    /// </summary>
    private SAPbobsCOM.WebClientDashboardParamsCollection webclientdashboardparamscollection;

    public SAPbobsCOM.WebClientDashboardParamsCollection OriginalSapObject
    {
      get { return webclientdashboardparamscollection; }
      private set
      {
        webclientdashboardparamscollection = value;
      }
    }

    public WebClientDashboardParamsCollectionSap(SAPbobsCOM.WebClientDashboardParamsCollection __webclientdashboardparamscollection)
    {
      webclientdashboardparamscollection = __webclientdashboardparamscollection;
    }


    public string Token { get ; set ; }
    /// <summary>
    /// The count is read from the COM object on each access and is not cached.
    /// </summary>
    public int Count => webclientdashboardparamscollection.Count;

    public CylaLia.BaseLayer.DI.WebClientDashboardParams Item(object vtIndex)
    {
      dynamic toReturn = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientDashboardParams>(webclientdashboardparamscollection.Item(vtIndex), this);
      // Records the wrapper with the name "Item" and a delegate that calls Item again with the
      // same index, so the raw element can be fetched anew.
      disposables.Add(new DisposeDecriptor
      {
        BaseObject = toReturn,
        GetOriginSAPValueMethod = () => { return webclientdashboardparamscollection.Item(vtIndex); },
        NameMethod = "Item"
      });
      Execute(this.OriginalSapObject, "Item");
      return toReturn;
    }

    public CylaLia.BaseLayer.DI.WebClientDashboardParams Add()
    {
      dynamic wrappedObject = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientDashboardParams>(webclientdashboardparamscollection.Add(), this);
      // This is the same record as in Item, tagged "Add". When invoked, its delegate calls Add on
      // the COM collection again.
      disposables.Add(new DisposeDecriptor
      {
        BaseObject = wrappedObject,
        GetOriginSAPValueMethod = () => { return webclientdashboardparamscollection.Add(); },
        NameMethod = "Add"
      });
      Execute(this.OriginalSapObject, "Add");
      return wrappedObject;
    }

    public void ToXMLFile(string bstrFileName)
    {
      webclientdashboardparamscollection.ToXMLFile(bstrFileName);
      Execute(this.OriginalSapObject, "ToXMLFile");
    }

    public string ToXMLString()
    {
      string toReturn = webclientdashboardparamscollection.ToXMLString();
      return toReturn;
    }

    public string GetXMLSchema()
    {
      string toReturn = webclientdashboardparamscollection.GetXMLSchema();
      return toReturn;
    }

    public override void DisposeImp()
    {
      // The release has to use the reference before the field is cleared.
      Memory.ReleaseCOMObject(this.OriginalSapObject);
      this.OriginalSapObject = null;
    }

    public override object GetOriginalSapObject()
    {
      return webclientdashboardparamscollection;
    }

    public override void SetOriginalSapObject(object newObject)
    {
      // The dynamic cast moves the type check to run time, so an object of another type fails here
      // and not at compile time.
      webclientdashboardparamscollection = (dynamic)newObject;
    }

    public System.Collections.IEnumerator GetEnumerator()
    {
        throw new System.NotSupportedException();
    }
  }

}
