/*
 * Wraps an SAP DI API alert-management parameters collection behind the CylaLia interface,
 * forwarding each call to the held COM object. Item and Add wrap the returned SAP element with
 * this collection as parent and record a dispose descriptor for it. They and ToXMLFile then pass
 * the method name to the inherited Execute. DisposeImp releases the COM object, and
 * SetOriginalSapObject can swap it for another.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.AlertManagementParamsCollection))]
    class AlertManagementParamsCollectionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.AlertManagementParamsCollection
    {
        /// <summary>
        /// Hides the base member with `new` and reads the same field as GetOriginalSapObject; the
        /// private setter exists so DisposeImp can null it.
        /// </summary>
        public new SAPbobsCOM.AlertManagementParamsCollection OriginalSapObject
        {
            get { return alertmanagementparamscollection; }
            private set { alertmanagementparamscollection = value; }
        }

        public AlertManagementParamsCollectionSap(SAPbobsCOM.AlertManagementParamsCollection __alertmanagementparamscollection)
        {
            alertmanagementparamscollection = __alertmanagementparamscollection;
        }

        private SAPbobsCOM.AlertManagementParamsCollection alertmanagementparamscollection;
        /// <summary>
        /// Only stored and returned here; nothing in this class passes the token to the SAP object.
        /// </summary>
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

        public int Count
        {
            get
            {
                return alertmanagementparamscollection.Count;
            }
        }

        public CylaLia.BaseLayer.DI.AlertManagementParams Item(object vtIndex)
        {
            dynamic iit = null;

            // vtIndex is passed to SAP unchanged, so whatever index or key the SAP collection
            // accepts applies here.
            iit = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AlertManagementParams>(alertmanagementparamscollection.Item(vtIndex), this);
            // The lambda captures vtIndex and reads the field when invoked, so it re-fetches from
            // whatever object SetOriginalSapObject last assigned.
            disposables.Add(new DisposeDecriptor() { BaseObject = iit, GetOriginSAPValueMethod = () => alertmanagementparamscollection.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");

            return iit;
        }

        public CylaLia.BaseLayer.DI.AlertManagementParams Add()
        {
            dynamic iit = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AlertManagementParams>(alertmanagementparamscollection.Add(), this);
            // Invoking this lambda calls Add on the SAP collection again rather than returning the
            // element wrapped above.
            disposables.Add(new DisposeDecriptor() { BaseObject = iit, GetOriginSAPValueMethod = () => alertmanagementparamscollection.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");

            return iit;
        }

        public void ToXMLFile(string bstrFileName)
        {
            alertmanagementparamscollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike ToXMLFile, the result is returned without a call to Execute.
            var iit = alertmanagementparamscollection.ToXMLString();
            return iit;
        }

        public string GetXMLSchema()
        {
            var iit = alertmanagementparamscollection.GetXMLSchema();
            return iit;
        }

        public override void DisposeImp()
        {

            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // After release the getter returns null, so any later forwarded call on this wrapper
            // fails with a NullReferenceException.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return alertmanagementparamscollection;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at runtime; an object of another type throws
            // a RuntimeBinderException.
            alertmanagementparamscollection = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
