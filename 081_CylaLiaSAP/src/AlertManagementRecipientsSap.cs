/*
 * Adapts an SAPbobsCOM alert-recipients COM collection to the CylaLia AlertManagementRecipients
 * interface by forwarding each call to the held COM object. Item and Add wrap the returned COM
 * element through Wrapper.GetWrapper with this collection as parent, record it in disposables,
 * then call Execute with the member name. DisposeImp releases the COM object, and the field is
 * only swapped through SetOriginalSapObject.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    using CylaLia.SAP.Wrapper;

    [Wraps( WrapperType = typeof( SAPbobsCOM.AlertManagementRecipients ) )]
    internal class AlertManagementRecipientsSap : BaseCOMBridge , CylaLia.BaseLayer.DI.AlertManagementRecipients
    {
        public SAPbobsCOM.AlertManagementRecipients OriginalSapObject
        {
            get { return alertmanagementrecipients; }
            private set { alertmanagementrecipients = value; }
        }
        private SAPbobsCOM.AlertManagementRecipients alertmanagementrecipients;
        /// <summary>
        /// The descriptor's lambda re-reads the same vtIndex, so the base bridge can fetch the raw
        /// COM element again; NameMethod matches the name passed to Execute.
        /// </summary>
        public CylaLia.BaseLayer.DI.AlertManagementRecipient Item(Object vtIndex)
        {
            dynamic wrapper = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AlertManagementRecipient>(this.alertmanagementrecipients.Item(vtIndex),this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = wrapper,
                GetOriginSAPValueMethod = () => this.alertmanagementrecipients.Item(vtIndex),
                NameMethod = "Item"
            });
            Execute(OriginalSapObject, "Item");
            return wrapper;
        }

        /// <summary>
        /// Same wrap, record and Execute sequence as Item, with NameMethod "Add".
        /// </summary>
        public CylaLia.BaseLayer.DI.AlertManagementRecipient Add()
        {
            dynamic wrapper = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AlertManagementRecipient>(this.alertmanagementrecipients.Add(),this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = wrapper,
                GetOriginSAPValueMethod = () => this.alertmanagementrecipients.Add(),
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");
            return wrapper;
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.alertmanagementrecipients.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// ToXMLString and GetXMLSchema pass straight through without calling Execute.
        /// </summary>
        public string ToXMLString()
        {
            return this.alertmanagementrecipients.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return this.alertmanagementrecipients.GetXMLSchema();
        }

        public AlertManagementRecipientsSap(SAPbobsCOM.AlertManagementRecipients __alertmanagementrecipients)
        {
            alertmanagementrecipients = __alertmanagementrecipients;
        }

        /// <summary>
        /// Release happens before nulling; afterwards Item, Add or Count dereference null and throw
        /// NullReferenceException.
        /// </summary>
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.alertmanagementrecipients;
        }

        /// <summary>
        /// A value that is not an SAPbobsCOM.AlertManagementRecipients throws InvalidCastException.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            this.alertmanagementrecipients = (SAPbobsCOM.AlertManagementRecipients)newObject;
        }

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        private string token;

        public int Count
        {
            get { return alertmanagementrecipients.Count; }
        }

        /// <summary>
        /// Enumeration always throws NotSupportedException, so callers loop over Count and Item
        /// instead.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }

}
