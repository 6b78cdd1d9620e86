/*
 * Wraps an SAPbobsCOM.MaterialRevaluationSNBParam COM object behind the CylaLia.BaseLayer.DI
 * interface, forwarding ItemCode and the XML operations straight to it. File export and the XML
 * file and string loads call the COM object first, then pass it with the operation name to the
 * inherited Execute. One field holds the wrapped object, shared by OriginalSapObject and the
 * Get/SetOriginalSapObject overrides. After DisposeImp nulls it, members that forward to it fail
 * with a null reference.
 */
using System;
using System.Runtime.CompilerServices;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.MaterialRevaluationSNBParam))]
    internal class MaterialRevaluationSNBParamSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.MaterialRevaluationSNBParam
    {
        #region Constructor
        public MaterialRevaluationSNBParamSap(SAPbobsCOM.MaterialRevaluationSNBParam __materialrevaluationsnbparam)
        {
            this.materialrevaluationsnbparam = __materialrevaluationsnbparam;
        }
        #endregion
        #region Private variables
        SAPbobsCOM.MaterialRevaluationSNBParam materialrevaluationsnbparam;
        /// <summary>
        /// Backing field for Token, kept only in this wrapper and never written to the COM object.
        /// </summary>
        private string oco;
        #endregion

        #region MaterialRevaluationSNBParam CylaLia

        public  SAPbobsCOM.MaterialRevaluationSNBParam OriginalSapObject
        {
            get
            {
                return materialrevaluationsnbparam;

            }
            private set
            {
                materialrevaluationsnbparam = value;
            }
        }
        public string Token
        {
            get { return oco; }
            set { oco = value; }
        }

        public string ItemCode
        {
            get { return materialrevaluationsnbparam.ItemCode; }
            set { materialrevaluationsnbparam.ItemCode = value; }
        }

        public void ToXMLFile(string bstrFileName)
        {
            materialrevaluationsnbparam.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns, so an exception from ToXMLFile skips
            // it.
            this.Execute(OriginalSapObject,"ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike the load and file-export methods, this and GetXMLSchema return without
            // calling Execute.
            return materialrevaluationsnbparam.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return materialrevaluationsnbparam.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            materialrevaluationsnbparam.FromXMLFile(bstrFileName);
            this.Execute(OriginalSapObject,"FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            materialrevaluationsnbparam.FromXMLString(bstrXML);
            this.Execute(OriginalSapObject,"FromXMLString");
        }
        #endregion

        #region IDisposable

        public override void DisposeImp()
        {
            // The object is released before the reference is cleared, since ReleaseCOMObject needs
            // it.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        #endregion
        public override object GetOriginalSapObject()
        {
            return materialrevaluationsnbparam;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at runtime, so passing an object of another type
            // fails here rather than at compile time.
            materialrevaluationsnbparam = (dynamic)newObject;
        }
    }
}
