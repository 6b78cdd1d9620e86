/*
 * Adapts a COM parameter collection to the base-layer interface by forwarding each call to the
 * held COM object. Item and Add wrap the returned element through GetWrapper with this wrapper as
 * the second argument. They also record a descriptor in disposables that pairs the wrapper with a
 * lambda repeating the same COM call, then call Execute with the method name. After DisposeImp
 * releases the COM object and clears the field, members that read it meet null.
 */
using System;
using CylaLia.BaseLayer;

using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.GeneralCollectionParams))]
    internal class GeneralCollectionParamsSap : BaseCom.BaseCOMBridge, BaseLayer.DI.GeneralCollectionParams
    {

        private SAPbobsCOM.GeneralCollectionParams generalcollectionparams;
        public SAPbobsCOM.GeneralCollectionParams OriginalSapObject { get { return generalcollectionparams; } private set { generalcollectionparams = value; } }
        public GeneralCollectionParamsSap(SAPbobsCOM.GeneralCollectionParams __generalcollectionparams) { generalcollectionparams = __generalcollectionparams; }



        string msw;
        public string Token
        {
            get { return msw; }
            set { msw = value; }
        }
        /// <summary>
        /// Reads the live COM count on each call, so it reflects elements appended by Add.
        /// </summary>
        public int Count { get { return generalcollectionparams.Count; } }

        public CylaLia.BaseLayer.DI.GeneralDataParams Item(object vtIndex)
        {
            var obj = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.GeneralDataParams>(generalcollectionparams.Item(vtIndex), this);
            // The lambda captures vtIndex and reads the field when invoked, so it queries whatever
            // object SetOriginalSapObject last stored.
            disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = obj, GetOriginSAPValueMethod = () => { return generalcollectionparams.Item(vtIndex); }, NameMethod = "Item" });
            Execute(this.OriginalSapObject, "Item");
            return (BaseLayer.DI.GeneralDataParams)obj;
        }

        public CylaLia.BaseLayer.DI.GeneralDataParams Add()
        {

            var obj = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.GeneralDataParams>(generalcollectionparams.Add(), this);
            // Invoking this lambda calls Add on the COM collection again, which yields a further
            // new element each time.
            disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = obj, GetOriginSAPValueMethod = () => { return generalcollectionparams.Add(); }, NameMethod = "Add" });
            Execute(this.OriginalSapObject, "Add");
            return (BaseLayer.DI.GeneralDataParams)obj;
        }

        public void ToXMLFile(string bstrFileName)
        {
            generalcollectionparams.ToXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            // Unlike ToXMLFile, this and GetXMLSchema return without calling Execute.
            var retval = generalcollectionparams.ToXMLString();
            return retval;


        }
        public string GetXMLSchema()
        {
            var retval = generalcollectionparams.GetXMLSchema();
            return retval;
        }
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return this.generalcollectionparams;
        }
        public override void SetOriginalSapObject(Object newObject)
        {
            // A non-null object of another type throws InvalidCastException, while null is stored
            // as is.
            this.generalcollectionparams = (SAPbobsCOM.GeneralCollectionParams)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration always throws, so callers must walk the collection with Count and Item.
            throw new System.NotSupportedException();
        }
    }
}
