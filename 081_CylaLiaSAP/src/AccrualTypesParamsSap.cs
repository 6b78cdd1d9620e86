/*
 * Wraps an SAP Business One DI API accrual-types parameter collection behind the CylaLia DI
 * interface, forwarding count, item lookup, adding and XML export to the underlying COM object.
 * Item and Add wrap the returned SAP element through the shared wrapper factory with this object
 * as parent, then record a descriptor in the inherited disposables list. The descriptor holds the
 * wrapped element and a delegate that fetches it again from the SAP object. Item, Add and
 * ToXMLFile pass the SAP object and the method name to the inherited Execute after the call.
 * DisposeImp releases the COM object and clears the reference.
 */
#pragma warning disable 108
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using SAPbobsCOM;
using PostSharp.Patterns.Diagnostics;
#pragma warning restore 108

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.AccrualTypesParams))]
    class AccrualTypesParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.AccrualTypesParams 
    {
        /// <summary>
        /// Only the constructor and SetOriginalSapObject assign this, and DisposeImp sets it to
        /// null.
        /// </summary>
        public SAPbobsCOM.AccrualTypesParams OriginalSapObject
        {
            get;
            private set;
        }

        public AccrualTypesParamsSap(SAPbobsCOM.AccrualTypesParams __accrualtypesparams)
        {
            OriginalSapObject = __accrualtypesparams;
        }

        /// <summary>
        /// Stored only here; nothing in this class reads the token.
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
                return OriginalSapObject.Count;
            }
        }

        public CylaLia.BaseLayer.DI.AccrualTypeParams Item(object vtIndex)
        {
            // The descriptor's delegate captures vtIndex, so calling it re-reads the same index
            // from the SAP object rather than reusing this wrapped instance.
            var wrappedObject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AccrualTypeParams>(OriginalSapObject.Item(vtIndex), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = wrappedObject,
                GetOriginSAPValueMethod = new Func<object>(delegate { return OriginalSapObject.Item(vtIndex); }),
                NameMethod = "Item"
            });
            Execute(OriginalSapObject, "Item");
            return (CylaLia.BaseLayer.DI.AccrualTypeParams)wrappedObject;
        }

        public CylaLia.BaseLayer.DI.AccrualTypeParams Add()
        {
            var wrappedObject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AccrualTypeParams>(OriginalSapObject.Add(), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = wrappedObject,
                GetOriginSAPValueMethod = new Func<object>(delegate { return OriginalSapObject.Add(); }),
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");
            return (CylaLia.BaseLayer.DI.AccrualTypeParams)wrappedObject;
        }

        public void ToXMLFile(string bstrFileName)
        {
            OriginalSapObject.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            string stringReturn0 = OriginalSapObject.ToXMLString();
            return stringReturn0;
        }

        public string GetXMLSchema()
        {
            string stringReturn0 = OriginalSapObject.GetXMLSchema();
            return stringReturn0;
        }

        public override void DisposeImp()
        {
            try
            {
                // Releasing first and then nulling means GetOriginalSapObject returns null after
                // disposal, and any forwarding member would then fail on the null reference.
                Common.Memory.ReleaseCOMObject(OriginalSapObject);
                OriginalSapObject = null;
            }
            catch (Exception e)
            {
                // A bare throw rethrows while keeping the original stack trace.
                throw;
            }
        }

        public override object GetOriginalSapObject()
        {
            try
            {
                return OriginalSapObject;
            }
            catch (Exception e)
            {
                throw;
            }
        }

        public override void SetOriginalSapObject(object newObject)
        {
            try
            {
                // The cast throws InvalidCastException if newObject is not an AccrualTypesParams,
                // leaving the previous object in place.
                OriginalSapObject = (SAPbobsCOM.AccrualTypesParams)(newObject);
            }
            catch (Exception e)
            {
                throw;
            }
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration always throws, so callers must loop from zero to Count with Item
            // instead.
            throw new System.NotSupportedException();
        }
    }
}
