/*
 * Wraps an SAP Business One LegalDataDetailCollection COM object behind the
 * LegalDataDetailCollection interface, forwarding count, item lookup, row addition and XML export
 * to the held COM reference. Each detail returned by Item or Add is wrapped through
 * Wrapper.GetWrapper with this instance as parent, then recorded in disposables with a delegate
 * that repeats the COM call. DisposeImp releases the COM object and clears the field, so members
 * that read it should not be used afterwards. SetOriginalSapObject swaps the wrapped reference in
 * place.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.LegalDataDetailCollection))]
    class LegalDataDetailCollectionSap : BaseCOMBridge, LegalDataDetailCollection
    {
        /// <summary>
        /// Every member reads through this field, and DisposeImp sets it to null.
        /// </summary>
        private SAPbobsCOM.LegalDataDetailCollection legaldatadetailcollection;
        public SAPbobsCOM.LegalDataDetailCollection OriginalSapObject
        {
            get { return legaldatadetailcollection; }
            private set { legaldatadetailcollection = value; }
        }
        public LegalDataDetailCollectionSap(SAPbobsCOM.LegalDataDetailCollection __legaldatadetailcollection)
        {
            legaldatadetailcollection = __legaldatadetailcollection;
        }

        #region LegalDataDetailCollection Members

        /// <summary>
        /// Token is kept only in this wrapper and is never passed to the COM object.
        /// </summary>
        private string token;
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
                return legaldatadetailcollection.Count;
            }
        }

        /// <summary>
        /// vtIndex goes unchanged to the COM Item call, so the accepted index types and range are
        /// whatever that call allows.
        /// </summary>
        public LegalDataDetail Item(object vtIndex)
        {
            var vtObject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.LegalDataDetail>(legaldatadetailcollection.Item(vtIndex), this);
            // If the COM Item call throws, nothing is recorded here and Execute is not reached.
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = vtObject,
                GetOriginSAPValueMethod = () => legaldatadetailcollection.Item(vtIndex),
                NameMethod = "Item"
            });
            Execute(OriginalSapObject, "Item");
            LegalDataDetail __item;
            __item = vtObject;
            return __item;
        }

        public LegalDataDetail Add()
        {
            // As in Item, a failing COM Add throws before the wrapper is recorded in disposables.
            var vtAdd = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.LegalDataDetail>(legaldatadetailcollection.Add(), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = vtAdd,
                GetOriginSAPValueMethod = () => legaldatadetailcollection.Add(),
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");
            LegalDataDetail __add;
            __add = vtAdd;
            return __add;
        }

        public void ToXMLFile(string bstrFileName)
        {
            legaldatadetailcollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            string __string;
            // Unlike ToXMLFile, this method and GetXMLSchema return the COM result without calling
            // Execute.
            __string = legaldatadetailcollection.ToXMLString();
            return __string;
        }

        public string GetXMLSchema()
        {
            string __string;
            __string = legaldatadetailcollection.GetXMLSchema();
            return __string;
        }
        #endregion

        #region IBaseSap Members
        public override void DisposeImp()
        {
            // The COM release runs before the private setter drops the reference.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return legaldatadetailcollection;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException when newObject is some other non-null type.
            legaldatadetailcollection = (SAPbobsCOM.LegalDataDetailCollection)newObject;
        }
        #endregion

        /// <summary>
        /// Enumeration always throws NotSupportedException, so callers walk the collection with
        /// Count and Item.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
