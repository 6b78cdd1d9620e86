/*
 * Exposes an SAP Business One AlternativeItemsService COM object through the CylaLia
 * AlternativeItemsService interface. Each operation unwraps incoming CylaLia item wrappers to
 * their SAP objects, calls the SAP service, and wraps any SAP result with Wrapper.GetWrapper,
 * passing this bridge as owner. Each of the four item operations then calls Execute with its
 * method name. All methods share one field holding the COM object; SetOriginalSapObject replaces
 * it, and DisposeImp releases it and leaves it null.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

using PostSharp.Patterns.Diagnostics;

using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.AlternativeItemsService))]
    class AlternativeItemsServiceSap: BaseCOMBridge,AlternativeItemsService
    {
        /// <summary>
        /// The wrapped SAP service; every call goes through this field, so after DisposeImp nulls
        /// it, any further call throws.
        /// </summary>
        private SAPbobsCOM.AlternativeItemsService alternativeitemsservice;
        public SAPbobsCOM.AlternativeItemsService OriginalSapObject { get => alternativeitemsservice; private set => alternativeitemsservice=value; }

        public AlternativeItemsServiceSap(SAPbobsCOM.AlternativeItemsService __alternativeitemsservice)
        {
            
        {
                    OriginalSapObject = __alternativeitemsservice;
                }
        }

        private string token;
        public string Token { get => token; set => token=value; }

        public object GetDataInterface(AlternativeItemsServiceDataInterfaces enumMSDI)
        {
            
        {
                    // Maps the CylaLia enum onto SAP's enum before asking SAP for the data
                    // interface.
                    var __result = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.AlternativeItemsServiceDataInterfaces>(enumMSDI);
                    var ret = Wrapper.Wrapper.GetWrapper(alternativeitemsservice.GetDataInterface(__result), this);
                    return ret;
                }
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            
        {
                    var ret = Wrapper.Wrapper.GetWrapper(alternativeitemsservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
                    return ret;
                }
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            
        {
                    var ret = Wrapper.Wrapper.GetWrapper(alternativeitemsservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
                    return ret;
                }
        }

        public OriginalItemParams AddItem(OriginalItem pIOriginalItem)
        {
            
        {
                    // The as-cast yields null for any wrapper not of type OriginalItemSap, so the
                    // member access then throws rather than passing null to SAP.
                    var _pioriginalitem = (pIOriginalItem as OriginalItemSap).OriginalSapObject;
                    var ret = Wrapper.Wrapper.GetWrapper(alternativeitemsservice.AddItem(_pioriginalitem), this);
                    // Registers the wrapper with a descriptor holding a delegate that repeats the
                    // SAP AddItem call on the same item when invoked.
                    disposables.Add(new DisposeDecriptor() { BaseObject = ret, GetOriginSAPValueMethod = () => { return alternativeitemsservice.AddItem(_pioriginalitem); }, NameMethod = "AddItem" });
                    // Runs only after the SAP call returns, so an exception from SAP skips it.
                    Execute(OriginalSapObject, "AddItem");
                    return ret;
                }
        }

        public void UpdateItem(OriginalItem pIOriginalItem)
        {
            
        {
                    var _pioriginalitem = (pIOriginalItem as OriginalItemSap).OriginalSapObject;
                    alternativeitemsservice.UpdateItem(_pioriginalitem);
                    Execute(OriginalSapObject, "UpdateItem");
                }
        }

        public void DeleteItem(OriginalItemParams pIOriginalItemParams)
        {
            
        {
                    var _pioriginalitemparams = (pIOriginalItemParams as OriginalItemParamsSap).OriginalSapObject;
                    // Hands SAP the raw params object taken from the wrapper.
                    alternativeitemsservice.DeleteItem(_pioriginalitemparams);
                    Execute(OriginalSapObject, "DeleteItem");
                }
        }

        public OriginalItem GetItem(OriginalItemParams pIOriginalItemParams)
        {
            
        {
                    var _pioriginalitemparams = (pIOriginalItemParams as OriginalItemParamsSap).OriginalSapObject;
                    var ret = Wrapper.Wrapper.GetWrapper(alternativeitemsservice.GetItem(_pioriginalitemparams), this);
                    // The descriptor's delegate repeats GetItem on the same SAP params whenever it
                    // is invoked.
                    disposables.Add(new DisposeDecriptor() { BaseObject = ret, GetOriginSAPValueMethod = () => { return alternativeitemsservice.GetItem(_pioriginalitemparams); }, NameMethod = "GetItem" });
                    Execute(OriginalSapObject, "GetItem");
                    return ret;
                }
        }

        public override void DisposeImp()
        {
            
        {
                    // Releases the COM object, then clears the property so the field no longer
                    // refers to it.
                    CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
                    OriginalSapObject = null;
                }
        }

        public override object GetOriginalSapObject()
        {
            
        {
                    // Returns the raw field, which is null once DisposeImp has run.
                    var ret = alternativeitemsservice;
                    return ret;
                }
        }

        /// <summary>
        /// Throws InvalidCastException unless newObject is an SAPbobsCOM.AlternativeItemsService; a
        /// null newObject is stored as null.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            (this).alternativeitemsservice = ((SAPbobsCOM.AlternativeItemsService)(newObject));
        }
    }
}
