/*
 * Wraps a COM web client form setting item behind the CylaLia DI interface. Each property get and
 * set is passed straight to the one wrapped object, except Token, which lives only in this
 * wrapper. The XML import calls and ToXMLFile first call the COM method, then hand the wrapped
 * object and the method name to the base class Execute. The object must not be used after
 * DisposeImp, which releases and clears the wrapped reference.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    using CylaLia.SAP.Wrapper;
    using CylaLia.SAP.Common;
    [Wraps(WrapperType = typeof(SAPbobsCOM.WebClientFormSettingItem))]
    class WebClientFormSettingItemSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.WebClientFormSettingItem
    {

        /// <summary>
        /// Single backing store. OriginalSapObject, GetOriginalSapObject and SetOriginalSapObject
        /// all read or replace this field, so replacing it changes the target of every forwarding
        /// member.
        /// </summary>
        private SAPbobsCOM.WebClientFormSettingItem webclientformsettingitem;
        public SAPbobsCOM.WebClientFormSettingItem OriginalSapObject
        {
            get { return webclientformsettingitem; }
            private set { webclientformsettingitem = value; }
        }
        public WebClientFormSettingItemSap(SAPbobsCOM.WebClientFormSettingItem __webclientformsettingitem)
        { webclientformsettingitem = __webclientformsettingitem; }
        /// <summary>
        /// Held only in this wrapper and never sent to the COM object, so it is not part of the XML
        /// output.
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
        public string Guid
        {
            get { return webclientformsettingitem.Guid; }
            set { webclientformsettingitem.Guid = value; }
        }

        public string ItemID
        {
            get { return webclientformsettingitem.ItemID; }
            set { webclientformsettingitem.ItemID = value; }
        }

        public int Order
        {
            get { return webclientformsettingitem.Order; }
            set { webclientformsettingitem.Order = value; }
        }

        public string Visible
        {
            get { return webclientformsettingitem.Visible; }
            set { webclientformsettingitem.Visible = value; }
        }

        public string Editable
        {
            get { return webclientformsettingitem.Editable; }
            set { webclientformsettingitem.Editable = value; }
        }

        public string VisibleInGrid
        {
            get { return webclientformsettingitem.VisibleInGrid; }
            set { webclientformsettingitem.VisibleInGrid = value; }
        }

        public string EditableInGrid
        {
            get { return webclientformsettingitem.EditableInGrid; }
            set { webclientformsettingitem.EditableInGrid = value; }
        }

        public void ToXMLFile(string bstrFileName)
        {
            webclientformsettingitem.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call has returned without throwing. ToXMLString and
            // GetXMLSchema skip it.
            Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return webclientformsettingitem.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return webclientformsettingitem.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            webclientformsettingitem.FromXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            webclientformsettingitem.FromXMLString(bstrXML);
            Execute(this.OriginalSapObject, "FromXMLString");
        }
        /// <summary>
        /// The COM object is released before the field is cleared. After this, any property or
        /// method call dereferences null.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return webclientformsettingitem;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so an object of the wrong type
            // fails on assignment rather than at compile time.
            this.webclientformsettingitem = (dynamic)newObject;
        }
    }
}
