/*
 * Wraps an SAP Business One DI API GeneralService COM object behind the project's GeneralService
 * interface. Each method takes the caller's wrapper arguments and casts them to their Sap classes
 * to reach the underlying SAPbobsCOM objects through OriginalSapObject. It then forwards the call
 * to the COM service and wraps any returned COM object with GetWrapper, passing this instance as
 * parent. Add, GetList, GetByParams, InvokeMethod and DoCommand also record a DisposeDecriptor in
 * the inherited disposables list. After each forwarded call the base bridge's Execute runs with
 * the method name. DisposeImp releases the COM object and clears the reference.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
  [Wraps(WrapperType = typeof(SAPbobsCOM.GeneralService))]
  class GeneralServiceSap : BaseCOMBridge, GeneralService
  {
    /// <summary>
    /// The wrapped COM service. It is replaced by SetOriginalSapObject and set to null by
    /// DisposeImp.
    /// </summary>
    private SAPbobsCOM.GeneralService generalservice;
    #region PROPERTIES

    public SAPbobsCOM.GeneralService OriginalSapObject
    {
      get { return generalservice; }
      private set { generalservice = value; }
    }

    public GeneralServiceSap(SAPbobsCOM.GeneralService __generalservice)
    {
      generalservice = __generalservice;
    }

    private string token;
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

    #endregion

    #region INTERFACE FUNCTIONS

    public object GetDataInterface(GeneralServiceDataInterfaces enumMSDI)
    {
      // The wrapper enum is converted with ConvertEnum to the SAPbobsCOM enum before the call. The
      // result is returned as object, and no dispose descriptor is recorded here.
      return Wrapper.Wrapper.GetWrapper(generalservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.GeneralServiceDataInterfaces>(enumMSDI)), this);
    }

    public object GetDataInterfaceFromXMLFile(string bstrFileName)
    {
      return Wrapper.Wrapper.GetWrapper(generalservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
    }

    public object GetDataInterfaceFromXMLString(string bstrXMLString)
    {
      return Wrapper.Wrapper.GetWrapper(generalservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
    }

    public GeneralDataParams Add(GeneralData pIGeneralData)
    {
      // The cast uses as, so an argument that is not a GeneralDataSap yields null. Reading
      // OriginalSapObject on it then throws a NullReferenceException before any COM call.
      object instance = ((GeneralData)pIGeneralData as GeneralDataSap).OriginalSapObject;
      dynamic result = generalservice.Add((SAPbobsCOM.GeneralData)instance).GetWrapper(this);
      #region Add DISPOSE DESCRIPTOR
      // The descriptor keeps the wrapped result together with a lambda that captures the same
      // instance. Invoking that lambda repeats the COM Add call rather than returning a stored
      // value.
      disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => generalservice.Add((SAPbobsCOM.GeneralData)instance), NameMethod = "Add" });
      #endregion
      // Execute runs only after the COM call returned without throwing.
      Execute(OriginalSapObject, "Add");
      return result;
    }

    public void Update(GeneralData pIGeneralData)
    {
      object instance = ((GeneralData)pIGeneralData as GeneralDataSap).OriginalSapObject;
      generalservice.Update((SAPbobsCOM.GeneralData)instance);
      Execute(OriginalSapObject, "Update");
    }

    public void Delete(GeneralDataParams pIGeneralDataParams)
    {
      // Delete, Cancel, Close and Update return nothing, so they record no dispose descriptor.
      object instance = ((GeneralDataParams)pIGeneralDataParams as GeneralDataParamsSap).OriginalSapObject;
      generalservice.Delete((SAPbobsCOM.GeneralDataParams)instance);
      Execute(OriginalSapObject, "Delete");
    }

    public GeneralCollectionParams GetList()
    {
      dynamic result = generalservice.GetList().GetWrapper(this);
      #region Add DISPOSE DESCRIPTOR
      // The lambda calls GetList again on the current generalservice field. If
      // SetOriginalSapObject has swapped the service in the meantime, the new service is queried.
      disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => generalservice.GetList(), NameMethod = "GetList" });
      #endregion
      Execute(OriginalSapObject, "GetList");

      return result;
    }

    public GeneralData GetByParams(GeneralDataParams pIGeneralDataParams)
    {
      object instance = ((GeneralDataParams)pIGeneralDataParams as GeneralDataParamsSap).OriginalSapObject;
      dynamic result = generalservice.GetByParams((SAPbobsCOM.GeneralDataParams)instance).GetWrapper(this);
      #region Add DISPOSE DESCRIPTOR
      disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => generalservice.GetByParams((SAPbobsCOM.GeneralDataParams)instance), NameMethod = "GetByParams" });
      #endregion
      Execute(OriginalSapObject, "GetByParams");

      return result;
    }

    public void Cancel(GeneralDataParams pIGeneralDataParams)
    {
      object instance = ((GeneralDataParams)pIGeneralDataParams as GeneralDataParamsSap).OriginalSapObject;
      generalservice.Cancel((SAPbobsCOM.GeneralDataParams)instance);
      Execute(OriginalSapObject, "Cancel");
    }

    public void Close(GeneralDataParams pIGeneralDataParams)
    {
      object instance = ((GeneralDataParams)pIGeneralDataParams as GeneralDataParamsSap).OriginalSapObject;
      generalservice.Close((SAPbobsCOM.GeneralDataParams)instance);
      Execute(OriginalSapObject, "Close");
    }

    public InvokeParams InvokeMethod(InvokeParams pIInvokeParams, GeneralData pIGeneralData)
    {
      // Both arguments must be the Sap wrapper classes. Otherwise the as cast gives null and the
      // next member access throws.
      object instanceFirst = ((InvokeParams)pIInvokeParams as InvokeParamsSap).OriginalSapObject;
      object instanceSecond = ((GeneralData)pIGeneralData as GeneralDataSap).OriginalSapObject;
      dynamic result = generalservice.InvokeMethod((SAPbobsCOM.InvokeParams)instanceFirst, (SAPbobsCOM.GeneralData)instanceSecond).GetWrapper(this);
      #region Add DISPOSE DESCRIPTOR
      disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => generalservice.InvokeMethod((SAPbobsCOM.InvokeParams)instanceFirst, (SAPbobsCOM.GeneralData)instanceSecond), NameMethod = "InvokeMethod" });
      #endregion
      Execute(OriginalSapObject, "InvokeMethod");
      return result;
    }

    public GeneralData DoCommand(GeneralData pGeneralData, string Command_Name)
    {
      string instanceFirst = Command_Name;
      object instanceSecond = ((GeneralData)pGeneralData as GeneralDataSap).OriginalSapObject;
      // The wrapper signature takes the data first and the name second, and the COM call uses the
      // same order. instanceFirst holds the command name even though it is passed second.
      dynamic result = generalservice.DoCommand((SAPbobsCOM.GeneralData)instanceSecond, instanceFirst).GetWrapper(this);
      #region Add DISPOSE DESCRIPTOR
      disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => generalservice.DoCommand((SAPbobsCOM.GeneralData)instanceSecond, instanceFirst), NameMethod = "DoCommand" });
      #endregion
      Execute(OriginalSapObject, "DoCommand");
      return result;
    }



    #endregion

    #region DISPOSE OPERATIONS

    public override void DisposeImp()
    {
      // OriginalSapObject is released before it is nulled. After this, every forwarding method
      // dereferences a null generalservice.
      CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
      OriginalSapObject = null;
    }

    public override object GetOriginalSapObject()
    {
      return generalservice;
    }

    public override void SetOriginalSapObject(object newObject)
    {
      // The direct cast throws InvalidCastException for any object that is not a
      // SAPbobsCOM.GeneralService. The previous object is overwritten without being released.
      generalservice = (SAPbobsCOM.GeneralService)newObject;
    }

    #endregion
  }
}
