/*
 * Wraps a SAPbobsCOM web client variant selected column collection behind the CylaLia interface,
 * forwarding each call to the held COM object. Item and Add wrap the returned COM column through
 * Wrapper.GetWrapper with this collection as parent. They then record a dispose descriptor in the
 * inherited disposables list and call Execute with the method name. ToXMLFile and Remove also call
 * Execute after forwarding, while Count and the XML readers only forward. The COM object is given
 * at construction, can be replaced through SetOriginalSapObject, and is released in DisposeImp.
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
    [Wraps(WrapperType = typeof(SAPbobsCOM.WebClientVariantSelectedColumnCollection))]
    internal class WebClientVariantSelectedColumnCollectionSap : BaseCOMBridge, WebClientVariantSelectedColumnCollection, IDisposable, IBaseSap
    {
        /// <summary>
        /// Every forwarding member reads this field, so it must be non-null until DisposeImp clears
        /// it.
        /// </summary>
        SAPbobsCOM.WebClientVariantSelectedColumnCollection webclientvariantselectedcolumncollection;

        public SAPbobsCOM.WebClientVariantSelectedColumnCollection OriginalSapObject { get { return webclientvariantselectedcolumncollection; } private set { webclientvariantselectedcolumncollection=value; } }

        public WebClientVariantSelectedColumnCollectionSap(SAPbobsCOM.WebClientVariantSelectedColumnCollection __webclientvariantselectedcolumncollection)
        {
            webclientvariantselectedcolumncollection = __webclientvariantselectedcolumncollection;
        }

        /// <summary>
        /// Only stored and returned here; nothing in this class reads it.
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
                return webclientvariantselectedcolumncollection.Count;
            }
        }

        public WebClientVariantSelectedColumn Item(object vtIndex)
        {
            // The COM item is fetched and wrapped first; the descriptor's lambda reads the field
            // when it runs, so it fetches the same vtIndex from whatever object the field holds
            // then.
            var toReturn = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientVariantSelectedColumn>(webclientvariantselectedcolumncollection.Item(vtIndex), this);
            this.disposables.Add(new DisposeDecriptor()
            {
                BaseObject = toReturn,
                GetOriginSAPValueMethod = () => { return webclientvariantselectedcolumncollection.Item(vtIndex); },
                NameMethod = "Item"
            });
            // Execute runs only after the COM call returned, so an exception from the COM call
            // skips it.
            Execute(OriginalSapObject, "Item");
            return toReturn;
        }

        public WebClientVariantSelectedColumn Add()
        {
            var toReturn = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientVariantSelectedColumn>(webclientvariantselectedcolumncollection.Add(), this);
            this.disposables.Add(new DisposeDecriptor()
            {
                BaseObject = toReturn,
                GetOriginSAPValueMethod = () => { return webclientvariantselectedcolumncollection.Add(); },
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");
            return toReturn;
        }

        public void ToXMLFile(string bstrFileName)
        {
            webclientvariantselectedcolumncollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike ToXMLFile and Remove, this and GetXMLSchema make no Execute call.
            return webclientvariantselectedcolumncollection.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return webclientvariantselectedcolumncollection.GetXMLSchema();
        }

        public void Remove(object vtIndex)
        {
            webclientvariantselectedcolumncollection.Remove(vtIndex);
            Execute(OriginalSapObject, "Remove");
        }

        public override void DisposeImp()
        {
            // After release the field is nulled, so any later forwarding call throws a
            // NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return webclientvariantselectedcolumncollection;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for an object of another type.
            this.webclientvariantselectedcolumncollection = (SAPbobsCOM.WebClientVariantSelectedColumnCollection)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not supported, so callers iterate with Count and Item.
            throw new System.NotSupportedException();
        }
    }
}
