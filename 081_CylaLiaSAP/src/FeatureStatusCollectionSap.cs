/*
 * Wraps an SAP DI API FeatureStatusCollection COM object behind the CylaLia
 * FeatureStatusCollection interface by passing each call through to the wrapped collection. Item
 * and Add wrap the returned FeatureStatus through Wrapper.GetWrapper, record a dispose descriptor
 * in the inherited disposables list, then call Execute with the member name. DisposeImp releases
 * the COM object.
 */
using Microsoft.VisualBasic;
using NLog;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections;
using System.Collections.Generic;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.FeatureStatusCollection))]
    class FeatureStatusCollectionSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.FeatureStatusCollection
    {
        /// <summary>
        /// Set by the constructor through OriginalSapObject, replaced by SetOriginalSapObject and
        /// cleared by DisposeImp.
        /// </summary>
        private SAPbobsCOM.FeatureStatusCollection featurestatuscollection;
        private string token;
        public SAPbobsCOM.FeatureStatusCollection OriginalSapObject
        {
            get { return featurestatuscollection; }
            private set { featurestatuscollection = value; }
        }

        public FeatureStatusCollectionSap(SAPbobsCOM.FeatureStatusCollection __featurestatuscollection)
        {
            OriginalSapObject = __featurestatuscollection;
        }

        public String Token
        {
            get { return token; }
            set { token = value; }
        }


        public int Count
        {
            get { return featurestatuscollection.Count; }

        }

        public IEnumerator GetEnumerator()
        {
            // Enumeration is unavailable, so callers walk the collection with Count and Item.
            throw new NotSupportedException();

        }

        public CylaLia.BaseLayer.DI.FeatureStatus Item(object vtIndex)
        {
            object temp = featurestatuscollection.Item(vtIndex);
            dynamic returnObj = CylaLia.SAP.Wrapper.Wrapper.GetWrapper((SAPbobsCOM.FeatureStatus)temp, this);
            // The descriptor's lambda repeats the same Item call with the captured vtIndex, which
            // lets the base bridge fetch the original SAP value again later.
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = returnObj, GetOriginSAPValueMethod = () => featurestatuscollection.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return returnObj;
        }

        public CylaLia.BaseLayer.DI.FeatureStatus Add()
        {
            dynamic temp = CylaLia.SAP.Wrapper.Wrapper.GetWrapper((SAPbobsCOM.FeatureStatus)featurestatuscollection.Add(), this);
            // Here the recorded lambda calls Add on the collection each time it is invoked.
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = temp, GetOriginSAPValueMethod = () => featurestatuscollection.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return temp;
        }

        public void ToXMLFile(String bstrFileName)
        {
            featurestatuscollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public String ToXMLString()
        {
            // Unlike ToXMLFile, this and GetXMLSchema return straight from the COM object without
            // calling Execute.
            return featurestatuscollection.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return featurestatuscollection.GetXMLSchema();
        }


        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Nulling the reference means later member calls on this wrapper find no collection to
            // use.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return featurestatuscollection;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an object of another type throws
            // here.
            featurestatuscollection = (dynamic)newObject;
        }



    }
}
