/*
 * Wraps an SAP Business One DI API withholding-tax item COM object behind the WTDItem interface.
 * Each property reads and writes straight through to the wrapped object, while the user-fields
 * wrapper is created lazily and registered with the base class's disposables list. The XML load
 * and save methods run the COM call first and then pass the object and method name to Execute. The
 * base class reaches the raw object through GetOriginalSapObject and SetOriginalSapObject, and
 * DisposeImp releases it.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

using NLog;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WTDItem))]
    class WTDItemSap : BaseCOMBridge, WTDItem, IDisposable
    {
        /// <summary>
        /// Every member forwards to this field, so after DisposeImp sets it to null no member can
        /// be used.
        /// </summary>
        SAPbobsCOM.WTDItem wtditem;
        public SAPbobsCOM.WTDItem OriginalSapObject { get => wtditem; private set => wtditem = value; }

        public WTDItemSap(SAPbobsCOM.WTDItem __wtditem)
        {
            wtditem = __wtditem;
        }
        /// <summary>
        /// Kept only in this wrapper and never passed to the COM object.
        /// </summary>
        private string token;

        public string Token
        {
            get => token;

            set => token = value;
        }

        public string ItemCode
        {
            get => wtditem.ItemCode;

            set => wtditem.ItemCode = value;
        }

        public string WTaxCode
        {
            get => wtditem.WTaxCode;

            set => wtditem.WTaxCode = value;
        }

        public DateTime EffectiveDateFrom
        {
            get => wtditem.EffectiveDateFrom;

            set => wtditem.EffectiveDateFrom = value;
        }

        public DateTime EffectiveDateTo
        {
            get => wtditem.EffectiveDateTo;

            set => wtditem.EffectiveDateTo = value;
        }
        private Fields userfields;
        public Fields UserFields
        {
            get
            {
                // The first access builds and registers the wrapper, and later accesses return the
                // cached one. The lambda reads wtditem when it is called, so it sees any object
                // set later through SetOriginalSapObject.
                if (userfields == null)
                {
                    userfields = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(wtditem.UserFields, this);
                    this.disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => wtditem.UserFields,
                        NameProperty = "UserFields"
                    });
                }
                return userfields;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            wtditem.ToXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, nameof(ToXMLFile));
        }

        public string ToXMLString()
        {
            return wtditem.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return wtditem.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            wtditem.FromXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, nameof(FromXMLFile));
        }

        public void FromXMLString(string bstrXML)
        {
            wtditem.FromXMLString(bstrXML);
            Execute(this.OriginalSapObject, nameof(FromXMLString));
        }


        public override void DisposeImp()
        {
            // The COM reference is released before the property is cleared.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return wtditem;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an object that is not a WTDItem
            // makes this assignment throw RuntimeBinderException.
            wtditem = (dynamic)newObject;
        }

    }
}
