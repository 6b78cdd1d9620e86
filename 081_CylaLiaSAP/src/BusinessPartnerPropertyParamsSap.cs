/*
 * Wraps a SAP Business One DI API BusinessPartnerPropertyParams COM object and forwards its
 * property and XML calls to it. The wrapped object is held in one field, which the property, the
 * accessors and disposal all share. The XML file methods and FromXMLString call the base Execute
 * with the wrapped object and the method's name after forwarding; the read-only XML methods do
 * not.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;
using System.CodeDom.Compiler;
using System.Dynamic;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.BusinessPartnerPropertyParams))]
    class BusinessPartnerPropertyParamsSap : BaseCOMBridge,CylaLia.BaseLayer.DI.BusinessPartnerPropertyParams
    {
        SAPbobsCOM.BusinessPartnerPropertyParams businesspartnerpropertyparams;
        /// <summary>
        /// Hides the base member with `new`; the private setter keeps replacement inside this class
        /// or SetOriginalSapObject.
        /// </summary>
        public new SAPbobsCOM.BusinessPartnerPropertyParams OriginalSapObject {
            get {
                return this.businesspartnerpropertyparams;
            }
            private set {
                this.businesspartnerpropertyparams = value;
            }
        }
        /// <summary>
        /// Every member dereferences the stored reference, so it must be non-null before use.
        /// </summary>
        public BusinessPartnerPropertyParamsSap(SAPbobsCOM.BusinessPartnerPropertyParams @__businesspartnerpropertyparams) : base() {
            OriginalSapObject = @__businesspartnerpropertyparams;
        }
            /// <summary>
            /// Kept only on the wrapper and not passed to the COM object.
            /// </summary>
            public string Token { get; set; }
        public int PropertyCode {
            get { return this.businesspartnerpropertyparams.PropertyCode; }
            set {
                this.businesspartnerpropertyparams.PropertyCode = value;
            }
        }


        /// <summary>
        /// Read-only here, with no setter forwarded.
        /// </summary>
        public string PropertyName
        {
            get { return this.businesspartnerpropertyparams.PropertyName; }
        }

        public void ToXMLFile(string bstrFileName) {
            this.businesspartnerpropertyparams.ToXMLFile(bstrFileName);
            this.Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return this.businesspartnerpropertyparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return this.businesspartnerpropertyparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName) {
            this.businesspartnerpropertyparams.FromXMLFile(bstrFileName);
            this.Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML) {
            this.businesspartnerpropertyparams.FromXMLString(bstrXML);
            this.Execute(OriginalSapObject, "FromXMLString");
        }

        /// <summary>
        /// Nulling the field after release means any later forwarded call throws
        /// NullReferenceException instead of reaching a released COM object.
        /// </summary>
        public override void DisposeImp() {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject() {
            return this.businesspartnerpropertyparams;
        }

        /// <summary>
        /// The cast throws InvalidCastException for any other type.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) {
            this.businesspartnerpropertyparams = (SAPbobsCOM.BusinessPartnerPropertyParams)newObject;
        }


    }
}
