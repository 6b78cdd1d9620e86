/*
 * Wraps an SAP Business One DI API electronic series collection behind the CylaLia
 * ElectronicSeriesCollection interface, forwarding each call to the held COM object. Item and Add
 * wrap the returned series with Wrapper.GetWrapper, passing this object as parent. They then
 * record a dispose descriptor in the inherited disposables list and pass the call name to Execute.
 * DisposeImp releases the COM object, so members that touch it fail afterward.
 */
using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer;
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ElectronicSeriesCollection))]
    partial class ElectronicSeriesCollectionSap : BaseCOMBridge, ElectronicSeriesCollection, IDisposable, IBaseSap
    {
        /// <summary>
        /// Held COM object that every forwarding member reads; it is null after DisposeImp.
        /// </summary>
        private SAPbobsCOM.ElectronicSeriesCollection electronicseriescollection;

        public SAPbobsCOM.ElectronicSeriesCollection OriginalSapObject
        {
            get
            {
                return electronicseriescollection;
            }
            private set
            {
                electronicseriescollection = value;
            }
        }
        public ElectronicSeriesCollectionSap(SAPbobsCOM.ElectronicSeriesCollection __electronicseriescollection)
        {
            electronicseriescollection = __electronicseriescollection;
        }
        private string _token;
        public string Token
        {
            get
            {
                return _token;
            }
            set
            {
                _token = value;
            }
        }
        public int Count
        {
            get
            {
                return electronicseriescollection.Count;
            }
        }
        public CylaLia.BaseLayer.DI.ElectronicSeries Item(object vtIndex)
        {
            // vtIndex is passed through unchanged, so its accepted types and range are whatever
            // the COM collection allows.
            var returnValue = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ElectronicSeries>(electronicseriescollection.Item(vtIndex), this);
            // The descriptor pairs the wrapper with a delegate that repeats the same COM call, so
            // base-class code can obtain the underlying value again by name.
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = returnValue,
                GetOriginSAPValueMethod = () => { return electronicseriescollection.Item(vtIndex); },
                NameMethod = "Item"
            });
            Execute(OriginalSapObject, "Item");
            return returnValue;
        }
        public CylaLia.BaseLayer.DI.ElectronicSeries Add()
        {
            var returnValue = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ElectronicSeries>(electronicseriescollection.Add(), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = returnValue,
                GetOriginSAPValueMethod = () => { return electronicseriescollection.Add(); },
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");
            return returnValue;
        }
        public void ToXMLFile(string bstrFileName)
        {
            electronicseriescollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            // Unlike ToXMLFile, the two XML getters return directly without calling Execute.
            var returnValue = electronicseriescollection.ToXMLString();
            return returnValue;
        }
        public string GetXMLSchema()
        {
            var returnValue = electronicseriescollection.GetXMLSchema();
            return returnValue;
        }
        public override void DisposeImp()
        {
            // Release comes before nulling so the reference is still available to free; afterward
            // Count, Item and Add throw NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return electronicseriescollection;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException if newObject is not an
            // ElectronicSeriesCollection, while null is accepted.
            electronicseriescollection = (SAPbobsCOM.ElectronicSeriesCollection)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration always throws, so iteration has to go through Count and Item.
            throw new System.NotSupportedException();
        }
    }
}
