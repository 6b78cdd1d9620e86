/*
 * Wraps a SAPbobsCOM.SeriesParams COM object behind the SeriesParams interface and forwards the
 * Series property and the XML import and export methods straight to it. The wrapped object lives
 * in one field, which the constructor, OriginalSapObject, GetOriginalSapObject and
 * SetOriginalSapObject all read or replace. The void XML methods pass the wrapped object and their
 * own method name to the inherited Execute once the COM call returns. DisposeImp releases the COM
 * object and clears the field, so every forwarding member has to be used before disposal.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    /// <summary>
    /// The Wraps attribute names SAPbobsCOM.SeriesParams as the type this class forwards to.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.SeriesParams))]
    class SeriesParamsSap : BaseCOMBridge
    , SeriesParams
    {
        private SAPbobsCOM.SeriesParams seriesparams;

        public SAPbobsCOM.SeriesParams OriginalSapObject
        {
            get
            {
                return this.seriesparams;
            }

            private set
            {
                this.seriesparams = value;
            }
        }

        /// <summary>
        /// OriginalSAPObject should never be null
        /// </summary>
        public SeriesParamsSap(SAPbobsCOM.SeriesParams __seriesparams)
        {
            this.seriesparams = __seriesparams;
        }

        /// <summary>
        /// Token is kept only in this wrapper and is never passed to or read from the COM object.
        /// </summary>
        string token;
        public string Token
        {
            get
            {
                return this.token;
            }
            set
            {
                this.token = value;
            }
        }

        public int Series
        {
            get
            {
                    // Each read goes to the COM object and nothing is cached, so after DisposeImp
                    // this throws because the field is null.
                    return this.seriesparams.Series;

            }
            set
            {
                
                    this.seriesparams.Series = value;

            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            try
            {
                
                    seriesparams.ToXMLFile(bstrFileName);
            
                // Execute runs only after the file write returns; if ToXMLFile throws, Execute is
                // skipped.
                Execute(OriginalSapObject, "ToXMLFile");            
            }
            finally
            {
                
            }
        }
        public string ToXMLString()
         {
            try
            {
                string ReturnValue;
                
                    // Unlike the void XML methods, this result is returned directly without a call
                    // to Execute.
                    string funcReturnValue = seriesparams.ToXMLString();
                    ReturnValue = funcReturnValue;
                
                return ReturnValue;
            }
            finally
            {
                
            }
        }
        public string GetXMLSchema()
         {
            try
            {
                string ReturnValue;
                
                    string funcReturnValue = seriesparams.GetXMLSchema();
                    ReturnValue = funcReturnValue;
                
                return ReturnValue;
            }
            finally
            {
                
            }
        }
        public void FromXMLFile(string bstrFileName)
        {
            try
            {
                
                    seriesparams.FromXMLFile(bstrFileName);
                
                Execute(OriginalSapObject, "FromXMLFile");                
            }
            finally
            {
                
            }
        }
        public void FromXMLString(string bstrXML)
        {
            try
            {
                
                    seriesparams.FromXMLString(bstrXML);
                
                // Execute sees the COM object only after it has loaded the XML, so it works on the
                // new state.
                Execute(OriginalSapObject, "FromXMLString");                
            }
            finally
            {
                
            }
        }
    
        public override void DisposeImp()
        {
            try
            {
                CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
                // Clearing the field after release means later calls hit null instead of the
                // released COM object.
                OriginalSapObject = null;
            }
            finally
            {
                
            }
        }
        public override object GetOriginalSapObject()
        {
            try
            {
                object ReturnValue;
                
                object funcReturnValue = this.seriesparams;
                ReturnValue = funcReturnValue;
                
                return ReturnValue;
            }
            finally
            {
                
            }
        }
        public override void SetOriginalSapObject(object newObject)
        {
            try
            {
                // The dynamic cast converts at run time, so an object that is not a SeriesParams
                // makes this assignment throw.
                seriesparams = (dynamic)newObject;
                }
            finally
            {
                
            }
        }
    }
}
