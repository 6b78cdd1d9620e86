/*
 * Adapts a SAPbobsCOM WebClientFormSetting COM object to the CylaLia DI WebClientFormSetting
 * interface by forwarding properties and XML calls to the held object. ToXMLFile, FromXMLFile and
 * FromXMLString are followed by Execute with the COM object and the call's name, while ToXMLString
 * and GetXMLSchema return the COM result directly. The items collection is wrapped once on first
 * access and registered in disposables. DisposeImp releases the COM object and clears the field.
 */
using System;
using SAPbobsCOM;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP {
    [Wraps(WrapperType = typeof(SAPbobsCOM.WebClientFormSetting))]
    class WebClientFormSettingSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WebClientFormSetting {

        /// <summary>
        /// Backing field for every forwarded member; OriginalSapObject, SetOriginalSapObject and
        /// DisposeImp are the only places that replace it.
        /// </summary>
        protected SAPbobsCOM.WebClientFormSetting webclientformsetting;
        public SAPbobsCOM.WebClientFormSetting OriginalSapObject {
            get { return webclientformsetting; }
            private set { webclientformsetting = value; }
        }

        public WebClientFormSettingSap(SAPbobsCOM.WebClientFormSetting __webclientformsetting) {
            webclientformsetting = __webclientformsetting;
        }
        /// <summary>
        /// Token is kept only in this wrapper and is never passed to the COM object.
        /// </summary>
        protected string token;
        public string Token {
            get { return token; }
            set { token = value; }
        }

        public string Guid {
            get { return webclientformsetting.Guid; }
            set { webclientformsetting.Guid = value; }
        }

        public string FormID {
            get { return webclientformsetting.FormID; }
            set { webclientformsetting.FormID = value; }
        }

        public int UserID {
            get { return webclientformsetting.UserID; }
            set { webclientformsetting.UserID = value; }
        }


        protected CylaLia.BaseLayer.DI.WebClientFormSettingItems webclientformsettingitems;
        public CylaLia.BaseLayer.DI.WebClientFormSettingItems WebClientFormSettingItems {
            get {
                // The wrapper is built once; later calls return the cached one, even after
                // SetOriginalSapObject swaps the COM object.
                if (webclientformsettingitems == null) {
                    webclientformsettingitems = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientFormSettingItems>(webclientformsetting.WebClientFormSettingItems, this);
                    // The lambda reads the field when it runs, so it yields the items of whichever
                    // COM object is current at that moment.
                    disposables.Add(new DisposeDecriptor() { BaseObject = webclientformsettingitems, GetOriginSAPValueMethod = () => { return webclientformsetting.WebClientFormSettingItems; }, NameProperty = "WebClientFormSettingItems" });
                } return webclientformsettingitems;
            }
        }
        public void ToXMLFile(string bstrFileName) {
            webclientformsetting.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns; if that call throws, Execute is
            // skipped.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString() {
            var result = webclientformsetting.ToXMLString();
            return result;
        }

        public string GetXMLSchema() {
            var result = webclientformsetting.GetXMLSchema();
            return result;
        }

        public void FromXMLFile(string bstrFileName) {
            webclientformsetting.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML) {
            webclientformsetting.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }


        public override void DisposeImp() {
            // The COM reference is released before the field is set to null through the private
            // setter.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }


        public override object GetOriginalSapObject() {
            return webclientformsetting;
        }


        /// <summary>
        /// Assigning a dynamic value means the type conversion is checked at run time rather than
        /// compile time.
        /// </summary>
        public override void SetOriginalSapObject(dynamic newObject) {
            webclientformsetting = newObject;
        }
    }
}
