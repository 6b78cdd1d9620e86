/*
 * Wraps an SAPbobsCOM ChangeLogsService COM object behind the ChangeLogsService interface. Each
 * call is forwarded to the wrapped object, and COM results come back through Wrapper.GetWrapper
 * with this bridge as their parent. Parameter objects must be the matching Sap wrapper classes so
 * their underlying COM objects can be unwrapped. Both change-log queries record a DisposeDecriptor
 * in disposables and then call Execute with the method name. DisposeImp releases and clears the
 * COM reference, and the base class can read or swap it through GetOriginalSapObject and
 * SetOriginalSapObject.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using NLog;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ChangeLogsService))]
    class ChangeLogsServiceSap : BaseCOMBridge, ChangeLogsService
    {

        /// <summary>
        /// The single COM reference used by every call, by OriginalSapObject and by the replay
        /// lambdas.
        /// </summary>
        SAPbobsCOM.ChangeLogsService changelogsservice;

        public SAPbobsCOM.ChangeLogsService OriginalSapObject
        {
            get
            {
                return changelogsservice;
            }
            private set
            {
                
                    changelogsservice = value;
                
            }
        }

        public ChangeLogsServiceSap(SAPbobsCOM.ChangeLogsService __changelogsservice)
        {
            
                changelogsservice = __changelogsservice;
            
        }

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

        public object GetDataInterface(ChangeLogsServiceDataInterfaces enumMSDI)
        {
            
                // The wrapper-side enum is mapped to the SAP enum, because the COM method accepts
                // only its own type.
                var tmpVar = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ChangeLogsServiceDataInterfaces>(enumMSDI);
                var retVal = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(changelogsservice.GetDataInterface(tmpVar), this);
                return retVal;
            
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            
                var retVal = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(
                    changelogsservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
                return retVal;
            
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            
                var retVal = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(
                    changelogsservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
                return retVal;
            
        }

        public ChangeLogsParams GetChangeLog(GetChangeLogParams pIGetChangeLogParams)
        {
            
                // The argument must be a GetChangeLogParamsSap; any other implementation makes the
                // as cast yield null and the property access throw NullReferenceException.
                var _pigetchangelogparams = (pIGetChangeLogParams as GetChangeLogParamsSap).OriginalSapObject;
                var retVal =
                    CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ChangeLogsParams>(
                        changelogsservice.GetChangeLog(_pigetchangelogparams), this);
                // The lambda repeats the same COM call with the same unwrapped parameters. It
                // reads the changelogsservice field at invocation time, so after
                // SetOriginalSapObject it targets the new object.
                disposables.Add(new DisposeDecriptor()
                {
                    BaseObject = retVal,
                    GetOriginSAPValueMethod = () => changelogsservice.GetChangeLog(_pigetchangelogparams),
                    NameMethod = "GetChangeLog"
                });
                // This runs only after the result is wrapped and its descriptor registered.
                Execute(this.OriginalSapObject,"GetChangeLog");
                return retVal;
            
        }

        public ChangeLogDifferencesParams GetChangeLogDifferences(ShowDifferenceParams pIShowDifferenceParams)
        {
            
                // The same cast rule applies, here to ShowDifferenceParamsSap.
                var _pishowdifferenceparams = (pIShowDifferenceParams as ShowDifferenceParamsSap).OriginalSapObject;
                var retVal =
                    CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ChangeLogDifferencesParams>(
                        changelogsservice.GetChangeLogDifferences(_pishowdifferenceparams), this);
                disposables.Add(new DisposeDecriptor()
                {
                    BaseObject = retVal,
                    GetOriginSAPValueMethod = () => changelogsservice.GetChangeLogDifferences(_pishowdifferenceparams),
                    NameMethod = "GetChangeLogDifferences"
                });
                Execute(this.OriginalSapObject,"GetChangeLogDifferences");
                return retVal;
            
        }

        public override void DisposeImp()
        {
            
                // The object is released before the reference is nulled, so afterwards
                // GetOriginalSapObject returns null.
                CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
                this.OriginalSapObject = null;
            
        }

        public override object GetOriginalSapObject()
        {
            
                return changelogsservice;
            
        }

        public override void SetOriginalSapObject(object newObject)
        {
            
                // The dynamic cast defers the type check to run time, so an incompatible object
                // fails with a binder exception on assignment.
                this.changelogsservice = (dynamic)newObject;
            
        }
    }
}
