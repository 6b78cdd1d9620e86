/*
 * Adapts one SAPbobsCOM.ActivityParams COM object to the library's ActivityParams interface,
 * forwarding ActivityCode and the XML calls straight to it. Every member reads the same field, so
 * SetOriginalSapObject redirects all later calls, and no forwarding member may run after
 * DisposeImp.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ActivityParams))]
    [Log]
    internal class ActivityParamsSap : BaseCOMBridge, ActivityParams, IBaseSap
    {
        #region Private fields

        private SAPbobsCOM.ActivityParams activityparams;
        private string token;
        #endregion

        #region Properties

        public SAPbobsCOM.ActivityParams OriginalSapObject { get => activityparams; private set => activityparams = value; }

        #endregion

        #region Constructors

        public ActivityParamsSap(SAPbobsCOM.ActivityParams __activityparams)
        {
            OriginalSapObject = __activityparams;
        }
        #endregion

        #region Public Members

        /// <summary>
        /// Token is kept only in this wrapper and is never passed to the COM object.
        /// </summary>
        public string Token
        {
            get => token;
            set => token = value;
        }

        public int ActivityCode
        {
            get
            {
                return activityparams.ActivityCode;
            }

            set
            {
                activityparams.ActivityCode = value;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            activityparams.ToXMLFile(bstrFileName);
            // Only the void XML methods pass the object and their own name to Execute afterwards;
            // ToXMLString and GetXMLSchema return the COM result directly.
            Execute(OriginalSapObject, nameof(ToXMLFile));
        }

        public string ToXMLString()
        {
            return activityparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return activityparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            activityparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(FromXMLFile));
        }

        public void FromXMLString(string bstrXML)
        {
            activityparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, nameof(FromXMLString));
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the field after release makes GetOriginalSapObject return null instead of a
            // released COM reference.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return activityparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so passing anything other than an
            // ActivityParams throws here.
            activityparams = (dynamic)newObject;
        }
        #endregion

    }
}
