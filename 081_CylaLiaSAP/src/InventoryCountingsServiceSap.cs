#pragma warning disable 1591
namespace CylaLia.SAP
{
  using System;
  using PostSharp.Patterns.Diagnostics;
  using CylaLia.SAP.BaseCom;
  using CylaLia.SAP.Common;
  using CylaLia.SAP.Wrapper;
  [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.InventoryCountingsService))]
  internal class InventoryCountingsServiceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.InventoryCountingsService
  {
    private SAPbobsCOM.InventoryCountingsService inventorycountingsservice;

    /// <summary>
    /// Returns the original object that is being wrapped.
    /// </summary>
    public SAPbobsCOM.InventoryCountingsService OriginalSapObject
    {
      get
      {
        return this.inventorycountingsservice;
      }

      private set
      {
        this.inventorycountingsservice = value;
      }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="InventoryCountingsServiceSap" /> class.
    /// </summary>
    /// <param name="__inventorycountingsservice">The original object that needs to be wrapped.</param>
    public InventoryCountingsServiceSap(SAPbobsCOM.InventoryCountingsService __inventorycountingsservice)
    {
      this.OriginalSapObject = __inventorycountingsservice;
    }
    string token;
    public string Token
    {
      get
      {
        return token;
      }

      set
      {
        token = value;
      }
    }
    /// <summary>
    /// Fetch the data interface
    /// </summary>
    public object GetDataInterface(CylaLia.BaseLayer.DI.InventoryCountingsServiceDataInterfaces enumMSDI)
    {
      // The business-layer enum is mapped to the DI API enum before the call, so the two enum
      // definitions must stay aligned member for member.
      SAPbobsCOM.InventoryCountingsServiceDataInterfaces _enummsdi = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.InventoryCountingsServiceDataInterfaces>(enumMSDI);
      // The result is returned as object because its wrapper type depends on which data interface
      // was requested; unlike Get it is not added to disposables.
      return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(this.inventorycountingsservice.GetDataInterface(_enummsdi), this);
    }
    /// <summary>
    /// Fetch the data interface from a recordset that has been saved to a file.
    /// </summary>
    /// <remarks>
    /// This method can be used to create add/update/close a message. Invoke the GetXMLasString or SaveXMLtoFile method of the recordset to create the file or string from the recordset.
    /// </remarks>
    public object GetDataInterfaceFromXMLFile(string bstrFileName)
    {
      // The file is read by the DI API, so the path must be reachable from the process hosting the
      // COM object.
      return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(this.inventorycountingsservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
    }
    /// <summary>
    /// Fetch the data interface from a recordset that is in a string form.
    /// </summary>
    /// <remarks>
    /// This method can be used to create add/update/close a message. Invoke the GetXMLasString or SaveXMLtoFile method of the recordset to create the file or string from the recordset.
    /// </remarks>
    public object GetDataInterfaceFromXMLString(string bstrXMLString)
    {
      return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(this.inventorycountingsservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
    }
    /// <summary>
    /// Retrieves an Inventory Counting document.
    /// </summary>
    /// <param name="pIInventoryCountingParams">An object used to get an Inventory Counting document. For information on the object's properties, refer to Inventory Counting Parameters Interface.</param>
    /// <returns>An Inventory Counting document that matches the search criterias that were set by the InventoryCountingsParams argument.</returns>
    /// <remarks>The Get method retrieves a single Inventory Counting document that matches the search criterias that were set by the InventoryCountingsParams argument.</remarks>
    public CylaLia.BaseLayer.DI.InventoryCounting Get(CylaLia.BaseLayer.DI.InventoryCountingParams pIInventoryCountingParams)
    {
      // An argument that is not an InventoryCountingParamsSap makes the "as" cast yield null, so
      // reading OriginalSapObject throws NullReferenceException before any COM call is made.
      SAPbobsCOM.InventoryCountingParams _piinventorycountingparams = (pIInventoryCountingParams as InventoryCountingParamsSap).OriginalSapObject;
      var _item = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryCounting>(this.inventorycountingsservice.Get(_piinventorycountingparams), this);
      // The descriptor keeps a closure that can call Get again with the same params, so the
      // tracked wrapper can be rebuilt from a fresh COM value; the params object must stay alive
      // as long as this entry does.
      this.disposables.Add(new DisposeDecriptor
      {
        BaseObject = _item,
        GetOriginSAPValueMethod = () =>
        {
          return this.inventorycountingsservice.Get(_piinventorycountingparams);
        },
        NameMethod = "Get"
      });
      // Execute runs only after the COM call has returned and the result has been registered; if
      // Get throws, nothing is tracked and Execute is skipped.
      this.Execute(this.OriginalSapObject, "Get");
      return _item;
    }
    /// <summary>
    /// Creates an Inventory Counting document.
    /// </summary>
    /// <param name="pIInventoryCounting">An object used to create a new Inventory Counting document. For information on the object's properties, refer to Inventory Posting Interface.</param>
    /// <returns>The parameters of the newly-created Inventory Counting document.</returns>
    /// <remarks>Returns the document number of the newly-created Inventory Counting document. You can pass that number to the returned element to open the new document.</remarks>
    public CylaLia.BaseLayer.DI.InventoryCountingParams Add(CylaLia.BaseLayer.DI.InventoryCounting pIInventoryCounting)
    {
      // Only an InventoryCountingSap carries the COM document; any other implementation becomes
      // null here and throws NullReferenceException.
      SAPbobsCOM.InventoryCounting _piinventorycounting = (pIInventoryCounting as InventoryCountingSap).OriginalSapObject;
      var _item = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryCountingParams>(this.inventorycountingsservice.Add(_piinventorycounting), this);
      // The stored closure calls Add again, so invoking GetOriginSAPValueMethod submits the same
      // document a second time rather than reading back the first result.
      this.disposables.Add(new DisposeDecriptor
      {
        BaseObject = _item,
        GetOriginSAPValueMethod = () =>
        {
          return this.inventorycountingsservice.Add(_piinventorycounting);
        },
        NameMethod = "Add"
      });
      this.Execute(this.OriginalSapObject, "Add");
      return _item;
    }
    /// <summary>
    /// Updates the Inventory Counting document.
    /// </summary>
    /// <param name="pIInventoryCounting">An object that holds the data of the Inventory Counting document to be updated. For information on the object's properties, refer to Inventory Posting Interface.</param>
    /// <remarks>The object passed to pIInventoryCounting argument must carry the document's DocEntry key.</remarks>
    public void Update(CylaLia.BaseLayer.DI.InventoryCounting pIInventoryCounting)
    {
      // Update returns nothing, so unlike Get, Add and GetList no wrapper is registered in
      // disposables.
      SAPbobsCOM.InventoryCounting _piinventorycounting = (pIInventoryCounting as InventoryCountingSap).OriginalSapObject;
      this.inventorycountingsservice.Update(_piinventorycounting);
      this.Execute(this.OriginalSapObject, "Update");
    }
    /// <summary>
    /// Closes an Inventory Counting document.
    /// </summary>
    /// <param name="pIInventoryCountingParams">An object used to close an Inventory Counting document . For information on the object's properties, refer to Inventory Counting Parameters Interface.</param>
    /// <remarks>The object passed to pIInventoryCountingParams argument must carry the document's DocEntry key.</remarks>
    public void Close(CylaLia.BaseLayer.DI.InventoryCountingParams pIInventoryCountingParams)
    {
      // The params must come from this wrapper layer, for example from Add or GetList, or the cast
      // yields null and this line throws.
      SAPbobsCOM.InventoryCountingParams _piinventorycountingparams = (pIInventoryCountingParams as InventoryCountingParamsSap).OriginalSapObject;
      this.inventorycountingsservice.Close(_piinventorycountingparams);
      this.Execute(this.OriginalSapObject, "Close");
    }
    /// <summary>
    /// Retrieves all Inventory Counting documents that match the search criterias declared in the object/s used to query for documents.
    /// </summary>
    /// <returns>A collection of Inventory Counting document objects.</returns>
    /// <remarks>For information on the InventoryCountingParamsCollection object, refer to Inventory Counting Parameters Collection Interface.</remarks>
    public CylaLia.BaseLayer.DI.InventoryCountingParamsCollection GetList()
    {
      var _item = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryCountingParamsCollection>(this.inventorycountingsservice.GetList(), this);
      // The closure re-runs GetList, so a rebuilt value reflects the documents present at that
      // later call, not the original list.
      this.disposables.Add(new DisposeDecriptor
      {
        BaseObject = _item,
        GetOriginSAPValueMethod = () =>
        {
          return this.inventorycountingsservice.GetList();
        },
        NameMethod = "GetList"
      });
      this.Execute(this.OriginalSapObject, "GetList");
      return _item;
    }

    /// <summary>
    /// Releases only the service itself; wrappers tracked in disposables are left to the base
    /// class.
    /// </summary>
    public override void DisposeImp()
    {
      CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
      // Cleared after release so later calls through this wrapper fail with NullReferenceException
      // instead of reaching a released COM object.
      this.OriginalSapObject = null;
    }

    /// <summary>
    /// Returns the original object that is being wrapped.
    /// </summary>
    /// <returns>The original object that is being wrapped.</returns>
    public override object GetOriginalSapObject()
    {
      return this.inventorycountingsservice;
    }

    public override void SetOriginalSapObject(object newObject)
    {
      // The dynamic conversion defers the type check to run time; an object that is not an
      // InventoryCountingsService throws RuntimeBinderException here, while null is stored as is.
      this.inventorycountingsservice = (dynamic)newObject;
    }
  }
}
