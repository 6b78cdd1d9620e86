/*
 * Wraps an SAP Business One DI API service call problem subtype parameters collection behind the
 * CylaLia base-layer interface, passing each call through to the held COM object. Item and Add
 * wrap each returned element with Wrapper.GetWrapper, using this instance as parent, record a
 * dispose descriptor that can fetch the raw element again, and then call Execute with the method
 * name. The XML calls go straight to the COM collection. DisposeImp releases the COM object and
 * clears the reference, so Count, Item, Add and the XML calls then fail with a null reference
 * until SetOriginalSapObject supplies a new collection.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;
using System.Runtime.CompilerServices;
using HTTP = CylaLia.BaseLayer;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ServiceCallProblemSubTypeParamsCollection))]
    class ServiceCallProblemSubTypeParamsCollectionSap : BaseCOMBridge, HTTP.DI.ServiceCallProblemSubTypeParamsCollection
    {
        /// <summary>
        /// The wrapped COM collection, shared by every member and null after DisposeImp.
        /// </summary>
        private SAPbobsCOM.ServiceCallProblemSubTypeParamsCollection servicecallproblemsubtypeparamscollection;
        private string token;
        public SAPbobsCOM.ServiceCallProblemSubTypeParamsCollection OriginalSapObject { get => servicecallproblemsubtypeparamscollection; private set => servicecallproblemsubtypeparamscollection = value; }
        #region implementation
        public ServiceCallProblemSubTypeParamsCollectionSap(SAPbobsCOM.ServiceCallProblemSubTypeParamsCollection __servicecallproblemsubtypeparamscollection)
        {
            this.servicecallproblemsubtypeparamscollection = __servicecallproblemsubtypeparamscollection;
        }
        #endregion
        #region interface

        /// <summary>
        /// Only stored and returned; nothing here passes it to the COM collection.
        /// </summary>
        public string Token
        {
            get => token; set
            {
                token = value;
            }
        }
        public int Count => this.servicecallproblemsubtypeparamscollection.Count;

        public CylaLia.BaseLayer.DI.ServiceCallProblemSubTypeParams Item(object vtIndex)
        {
            // vtIndex is passed unchanged to the COM Item call; if that call throws, no descriptor
            // is recorded and Execute is not reached.
            object Result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ServiceCallProblemSubTypeParams>(servicecallproblemsubtypeparamscollection.Item(vtIndex), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = Result,
                GetOriginSAPValueMethod = () => { return servicecallproblemsubtypeparamscollection.Item(vtIndex); },
                NameMethod = "Item"
            });
            Execute(OriginalSapObject, "Item");
            return (CylaLia.BaseLayer.DI.ServiceCallProblemSubTypeParams)Result;
        }

        public CylaLia.BaseLayer.DI.ServiceCallProblemSubTypeParams Add()
        {
            // The new element comes from the COM Add call and is wrapped before it is recorded and
            // returned.
            object Result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ServiceCallProblemSubTypeParams>(servicecallproblemsubtypeparamscollection.Add(), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = Result,
                GetOriginSAPValueMethod = () => { return servicecallproblemsubtypeparamscollection.Add(); },
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");
            return (CylaLia.BaseLayer.DI.ServiceCallProblemSubTypeParams)Result;
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.servicecallproblemsubtypeparamscollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            string Result2 = this.servicecallproblemsubtypeparamscollection.ToXMLString();
            return Result2;
        }

        public string GetXMLSchema()
        {
            string Result3 = this.servicecallproblemsubtypeparamscollection.GetXMLSchema();
            return Result3;
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the field makes GetOriginalSapObject return null after disposal.
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return this.servicecallproblemsubtypeparamscollection;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Any object that is not this collection type causes an InvalidCastException here.
            this.servicecallproblemsubtypeparamscollection = (SAPbobsCOM.ServiceCallProblemSubTypeParamsCollection)newObject;
        }
        #endregion

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration always throws, so elements can be reached only by index through Count
            // and Item.
            throw new System.NotSupportedException();
        }
    }
}
