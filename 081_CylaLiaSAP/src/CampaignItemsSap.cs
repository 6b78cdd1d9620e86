/*
 * Wraps an SAPbobsCOM.CampaignItems COM collection behind the CylaLia.BaseLayer.DI.CampaignItems
 * interface. Item and Add wrap the COM element they get through Wrapper.GetWrapper, record it in
 * the inherited disposables list with a lambda that repeats the same call, then call Execute with
 * the method name. ToXMLFile and Remove forward to the collection and then call Execute.
 * DisposeImp releases the COM object and clears the reference.
 */
using System;

using System.Collections.Generic;
using CylaLia.BaseLayer;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.CampaignItems))]
    class CampaignItemsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.CampaignItems
    {
        /// <summary>
        /// The wrapped COM collection, which GetOriginalSapObject returns and SetOriginalSapObject
        /// replaces.
        /// </summary>
        private SAPbobsCOM.CampaignItems campaignitems;
        private string _Token;
        public SAPbobsCOM.CampaignItems OriginalSapObject
        {
            get
            {
                return campaignitems;
            }
            private set
            {
                this.campaignitems = value;
            }
        }

        public CampaignItemsSap(SAPbobsCOM.CampaignItems __campaignitems)
        {
            this.campaignitems = __campaignitems;
        }


        public string Token
        {
            get
            {
                return _Token;
            }
            set
            {
                this._Token = value;
            }
        }

        public int Count
        {
            get
            {
                return campaignitems.Count;
            }
        }

        public CampaignItem Item(object vtIndex)
        {
            // The wrapper is typed dynamic, so its conversion to CampaignItem on return is checked
            // only at runtime.
            dynamic result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CampaignItem>(campaignitems.Item(vtIndex), this);
            // The descriptor keeps the wrapper with a lambda that calls campaignitems.Item again
            // with the captured vtIndex, so the base class can get the COM element again.
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor
                 {
                     BaseObject = result,
                     GetOriginSAPValueMethod = () => { return campaignitems.Item(vtIndex); },
                     NameMethod = "Item" 
                 });
            // Execute runs only after the wrapper is registered; ToXMLString and GetXMLSchema do
            // not call it.
            Execute(OriginalSapObject, "Item");
            return result;
        }

        public CampaignItem Add()
        {
            dynamic obj = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CampaignItem>(campaignitems.Add(), this);
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor
                  {
                      BaseObject = obj,
                      GetOriginSAPValueMethod = () => { return campaignitems.Add(); },
                      NameMethod = "Add"
                  });
            Execute(OriginalSapObject, "Add");
            return obj;
        }

        public void ToXMLFile(string bstrFileName)
        {
            campaignitems.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            string tmpVar = campaignitems.ToXMLString();
            return tmpVar;
        }

        public string GetXMLSchema()
        {
            string tmpVar = campaignitems.GetXMLSchema();
            return tmpVar;
        }

        public void Remove(object vtIndex)
        {
            campaignitems.Remove(vtIndex);
            Execute(OriginalSapObject, "Remove");
        }

        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            // After this, members that use campaignitems see null until SetOriginalSapObject
            // supplies a new object.
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return campaignitems;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at runtime, so an object that is not a
            // CampaignItems throws here.
            campaignitems = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not offered; callers go through Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
