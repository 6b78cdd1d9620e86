/*
 * Adapts an SAP Business One SalesOpportunitiesReasons COM collection to the CylaLia DI interface
 * by forwarding each property and method to the wrapped COM object. Add and SetCurrentLine call
 * the COM object first and then pass it with the operation name to the inherited Execute. The
 * UserFields wrapper is built on first read and registered in disposables with a delegate that
 * re-reads the COM UserFields property.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP {
    [Wraps(WrapperType = typeof(SAPbobsCOM.SalesOpportunitiesReasons))]
    class SalesOpportunitiesReasonsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.SalesOpportunitiesReasons, IBaseSap {
        private SAPbobsCOM.SalesOpportunitiesReasons salesopportunitiesreasons;
        public SAPbobsCOM.SalesOpportunitiesReasons OriginalSapObject {
            get { return this.salesopportunitiesreasons; }
            private set { this.salesopportunitiesreasons = value; }
        }
        private string qid;
        public string Token {
            get { return this.qid; }
            set { this.qid = value; }
        }

        public SalesOpportunitiesReasonsSap(SAPbobsCOM.SalesOpportunitiesReasons __salesopportunitiesreasons) {
            this.salesopportunitiesreasons = __salesopportunitiesreasons;
        }

        public int RowNo {
            get { return this.salesopportunitiesreasons.RowNo; }
        }

        public int SequenceNo {
            get { return this.salesopportunitiesreasons.SequenceNo; }
        }

        public int Reason {
            get { return this.salesopportunitiesreasons.Reason; }
            set { this.salesopportunitiesreasons.Reason = value; }
        }
        private CylaLia.BaseLayer.DI.UserFields userfields;

        public CylaLia.BaseLayer.DI.UserFields UserFields {
            get {
                // Caching means repeated reads return one wrapper and add only one disposal entry.
                if (this.userfields == null) {
                    this.userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(this.salesopportunitiesreasons.UserFields, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = this.userfields, GetOriginSAPValueMethod = () => this.salesopportunitiesreasons.UserFields, NameProperty = "UserFields" });
                }
                return this.userfields;
            }
        }

        public int Count {
            get { return this.salesopportunitiesreasons.Count; }
        }

        /// <summary>
        /// Selects the row that later Reason reads and writes reach on the COM side.
        /// </summary>
        public void SetCurrentLine(int LineNum) {
            this.salesopportunitiesreasons.SetCurrentLine(LineNum);
            this.Execute(this.OriginalSapObject, "SetCurrentLine");
        }

        public void Add() {
            this.salesopportunitiesreasons.Add();
            this.Execute(this.OriginalSapObject, "Add");
        }

        /// <summary>
        /// Releases the COM object and clears the reference, so later member calls hit a null
        /// field.
        /// </summary>
        public override void DisposeImp() {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject() {
            return salesopportunitiesreasons;
        }

        /// <summary>
        /// The dynamic cast defers the type check, so an object of the wrong type fails at runtime
        /// rather than at compile time.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) {
            this.salesopportunitiesreasons = (dynamic)newObject;
        }
    }
}
