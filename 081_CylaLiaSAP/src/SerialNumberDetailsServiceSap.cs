/*
 * Wraps an SAPbobsCOM serial-number-details service behind the BaseLayer.DI interface. Arguments
 * are unwrapped to their SAP objects, and results are wrapped through Wrapper.GetWrapper with this
 * instance as parent. Update and Get call Execute only after the COM call returns. Get also
 * records a descriptor that can repeat the same COM call. One field holds the COM object for all
 * members: DisposeImp releases and clears it, and SetOriginalSapObject replaces it.
 */
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
     [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.SerialNumberDetailsService))]
     [Log("detailed")]
     class SerialNumberDetailsServiceSap : BaseCOMBridge, BaseLayer.DI.SerialNumberDetailsService, IBaseSap
     {
          SAPbobsCOM.SerialNumberDetailsService serialnumberdetailsservice;
          public SAPbobsCOM.SerialNumberDetailsService OriginalSapObject 
          { 
               get 
               {
                    return serialnumberdetailsservice;
               }
               private set
               {
                    serialnumberdetailsservice = value;
               }
          }
          public SerialNumberDetailsServiceSap(SAPbobsCOM.SerialNumberDetailsService __serialnumberdetailsservice)
          {
               serialnumberdetailsservice = __serialnumberdetailsservice;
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
          public object GetDataInterface(BaseLayer.DI.SerialNumberDetailsServiceDataInterfaces enumMSDI)
          {
               SAPbobsCOM.SerialNumberDetailsServiceDataInterfaces _enummsdi = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.SerialNumberDetailsServiceDataInterfaces>(enumMSDI);
               // Both the argument and the call are dynamic, so the GetWrapper overload is picked
               // at runtime from the actual returned object's type.
               return ((dynamic)Wrapper.Wrapper.GetWrapper((dynamic)(serialnumberdetailsservice).GetDataInterface(_enummsdi), this));
          }
          public object GetDataInterfaceFromXMLFile(string bstrFileName)
          {
               return ((dynamic)Wrapper.Wrapper.GetWrapper((dynamic)(serialnumberdetailsservice).GetDataInterfaceFromXMLFile(bstrFileName), this));
          }
          public object GetDataInterfaceFromXMLString(string bstrXMLString)
          {
               return ((dynamic)Wrapper.Wrapper.GetWrapper((dynamic)(serialnumberdetailsservice).GetDataInterfaceFromXMLString(bstrXMLString), this));
          }
          public void Update(BaseLayer.DI.SerialNumberDetail pISerialNumberDetail)
          {
               // The as-cast yields null for a null argument or any implementation other than
               // SerialNumberDetailSap, and then reading OriginalSapObject throws
               // NullReferenceException before the COM service is touched.
               SAPbobsCOM.SerialNumberDetail _piserialnumberdetail = (pISerialNumberDetail as SerialNumberDetailSap).OriginalSapObject;
               serialnumberdetailsservice.Update(_piserialnumberdetail);
               // Not reached if the COM Update throws.
               Execute(OriginalSapObject, "Update");
          }
          public BaseLayer.DI.SerialNumberDetail Get(BaseLayer.DI.SerialNumberDetailParams pISerialNumberDetailParams) 
          {
               SAPbobsCOM.SerialNumberDetailParams _piserialnumberdetailparams = (pISerialNumberDetailParams as SerialNumberDetailParamsSap).OriginalSapObject;
               dynamic value = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.SerialNumberDetail>(serialnumberdetailsservice.Get(_piserialnumberdetailparams), this);
               // The lambda captures the SAP params object, so it stays referenced as long as this
               // descriptor does and the same Get can be issued again.
               disposables.Add(
                         new DisposeDecriptor() { BaseObject = value, GetOriginSAPValueMethod = () => serialnumberdetailsservice.Get(_piserialnumberdetailparams), NameMethod = "Get" }
                    );
               Execute(OriginalSapObject, "Get");
               return value;
          }

          public override void DisposeImp()
          {
               Common.Memory.ReleaseCOMObject(OriginalSapObject);
               // Setting the property clears the same field that GetOriginalSapObject returns, so
               // it yields null after disposal.
               OriginalSapObject = null;
          }

          public override object GetOriginalSapObject()
          {
               return serialnumberdetailsservice;
          }

          public override void SetOriginalSapObject(object newObject)
          {
               // The dynamic conversion is checked only at runtime, so an object of an
               // incompatible type throws here instead of failing to compile.
               serialnumberdetailsservice = (dynamic)newObject;
          }
     }
}
