/*
 * Wraps an SAP Business One DI API MobileAddOnSettingParamsCollection COM object behind the
 * CylaLia interface of the same name, forwarding each call to the held COM reference. Item and Add
 * wrap the returned child through Wrapper.GetWrapper with this collection as parent, record it in
 * the inherited disposables list, then pass the call name to Execute. DisposeImp releases the COM
 * object and nulls the reference, after which forwarding members would hit a null reference.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;

using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    /// <summary>
    /// Names the SAP COM type this class wraps.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.MobileAddOnSettingParamsCollection))]
    internal class MobileAddOnSettingParamsCollectionSap : BaseCOMBridge, MobileAddOnSettingParamsCollection
    {
        /// <summary>
        /// The single COM reference every member forwards to; replaced by SetOriginalSapObject and
        /// nulled by DisposeImp.
        /// </summary>
        private SAPbobsCOM.MobileAddOnSettingParamsCollection mobileaddonsettingparamscollection;

        public SAPbobsCOM.MobileAddOnSettingParamsCollection OriginalSapObject
        {
            get { return mobileaddonsettingparamscollection; }
            private set { mobileaddonsettingparamscollection = value; }
        }

        public MobileAddOnSettingParamsCollectionSap(SAPbobsCOM.MobileAddOnSettingParamsCollection __mobileaddonsettingparamscollection)
        {
            this.mobileaddonsettingparamscollection = __mobileaddonsettingparamscollection;
        }
        /// <summary>
        /// Kept only in this wrapper; it is never passed to the COM object.
        /// </summary>
        private string _token;
        public string Token
        {
            get { return _token; }
            set { _token = value; }
        }


        public int Count
        {
            get { return mobileaddonsettingparamscollection.Count; }
        }


        public MobileAddOnSettingParams Item(object vtIndex)
        {
            // The index is passed through unchanged as an object to the COM Item call.
            object result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.MobileAddOnSettingParams>(mobileaddonsettingparamscollection.Item(vtIndex), this);;
            // The descriptor's lambda calls Item again with the same index, so the COM value can
            // be fetched anew later.
            disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => { return mobileaddonsettingparamscollection.Item(vtIndex); }, NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");

            return (MobileAddOnSettingParams)result;
        }







        public MobileAddOnSettingParams Add()
        {
            object result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.MobileAddOnSettingParams>(mobileaddonsettingparamscollection.Add(), this);;
            // This lambda calls Add on the collection again when invoked.
            disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => { return mobileaddonsettingparamscollection.Add(); }, NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");

            return (MobileAddOnSettingParams)result;

        }

        public void ToXMLFile(string bstrFileName)
        {
            mobileaddonsettingparamscollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }


        public string ToXMLString()
        {
            var result = mobileaddonsettingparamscollection.ToXMLString();
            return result;
        }


        public string GetXMLSchema()
        {
            var result = mobileaddonsettingparamscollection.GetXMLSchema();
            return result;
        }


        public override void DisposeImp()
        {
            // Release comes before clearing the reference, since the release needs the live
            // object.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }


        public override object GetOriginalSapObject()
        {
            var result = mobileaddonsettingparamscollection;
            return result;
        }


        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException if newObject is a different COM type.
            mobileaddonsettingparamscollection = (SAPbobsCOM.MobileAddOnSettingParamsCollection)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
