/*
 * Wraps an SAP COM employee full-names parameter collection behind the CylaLia.BaseLayer.DI
 * interface. Item and Add each wrap the returned COM element through Wrapper.GetWrapper with this
 * collection as parent, record a DisposeDecriptor in the inherited disposables list, and then
 * report the call by name to Execute. Count and the XML export calls pass straight to the COM
 * object, and DisposeImp releases it.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{   [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.EmployeeFullNamesParamsCollection))]
    internal class EmployeeFullNamesParamsCollectionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.EmployeeFullNamesParamsCollection 
    {
        /// <summary>
        /// The wrapped COM object; OriginalSapObject, GetOriginalSapObject and SetOriginalSapObject
        /// all read or replace this one field.
        /// </summary>
        private SAPbobsCOM.EmployeeFullNamesParamsCollection employeefullnamesparamscollection;

        public SAPbobsCOM.EmployeeFullNamesParamsCollection OriginalSapObject
        {
            get { return this.employeefullnamesparamscollection; }
            private set { this.employeefullnamesparamscollection = value; }
        }

        public EmployeeFullNamesParamsCollectionSap(SAPbobsCOM.EmployeeFullNamesParamsCollection __employeefullnamesparamscollection)
        {
            this.employeefullnamesparamscollection = __employeefullnamesparamscollection;
        }


        private string strToken;
        public string Token
        {
            get { return this.strToken; }
            set { this.strToken = value; }
        }


        public int Count
        {
            get
            {
                return this.employeefullnamesparamscollection.Count;
            }
        }

        public BaseLayer.DI.EmployeeFullNamesParams Item(object vtIndex)
        {
            // The element is wrapped as dynamic with this collection as parent, so the caller gets
            // a BaseLayer.DI.EmployeeFullNamesParams view rather than the raw COM element.
            dynamic tmp = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.EmployeeFullNamesParams>((employeefullnamesparamscollection.Item(vtIndex)), this);
            // The lambda captures vtIndex, so the descriptor can fetch the same element again from
            // the collection by that index.
            disposables.Add(new DisposeDecriptor { BaseObject = tmp, GetOriginSAPValueMethod = () => employeefullnamesparamscollection.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return tmp;
        }

        public BaseLayer.DI.EmployeeFullNamesParams Add()
        {
            dynamic tmp = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.EmployeeFullNamesParams>(employeefullnamesparamscollection.Add(), this);
            disposables.Add(new DisposeDecriptor { BaseObject = tmp, GetOriginSAPValueMethod = () => employeefullnamesparamscollection.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return tmp;
        }

        public void ToXMLFile(string bstrFileName)
        {
            employeefullnamesparamscollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return employeefullnamesparamscollection.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return employeefullnamesparamscollection.GetXMLSchema();
        }

        public override void DisposeImp()
        {
            // The COM reference is released before the field is nulled, so OriginalSapObject
            // returns null after disposal.
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.employeefullnamesparamscollection;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts to the field's COM interface at run time, so an object of
            // another type throws here.
            this.employeefullnamesparamscollection = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not supported, so callers loop over Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
