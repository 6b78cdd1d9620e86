using System;

using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    /// <summary>
    /// Represents a Production Order child resource allocation collection.
    /// </summary>
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ResourceGroupParamsCollection))]
    class ResourceGroupParamsCollectionSap : SAP.BaseCom.BaseCOMBridge, BaseLayer.DI.ResourceGroupParamsCollection
  {
      private SAPbobsCOM.ResourceGroupParamsCollection resourcegroupparamscollection;
      public SAPbobsCOM.ResourceGroupParamsCollection OriginalSapObject
    {
      get
      {
        return resourcegroupparamscollection;
      }
      private set
      {
        resourcegroupparamscollection = value;
      }
    }

    public ResourceGroupParamsCollectionSap(SAPbobsCOM.ResourceGroupParamsCollection __resourcegroupparamscollection)
    {
      resourcegroupparamscollection = __resourcegroupparamscollection;
    }
      private string token;
      /// <summary>
      /// Gets or sets the token.
      /// </summary>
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
    /// Returns a count of the object in the collection
    /// </summary>
    public int Count
    {
      get
      {
        return resourcegroupparamscollection.Count;
      }
    }
    /// <summary>
    /// Retrieves an object of type SAPbobsCOM.ResourceGroupParams from the ResourceGroupParamsCollection object according to the specified index.
    /// </summary>
    /// <param name="vtIndex">Index of the object to retrieve from the collection.</param>
    /// <returns>SAPbobsCOM.ResourceGroupParams object</returns>
    public BaseLayer.DI.ResourceGroupParams Item(object vtIndex)
    {
      var wrapper = SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ResourceGroupParams>(
           resourcegroupparamscollection.Item(vtIndex)
         , this);

      // The descriptor keeps a way to re-fetch the COM object later by calling Item again with the
      // same index, so the wrapper can be refreshed or released with the collection.
      disposables.Add(new BaseCom.DisposeDecriptor()
      {
        BaseObject = wrapper,
        GetOriginSAPValueMethod = () => resourcegroupparamscollection.Item(vtIndex),
        NameMethod = "Item"
      });
      // Runs only after the wrapper is registered in disposables, so the hook sees this call by
      // name.
      Execute(OriginalSapObject, "Item");
      return wrapper;
    }
    /// <summary>
    /// Adds a new object of type SAPbobsCOM.ResourceGroupParams to a ResourceGroupParamsCollection object.
    /// </summary>
    /// <returns>ResourceGroupParams object</returns>
    public BaseLayer.DI.ResourceGroupParams Add()
    {
      var wrapper = SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ResourceGroupParams>(
           resourcegroupparamscollection.Add()
         , this);
      // The re-fetch delegate calls Add again, so invoking it appends another entry instead of
      // returning the one created here.
      disposables.Add(new BaseCom.DisposeDecriptor()
      {
        BaseObject = wrapper,
        GetOriginSAPValueMethod = () => resourcegroupparamscollection.Add(),
        NameMethod = "Add"
      });
      Execute(OriginalSapObject, "Add");

      return wrapper;
    }
    /// <summary>
    /// Exports the current information in an object of type SAPbobsCOM.ResourceGroupParamsCollection to an XML file.
    /// </summary>
    /// <param name="bstrFileName">The file name and path of the output file.</param>
    public void ToXMLFile(string bstrFileName)
    {
      // The export happens before Execute, so if the COM call throws, Execute is never reached for
      // this call.
      resourcegroupparamscollection.ToXMLFile(bstrFileName);
      Execute(OriginalSapObject, "ToXMLFile");
    }
    /// <summary>
    /// Returns a Unicode string that contains XML Content
    /// </summary>
    public string ToXMLString()
    {
      // Unlike the calls above, this passes straight through with no Execute.
      return resourcegroupparamscollection.ToXMLString();
    }
    /// <summary>
    /// Returns an XML string containing the corresponding XML schema
    /// </summary>
    public string GetXMLSchema()
    {
      return resourcegroupparamscollection.GetXMLSchema();
    }
    /// <summary>
    /// Releases all resources used by this object
    /// </summary>
    public override void DisposeImp()
    {
      // After release the field is null, so any later member call on this instance fails with a
      // null reference.
      Common.Memory.ReleaseCOMObject(OriginalSapObject);
      OriginalSapObject = null;
    }

    public override object GetOriginalSapObject()
    {
      return resourcegroupparamscollection;
    }

    public override void SetOriginalSapObject(object newObject)
    {
      // The dynamic cast defers the type check to run time; an object that is not this collection
      // type throws here.
      resourcegroupparamscollection = (dynamic)newObject;
    }

    /// <summary>
    /// Enumeration is not supported; callers iterate with Count and Item.
    /// </summary>
    public System.Collections.IEnumerator GetEnumerator()
    {
        throw new System.NotSupportedException();
    }
  }
}
