/*
 * Wraps one SAPbobsCOM.NFModel COM object behind the BaseLayer NFModel interface, passing property
 * reads and writes and XML calls straight to it. After each call of ToXMLFile, FromXMLFile and
 * FromXMLString, the wrapped object and the method's name go to base.Execute. ToXMLString and
 * GetXMLSchema only return the COM result. DisposeImp releases the COM object and clears the
 * field.
 */
using CylaLia.SAP.Common;
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP {
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.NFModel))]
    [Log(AttributeTargetTypes = "CylaLia.SAP.*")]
    class NFModelSap : BaseCOMBridge, BaseLayer.DI.NFModel {
        /// <summary>
        /// Single backing field shared by every member; OriginalSapObject, GetOriginalSapObject and
        /// SetOriginalSapObject all read or replace it.
        /// </summary>
        SAPbobsCOM.NFModel nfmodel;

        public SAPbobsCOM.NFModel OriginalSapObject {
            get {
                return nfmodel;
            }
            private set {
                nfmodel = value;
            }
        }

        public NFModelSap(SAPbobsCOM.NFModel __nfmodel) {
            nfmodel = __nfmodel;

        }
        string oky;
        /// <summary>
        /// Kept only in this wrapper and never passed to the COM object.
        /// </summary>
        public string Token {
            get {
                return oky;
            }
            set {
                oky = value;
            }
        }

        public string AbsEntry {
            get {
                return nfmodel.AbsEntry;
            }
        }

        public string NFMName {
            get {
                return nfmodel.NFMName;
            }

            set {
                nfmodel.NFMName = value;
            }
        }

        public string NFMDescription {
            get {
                return nfmodel.NFMDescription;
            }

            set {
                nfmodel.NFMDescription = value;
            }
        }

        public string NFMCode {
            get {
                return nfmodel.NFMCode;
            }

            set {
                nfmodel.NFMCode = value;
            }
        }

        public void ToXMLFile(string bstrFileName) {
            nfmodel.ToXMLFile(bstrFileName);
            // Execute runs only if the COM call returns; an exception from ToXMLFile skips it.
            base.Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString() {
            return nfmodel.ToXMLString();
        }

        public string GetXMLSchema() {
            return nfmodel.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName) {
            nfmodel.FromXMLFile(bstrFileName);
            base.Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML) {
            nfmodel.FromXMLString(bstrXML);
            base.Execute(OriginalSapObject, "FromXMLString");
        }

        /// <summary>
        /// After this the field is null, so any later member call on this wrapper fails with a
        /// NullReferenceException.
        /// </summary>
        public override void DisposeImp() {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject() {
            return nfmodel;
        }

        public override void SetOriginalSapObject(object newObject) {
            // The dynamic conversion is checked at run time, so an object that isn't an NFModel
            // throws here.
            nfmodel = (dynamic)newObject;
        }

    }
}
