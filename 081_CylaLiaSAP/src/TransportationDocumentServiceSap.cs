/*
 * Wraps a transportation document service COM object so callers can use it through the library's
 * own interfaces. Each method takes the library's wrapper arguments, casts them to their Sap
 * wrapper types and unwraps them with OriginalSapObject. It then forwards the call to the held COM
 * service and wraps any returned COM object with Wrapper.GetWrapper, passing this as parent. The
 * get, add, update and cancel operations each call Execute with the method name after the COM call
 * succeeds. DisposeImp releases the COM object and clears the field, so calls made after disposal
 * find no service.
 */
#pragma warning disable CS1591

#region using

using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using Newtonsoft.Json;
using System;
using System.Runtime.CompilerServices;
using PostSharp.Patterns.Diagnostics;

#endregion

namespace CylaLia.SAP
{
    /// <summary>
    /// This is an COM Bridged class, can be use as a standard C# class 
    ///</summary>
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.TransportationDocumentService))]
    class TransportationDocumentServiceSap : BaseCOMBridge, TransportationDocumentService
    {

        /// <summary>
        /// The single COM service every call goes through. It is set by the constructor or
        /// SetOriginalSapObject and cleared to null by DisposeImp.
        /// </summary>
        private SAPbobsCOM.TransportationDocumentService transportationdocumentservice;
        /// <summary>
        /// Backing field for Token; nothing else in this class reads it.
        /// </summary>
        string token;

        #region Wrapped Object

        /// <summary> 
        /// Gets or sets the Interop Wrapped object
        ///</summary>
        public SAPbobsCOM.TransportationDocumentService OriginalSapObject
        {
            get { return transportationdocumentservice; }
            private set
            {
                transportationdocumentservice = value;
            }
        }

        #endregion
        #region Constructors 

        /// <summary>
        /// The argument is stored without a null check, so a null service only fails later, with a
        /// NullReferenceException on the first forwarded call.
        /// </summary>
        public TransportationDocumentServiceSap(SAPbobsCOM.TransportationDocumentService __transportationdocumentservice)
        {
            transportationdocumentservice = __transportationdocumentservice;
        }

        #endregion
        #region Properties

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        #endregion
        #region Public Methods

        public Object GetDataInterface(CylaLia.BaseLayer.DI.TransportationDocumentServiceDataInterfaces enumMSDI)
        {
            try
            {

                // Converts the library's enum value into the matching COM enum before the call,
                // because the COM service only accepts its own enum type.
                var unionType_enumMSDI = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.TransportationDocumentServiceDataInterfaces>(enumMSDI);


                // The wrapped result gets this as parent but, unlike the Get and Add results, is
                // not added to disposables.
                var ret = Wrapper.Wrapper.GetWrapper(transportationdocumentservice.GetDataInterface(unionType_enumMSDI), this);

                try
                {


                    return ret;

                }
                finally
                {

                }



            }
            catch (Exception ex)
            {

                // A bare throw rethrows with the original stack trace intact; ex is never read.
                throw;
            }
            finally
            {
            }
        }

        public Object GetDataInterfaceFromXMLFile(String bstrFileName)
        {
            try
            {




                // The file name is passed to the COM service unchanged, and the returned object is
                // wrapped the same way as in GetDataInterface.
                var ret = Wrapper.Wrapper.GetWrapper(transportationdocumentservice.GetDataInterfaceFromXMLFile(bstrFileName), this);

                try
                {


                    return ret;

                }
                finally
                {

                }



            }
            catch (Exception ex)
            {

                throw;
            }
            finally
            {
            }
        }

        public Object GetDataInterfaceFromXMLString(String bstrXMLString)
        {
            try
            {




                // The XML text is forwarded as is, and the returned object is wrapped with this as
                // parent.
                var ret = Wrapper.Wrapper.GetWrapper(transportationdocumentservice.GetDataInterfaceFromXMLString(bstrXMLString), this);

                try
                {


                    return ret;

                }
                finally
                {

                }



            }
            catch (Exception ex)
            {

                throw;
            }
            finally
            {
            }
        }

        public CylaLia.BaseLayer.DI.TransportationDocumentData GetTransportationDocument(CylaLia.BaseLayer.DI.TransportationDocumentParams pITransportationDocumentParams)
        {
            try
            {


                // The as cast yields null for a null argument or one that is not a
                // TransportationDocumentParamsSap, so reading OriginalSapObject then throws
                // NullReferenceException rather than InvalidCastException.
                var _pitransportationdocumentparams = (pITransportationDocumentParams as TransportationDocumentParamsSap).OriginalSapObject;
                var ret = Wrapper.Wrapper.GetWrapper(transportationdocumentservice.GetTransportationDocument(_pitransportationdocumentparams), this);
                // Registers the wrapped result together with a lambda that captures the unwrapped
                // params. Invoking GetOriginSAPValueMethod repeats the same
                // GetTransportationDocument call to obtain a fresh COM value.
                disposables.Add(new DisposeDecriptor()
                {
                    BaseObject = ret,
                    GetOriginSAPValueMethod = () => transportationdocumentservice.GetTransportationDocument(_pitransportationdocumentparams),
                    NameMethod = "GetTransportationDocument"
                });
                // Runs only after the COM call and the registration have succeeded; if the COM
                // call throws, neither the registration nor Execute happens.
                this.Execute(this.OriginalSapObject, "GetTransportationDocument");

                try
                {


                    return ret;

                }
                finally
                {

                }



            }
            catch (Exception ex)
            {

                throw;
            }
            finally
            {
            }
        }

        public CylaLia.BaseLayer.DI.TransportationDocumentParams AddTransportationDocument(CylaLia.BaseLayer.DI.TransportationDocumentData pITransportationDocumentData)
        {
            try
            {


                // The same as-cast rule applies: anything that is not a
                // TransportationDocumentDataSap ends in a NullReferenceException here.
                var _pitransportationdocumentdata = (pITransportationDocumentData as TransportationDocumentDataSap).OriginalSapObject;
                var ret = Wrapper.Wrapper.GetWrapper(transportationdocumentservice.AddTransportationDocument(_pitransportationdocumentdata), this);
                // The registered lambda repeats AddTransportationDocument itself, so whatever
                // invokes GetOriginSAPValueMethod issues another add call with the same captured
                // data.
                disposables.Add(new DisposeDecriptor()
                {
                    BaseObject = ret,
                    GetOriginSAPValueMethod = () => transportationdocumentservice.AddTransportationDocument(_pitransportationdocumentdata),
                    NameMethod = "AddTransportationDocument"
                });
                this.Execute(this.OriginalSapObject, "AddTransportationDocument");

                try
                {


                    return ret;

                }
                finally
                {

                }



            }
            catch (Exception ex)
            {

                throw;
            }
            finally
            {
            }
        }

        public void UpdateTransportationDocument(CylaLia.BaseLayer.DI.TransportationDocumentData pITransportationDocumentData)
        {
            try
            {


                var _pitransportationdocumentdata = (pITransportationDocumentData as TransportationDocumentDataSap).OriginalSapObject;

                // The COM update returns nothing, so there is nothing to wrap or register; only
                // Execute follows.
                transportationdocumentservice.UpdateTransportationDocument(_pitransportationdocumentdata);
                this.Execute(this.OriginalSapObject, "UpdateTransportationDocument");


                return;



            }
            catch (Exception ex)
            {

                throw;
            }
            finally
            {
            }
        }

        public void CancelTransportationDocument(CylaLia.BaseLayer.DI.TransportationDocumentParams pITransportationDocumentParams)
        {
            try
            {


                var _pitransportationdocumentparams = (pITransportationDocumentParams as TransportationDocumentParamsSap).OriginalSapObject;

                // Cancel, like update, has no result, and the same as-cast rule applies to its
                // params argument.
                transportationdocumentservice.CancelTransportationDocument(_pitransportationdocumentparams);
                this.Execute(this.OriginalSapObject, "CancelTransportationDocument");


                return;



            }
            catch (Exception ex)
            {

                throw;
            }
            finally
            {
            }
        }

        public override void DisposeImp()
        {
            try
            {
                // Releases the COM reference before the field is cleared; clearing it first would
                // leave nothing to release.
                CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
                // Setting the field to null through the private setter makes later calls fail with
                // NullReferenceException instead of reaching a released COM object.
                OriginalSapObject = null;
                return;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
            }
        }

        public override object GetOriginalSapObject()
        {
            try
            {

                // Returns the raw COM object, or null once DisposeImp has run.
                return transportationdocumentservice;

            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
            }
        }

        public override void SetOriginalSapObject(object newObject)
        {
            try
            {

                // The dynamic cast defers the conversion to run time, so an object of an
                // incompatible type throws RuntimeBinderException. The previous COM object is
                // replaced without being released.
                transportationdocumentservice = (dynamic)newObject;

                return;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
            }
        }
        #endregion
    }
}
#pragma warning restore
