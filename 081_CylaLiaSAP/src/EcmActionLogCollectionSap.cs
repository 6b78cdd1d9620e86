/*
 * Wraps an SAP Business One COM EcmActionLogCollection behind the EcmActionLogCollection interface
 * and forwards each member to the held COM object. Item and Add wrap the COM entry they get
 * through Wrapper.GetWrapper and record it in the inherited disposables list. Then they, and
 * ToXMLFile, call Execute with the method name. DisposeImp releases the COM object, and the
 * Get/SetOriginalSapObject pair reads or swaps it.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.EcmActionLogCollection))]
    internal class EcmActionLogCollectionSap : BaseCOMBridge, EcmActionLogCollection
    {
        #region fields 

        private SAPbobsCOM.EcmActionLogCollection ecmactionlogcollection;
        #endregion

        #region properties

        public SAPbobsCOM.EcmActionLogCollection OriginalSapObject
        {
            get { return this.ecmactionlogcollection; }
            private set { this.ecmactionlogcollection = value; }
        }

        public EcmActionLogCollectionSap(SAPbobsCOM.EcmActionLogCollection __ecmactionlogcollection)
        {
            ecmactionlogcollection = __ecmactionlogcollection;
        }

        private string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }


        public int Count
        {
            get { return ecmactionlogcollection.Count; }
        }
        #endregion
        #region implementation 

        public EcmActionLog Item(object vtIndex)
        {
            var ret = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.EcmActionLog>(ecmactionlogcollection.Item(vtIndex), this);
            // The descriptor pairs the wrapper with a lambda that repeats the same COM
            // Item(vtIndex) call and the name "Item", for the base class's disposal tracking.
            this.disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = ret, GetOriginSAPValueMethod = () => ecmactionlogcollection.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return ret;
        }

        public EcmActionLog Add()
        {
            var ret = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.EcmActionLog>(ecmactionlogcollection.Add(), this);
            // The lambda repeats ecmactionlogcollection.Add(), not a lookup of the entry just
            // returned.
            this.disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = ret, GetOriginSAPValueMethod = () => ecmactionlogcollection.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return ret;
        }

        public void ToXMLFile(string bstrFileName)
        {
            ecmactionlogcollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike ToXMLFile, this and GetXMLSchema skip Execute and return the COM result
            // directly.
            var ret = ecmactionlogcollection.ToXMLString();
            return ret;
        }

        public string GetXMLSchema()
        {
            var ret = ecmactionlogcollection.GetXMLSchema();
            return ret;
        }


        #endregion
        #region BaseSapObject
        public override void DisposeImp()
        {
            // After the reference is nulled, Count, Item and the other forwarding members throw
            // NullReferenceException.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return ecmactionlogcollection;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // A null newObject passes the cast; an object of another type throws
            // InvalidCastException.
            ecmactionlogcollection = (SAPbobsCOM.EcmActionLogCollection)newObject;
        }
       
        #endregion

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration always throws, so callers walk the collection through Count and Item.
            throw new System.NotSupportedException();
        }
    }
}
