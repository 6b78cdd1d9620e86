/*
 * Wraps a SAPbobsCOM BOEInstructionParams COM object behind the CylaLia BaseLayer interface,
 * forwarding each property and XML method straight to the wrapped object. After the void XML calls
 * (ToXMLFile, FromXMLFile, FromXMLString), the inherited Execute is called with the wrapped object
 * and the method's name. The wrapped reference is shared by every member, so DisposeImp must come
 * last.
 */
using System;

namespace CylaLia.SAP
{
    #region Wrapper class

    using CylaLia.SAP;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;

    using CylaLia.BaseLayer;
    using PostSharp.Patterns.Diagnostics;
    /// <exclude />
    [Wraps(WrapperType = typeof(SAPbobsCOM.BOEInstructionParams))]
    internal class BOEInstructionParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BOEInstructionParams , System.IDisposable,IBaseSap
    {

        #region Variables

        /// <summary>
        /// Set by the constructor or SetOriginalSapObject; every forwarding member reads it
        /// directly, so after DisposeImp nulls it any further call throws a NullReferenceException.
        /// </summary>
        private SAPbobsCOM.BOEInstructionParams boeinstructionparams = null;
        /// <summary>
        /// Token lives only in this wrapper and is never passed to the COM object.
        /// </summary>
        private string token;

        
        #endregion Variables

        #region Properties

        public SAPbobsCOM.BOEInstructionParams OriginalSapObject
        {
            [Log]
            get
            {
                return boeinstructionparams;
            }
            [Log]
            private set
            {
                boeinstructionparams = value;
            }
        }

        #endregion Properties

        #region Constructors
        [Log]
        public BOEInstructionParamsSap(SAPbobsCOM.BOEInstructionParams __boeinstructionparams) { boeinstructionparams = __boeinstructionparams; }
        [Log]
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
        [Log]
        public int InstructionEntry
        {
            get
            {
                return boeinstructionparams.InstructionEntry;
            }
            set
            {
                boeinstructionparams.InstructionEntry = value;
            }
        }
        [Log]
        public string InstructionCode
        {
            get
            {
                return boeinstructionparams.InstructionCode;
            }
        }
        #endregion Constructors

        #region Methods

        [Log]
        public void ToXMLFile(string bstrFileName)
        {
            boeinstructionparams.ToXMLFile(bstrFileName);
            // Runs after the COM call returns, and passes the method name as a string to identify
            // the call.
            Execute(this.OriginalSapObject, "ToXMLFile");
            
        }

        [Log]
        public string ToXMLString()
        {
            return boeinstructionparams.ToXMLString();
            
        }
        [Log]
        public string GetXMLSchema()
        {
            return boeinstructionparams.GetXMLSchema();
            
        }
        [Log]
        public void FromXMLFile(string bstrFileName)
        {
            boeinstructionparams.FromXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "FromXMLFile");
            
        }

        [Log]
        public void FromXMLString(string bstrXML)
        {
            boeinstructionparams.FromXMLString(bstrXML);
            Execute(this.OriginalSapObject, "FromXMLString");
            
        }
        #endregion Methods
        #region Basic Methods
        [Log]
        public override void DisposeImp()
        {
            // The COM object is released first and only then is the reference cleared, so the
            // release still has the object to act on.
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
            
        }
        [Log]
        public override object GetOriginalSapObject()
        {
            return this.boeinstructionparams;
            
        }
        [Log]
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so passing an object that is not
            // a BOEInstructionParams fails here rather than at compile time.
            this.boeinstructionparams = (dynamic)newObject;
            
        }

        #endregion
    }

    #endregion Wrapper class
}
