/*
 * Wraps a COM collection of extended-translation item lines behind the CylaLia interface and
 * forwards each call to the held COM object. Item and Add wrap the returned COM line in a wrapper
 * linked to this parent. They also add a descriptor, holding a lambda that can fetch the raw line
 * again, to the inherited disposables list. Item, Add, Remove and ToXMLFile then call Execute on
 * the held object, while the XML string and schema reads do not.
 */
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ExtendedTranslation_ItemLines))]
    class ExtendedTranslation_ItemLinesSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.ExtendedTranslation_ItemLines
    {
        /// <summary>
        /// Every member forwards to this COM collection. SetOriginalSapObject can replace it, and
        /// DisposeImp sets it to null.
        /// </summary>
        private SAPbobsCOM.ExtendedTranslation_ItemLines extendedtranslation_itemlines;

        public SAPbobsCOM.ExtendedTranslation_ItemLines OriginalSapObject
        {
            get
            {
                return extendedtranslation_itemlines;
            }

            private set
            {

                extendedtranslation_itemlines = value;

            }
        }

        [Log()]
        public ExtendedTranslation_ItemLinesSap(SAPbobsCOM.ExtendedTranslation_ItemLines __extendedtranslation_itemlines)
        {
            extendedtranslation_itemlines = __extendedtranslation_itemlines;
        }
        /// <summary>
        /// Token is only stored and returned here; nothing else in this class reads it.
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
                return extendedtranslation_itemlines.Count;
            }
        }

        public BaseLayer.DI.ExtendedTranslation_ItemLine Item(object vtIndex)
        {
            var obj = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ExtendedTranslation_ItemLine>(extendedtranslation_itemlines.Item(vtIndex), this);
            // The lambda captures vtIndex and calls Item again, so invoking it yields a fresh COM
            // reference rather than obj's.
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = obj, GetOriginSAPValueMethod = () => { return extendedtranslation_itemlines.Item(vtIndex); }, NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return (obj);
        }

        public BaseLayer.DI.ExtendedTranslation_ItemLine Add()
        {
            var obj = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ExtendedTranslation_ItemLine>(extendedtranslation_itemlines.Add(), this);
            // Invoking this lambda calls Add on the collection again rather than returning the
            // line wrapped above.
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = obj, GetOriginSAPValueMethod = () => { return extendedtranslation_itemlines.Add(); }, NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return (obj);
        }

        public void ToXMLFile(string bstrFileName)
        {
            extendedtranslation_itemlines.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            var __result__ = extendedtranslation_itemlines.ToXMLString();

            return (__result__);
        }

        public string GetXMLSchema()
        {
            var __result__ = extendedtranslation_itemlines.GetXMLSchema();

            return (__result__);
        }

        public void Remove(object vtIndex)
        {
            extendedtranslation_itemlines.Remove(vtIndex);
            Execute(OriginalSapObject, "Remove");
        }

        [Log()]
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Setting the property nulls the field, so GetOriginalSapObject returns null after
            // disposal.
            OriginalSapObject = null;
        }


        [Log()]
        public override object GetOriginalSapObject()
        {
            return extendedtranslation_itemlines;
        }
        [Log()]
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to runtime, so an object that doesn't fit the
            // COM interface throws here.
            extendedtranslation_itemlines = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Lines are reached through Count and Item instead of enumeration.
            throw new System.NotSupportedException();
        }
    }
}
