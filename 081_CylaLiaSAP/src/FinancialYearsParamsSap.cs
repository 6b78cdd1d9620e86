/*
 * Wraps a SAP DI API financial-years parameter collection behind the CylaLia FinancialYearsParams
 * interface by forwarding each call to the held COM object. Item and Add wrap the returned child
 * through Wrapper.GetWrapper with this object as parent. They record it in the inherited
 * disposables list with a lambda that re-reads it from the COM collection, then call Execute on
 * the COM object.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.FinancialYearsParams))]
    partial class FinancialYearsParamsSap: BaseCOMBridge, CylaLia.BaseLayer.DI.FinancialYearsParams
    {

        public SAPbobsCOM.FinancialYearsParams OriginalSapObject
        {
            get => financialyearsparams;

            private set => financialyearsparams = value;
        }


        /// <summary>
        /// Used by every forwarding member; SetOriginalSapObject replaces it and DisposeImp sets it
        /// to null.
        /// </summary>
        SAPbobsCOM.FinancialYearsParams financialyearsparams;
        public FinancialYearsParamsSap(SAPbobsCOM.FinancialYearsParams __financialyearsparams)
        {
            financialyearsparams = __financialyearsparams;
        }
        string mos;
        public string Token
        {
            get => mos;
            set => mos = value;
        }

        public int Count => financialyearsparams.Count;

        public CylaLia.BaseLayer.DI.FinancialYearParams Item(object vtIndex)
        {
            dynamic founDsap = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(financialyearsparams.Item(vtIndex),this);
            // The lambda calls Item again with the same captured index, so the descriptor can
            // fetch the COM child again later.
            disposables.Add(new DisposeDecriptor { BaseObject = founDsap, GetOriginSAPValueMethod = () => { return financialyearsparams.Item(vtIndex); }, NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return founDsap;
        }

        public CylaLia.BaseLayer.DI.FinancialYearParams Add()
        {
            dynamic founDsap = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(financialyearsparams.Add(), this);

            
            // The stored lambda calls Add on the COM collection itself each time it runs.
            disposables.Add(new DisposeDecriptor { BaseObject = founDsap, GetOriginSAPValueMethod = () => { return financialyearsparams.Add(); }, NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            
            return founDsap;

        }

        public void ToXMLFile(string bstrFileName)
        {
            financialyearsparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            string funcreturnval = financialyearsparams.ToXMLString();
            return funcreturnval;
        }

        public string GetXMLSchema()
        {
            string funcreturnval = financialyearsparams.GetXMLSchema();
            return funcreturnval;

        }
        public override void DisposeImp()
        {
            // The COM reference is released before the field is cleared, so Count and the XML
            // methods have no object to forward to afterwards.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return financialyearsparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast is checked at run time, so an object of another type throws here.
            financialyearsparams = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is refused, so items are reached through Count and Item.
            throw new System.NotSupportedException();
        }
    }
}
