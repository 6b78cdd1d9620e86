/*
 * Adapts the SAP DI API barcode service to the BaseLayer.DI.BarCodesService interface. Each method
 * unwraps its argument to the SAP object, calls the COM service, and wraps any result with
 * Wrapper.GetWrapper, passing this as the parent. Get, Add and GetList also record the result in
 * disposables, and the CRUD methods then call Execute with the method name. DisposeImp releases
 * the COM object, and the base class reads or replaces it through GetOriginalSapObject and
 * SetOriginalSapObject.
 */
using SAPbobsCOM;

namespace CylaLia.SAP
{
  [Wrapper.Wraps(WrapperType = typeof(BarCodesService))]
  internal class BarCodesServiceSap : BaseCom.BaseCOMBridge, BaseLayer.DI.BarCodesService
  {
    private BarCodesService barcodesservice;
    private string token;

    public BarCodesService OriginalSapObject
    {
      get => this.barcodesservice;
      private set => this.barcodesservice = value;
    }

    public BarCodesServiceSap(BarCodesService __barcodesservice) => this.barcodesservice = __barcodesservice;

    public string Token
    {
      get => this.token;
      set => this.token = value;
    }

    /// <summary>
    /// Converts the layer enum to the SAP enum with ConvertEnum, then wraps the interface the
    /// service returns. Unlike Get, none of the three data-interface methods registers anything in
    /// disposables.
    /// </summary>
    public object GetDataInterface(
      BaseLayer.DI.BarCodesServiceDataInterfaces enumMSDI)
    {
      SAPbobsCOM.BarCodesServiceDataInterfaces dataInterface = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BarCodesServiceDataInterfaces>((object) enumMSDI);
      return Wrapper.Wrapper.GetWrapper(this.barcodesservice.GetDataInterface(dataInterface), this);
    }

    public object GetDataInterfaceFromXMLFile(string bstrFileName)
    {
      return Wrapper.Wrapper.GetWrapper(this.barcodesservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
    }

    public object GetDataInterfaceFromXMLString(string bstrXMLString)
    {
      return Wrapper.Wrapper.GetWrapper(this.barcodesservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
    }

    public BaseLayer.DI.BarCode Get(BaseLayer.DI.BarCodeParams pIBarcodeParams)
    {
      // The argument must be a BarCodeParamsSap: any other implementation makes the as cast yield
      // null, and reading OriginalSapObject then throws NullReferenceException.
      SAPbobsCOM.BarCodeParams _pibarcodeparams = (pIBarcodeParams as BarCodeParamsSap).OriginalSapObject;
      var local = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BarCode>(this.barcodesservice.Get(_pibarcodeparams), this);
      // The descriptor pairs the wrapper with a lambda that repeats this Get using the captured
      // params, so the SAP value can be obtained again from the descriptor later.
      this.disposables.Add(new BaseCom.DisposeDecriptor()
      {
        BaseObject = (object) local,
        GetOriginSAPValueMethod = (System.Func<object>) (() => this.barcodesservice.Get(_pibarcodeparams)),
        NameMethod = "Get"
      });
      // Execute runs only after the SAP call has returned, and receives the raw service and the
      // method name.
      this.Execute(this.OriginalSapObject, nameof (Get));
      return local;
    }

    public BaseLayer.DI.BarCodeParams Add(BaseLayer.DI.BarCode pIBarcode)
    {
      // Same precondition as Get: the argument must be a BarCodeSap, or the as cast leaves null
      // and the property access throws.
      SAPbobsCOM.BarCode _pibarcode = (pIBarcode as BarCodeSap).OriginalSapObject;
      var local = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BarCodeParams>(this.barcodesservice.Add(_pibarcode), this);
      this.disposables.Add(new BaseCom.DisposeDecriptor()
      {
        BaseObject = (object) local,
        GetOriginSAPValueMethod = (System.Func<object>) (() => this.barcodesservice.Add(_pibarcode)),
        NameMethod = nameof (Add)
      });
      this.Execute(this.OriginalSapObject, nameof (Add));
      return local;
    }

    /// <summary>
    /// Update and Delete return nothing, so no descriptor is recorded and only Execute follows the
    /// SAP call.
    /// </summary>
    public void Update(BaseLayer.DI.BarCode pIBarcode)
    {
      SAPbobsCOM.BarCode pIBarcode1 = (pIBarcode as BarCodeSap).OriginalSapObject;
      this.barcodesservice.Update(pIBarcode1);
      this.Execute(this.OriginalSapObject, nameof (Update));
    }

    public void Delete(BaseLayer.DI.BarCodeParams pIBarcodeParams)
    {
      SAPbobsCOM.BarCodeParams pIBarcodeParams1 = (pIBarcodeParams as BarCodeParamsSap).OriginalSapObject;
      this.barcodesservice.Delete(pIBarcodeParams1);
      this.Execute(this.OriginalSapObject, nameof (Delete));
    }

    public BaseLayer.DI.BarCodeParamsCollection GetList()
    {
      var local = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BarCodeParamsCollection>(this.barcodesservice.GetList(), this);
      this.disposables.Add(new BaseCom.DisposeDecriptor()
      {
        BaseObject = (object) local,
        GetOriginSAPValueMethod = (System.Func<object>) (() => this.barcodesservice.GetList()),
        NameMethod = nameof (GetList)
      });
      this.Execute(this.OriginalSapObject, nameof (GetList));
      return local;
    }

    /// <summary>
    /// Releases the COM object and then clears the field, so any later call on this instance
    /// reaches a null service.
    /// </summary>
    public override void DisposeImp()
    {
      Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
      this.OriginalSapObject = (BarCodesService) null;
    }

    public override object GetOriginalSapObject() => (object) this.barcodesservice;

    /// <summary>
    /// The direct cast throws InvalidCastException if the object passed in is not a
    /// BarCodesService.
    /// </summary>
    public override void SetOriginalSapObject(object newObject) => this.barcodesservice = (BarCodesService) newObject;
  }
}
