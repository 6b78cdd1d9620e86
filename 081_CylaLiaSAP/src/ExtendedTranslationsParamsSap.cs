/*
 * Wraps a COM collection of extended translation parameters behind the BaseLayer.DI interface,
 * forwarding calls to the held COM object. Item and Add wrap the returned element with this as
 * parent and record it in disposables with a delegate that repeats the same COM call. They then
 * call Execute with the method name. DisposeImp releases the COM object, and the
 * Get/SetOriginalSapObject overrides let the base read or replace it.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ExtendedTranslationsParams))]
    class ExtendedTranslationsParamsSap : BaseCOMBridge, BaseLayer.DI.ExtendedTranslationsParams
    {
        private SAPbobsCOM.ExtendedTranslationsParams extendedtranslationsparams;
        /// <summary>
        /// Kept only in this wrapper; it is never passed to the COM object.
        /// </summary>
        private string token;
        public SAPbobsCOM.ExtendedTranslationsParams OriginalSapObject { get => extendedtranslationsparams; private set => extendedtranslationsparams = value; }

        public ExtendedTranslationsParamsSap(SAPbobsCOM.ExtendedTranslationsParams __extendedtranslationsparams)
        {
            extendedtranslationsparams = __extendedtranslationsparams;
        }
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
        /// <summary>
        /// Read from the COM object on every access, so it reflects additions made through Add.
        /// </summary>
        public int Count { get => extendedtranslationsparams.Count; }

        public BaseLayer.DI.ExtendedTranslationParams Item(object vtIndex)
        {
            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ExtendedTranslationParams>(extendedtranslationsparams.Item(vtIndex), this);
            // The delegate reads the field when it runs, so after SetOriginalSapObject it fetches
            // from the new COM object using the captured vtIndex.
            disposables.Add(new BaseCom.DisposeDecriptor
            {
                BaseObject = result,
                // ReSharper disable once ImplicitlyCapturedClosure
                GetOriginSAPValueMethod = delegate () { return extendedtranslationsparams.Item(vtIndex); },
                NameMethod = "Item"
            });
            Execute(OriginalSapObject, "Item");
            return result;
        }
        public BaseLayer.DI.ExtendedTranslationParams Add()
        {
            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ExtendedTranslationParams>(extendedtranslationsparams.Add(), this);
            disposables.Add(new BaseCom.DisposeDecriptor
            {
                BaseObject = result,
                // ReSharper disable once ImplicitlyCapturedClosure
                GetOriginSAPValueMethod = delegate () { return extendedtranslationsparams.Add(); },
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");
            return result;
        }

        public void ToXMLFile(string bstrFileName)
        {
            extendedtranslationsparams.ToXMLFile(bstrFileName);
            // Unlike ToXMLString and GetXMLSchema, this call is followed by Execute.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            return extendedtranslationsparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return extendedtranslationsparams.GetXMLSchema();
        }
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Clears the field through the setter so the wrapper no longer refers to the released
            // COM object.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return extendedtranslationsparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException if newObject is not an
            // ExtendedTranslationsParams.
            this.extendedtranslationsparams = (SAPbobsCOM.ExtendedTranslationsParams)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // A foreach over this wrapper throws here, so callers enumerate with Count and Item
            // instead.
            throw new System.NotSupportedException();
        }
    }
}
