/*
 * Adapts an SAP Business One DI API EcmActionLog COM object to the BaseLayer.DI.EcmActionLog
 * interface, so callers work against the interface rather than the COM type. Most properties read
 * and write straight through to the wrapped object. The log type is converted between the two enum
 * types, while Token lives only in this wrapper. The XML import and export methods call the COM
 * object first and then hand it to the inherited Execute with the method's name. The wrapped
 * object can be swapped through SetOriginalSapObject and is released in DisposeImp.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.EcmActionLog))]
    class EcmActionLogSap : BaseCOMBridge, BaseLayer.DI.EcmActionLog
    {
        private SAPbobsCOM.EcmActionLog ecmactionlog;
        public SAPbobsCOM.EcmActionLog OriginalSapObject { get { return ecmactionlog; } private set { ecmactionlog = value; } }
        /// <summary>
        /// Stores the given COM object as is, with no null check, so a null argument only fails on
        /// the first property or method call.
        /// </summary>
        public EcmActionLogSap(SAPbobsCOM.EcmActionLog __ecmactionlog)
        {
            this.ecmactionlog = __ecmactionlog;
        }
        #region Properties

        /// <summary>
        /// Token is held only in this wrapper; it is never copied to or read from the COM object.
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
        public int ActionID
        {
            get
            {
                return ecmactionlog.ActionID;
            }
            set
            {
                ecmactionlog.ActionID = value;
            }
        }
        /// <summary>
        /// LogID has no setter, so its value comes only from the COM object.
        /// </summary>
        public int LogID
        {
            get
            {
                return ecmactionlog.LogID;
            }
        }
        public CylaLia.BaseLayer.DI.EcmActionLogTypeEnum Type
        {
            get
            {
                // The getter and setter use the same helper in opposite directions, from the SAP
                // enum here and to it below.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.EcmActionLogTypeEnum>(ecmactionlog.Type);
            }
            set
            {
                ecmactionlog.Type = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.EcmActionLogTypeEnum>(value);
            }
        }
        public string Message
        {
            get
            {
                return ecmactionlog.Message;
            }
            set
            {
                ecmactionlog.Message = value;
            }
        }
        public string Data
        {
            get
            {
                return ecmactionlog.Data;
            }
            set
            {
                ecmactionlog.Data = value;
            }
        }
        public DateTime LogDate
        {
            get
            {
                return ecmactionlog.LogDate;
            }
            set
            {
                ecmactionlog.LogDate = value;
            }
        }
        public int LogTime
        {
            get
            {
                return ecmactionlog.LogTime;
            }
            set
            {
                ecmactionlog.LogTime = value;
            }
        }
        public int ExportFormat
        {
            get
            {
                return ecmactionlog.ExportFormat;
            }
            set
            {
                ecmactionlog.ExportFormat = value;
            }
        }
        #endregion
        #region Methods 
        public void ToXMLFile(string bstrFileName)
        {
            ecmactionlog.ToXMLFile(bstrFileName);
            // Execute gets the wrapped object after the COM export has already run, labelled with
            // the method name.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        /// <summary>
        /// Both ToXMLString and GetXMLSchema return the COM result directly, without the Execute
        /// call that follows the file and XML operations.
        /// </summary>
        public string ToXMLString()
        {
            return ecmactionlog.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return ecmactionlog.GetXMLSchema();
        }
        public void FromXMLFile(string bstrFileName)
        {
            ecmactionlog.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            ecmactionlog.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        #endregion

        #region IBaseCom
        public override void DisposeImp()
        {
            // The private setter of OriginalSapObject writes the same field, so after disposal
            // every property reads through a null reference.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return ecmactionlog;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so an object that is not an
            // EcmActionLog fails at this assignment.
            ecmactionlog = (dynamic)newObject;
        }
        #endregion
    }
}
