/*
 * Wraps an SAPbobsCOM BillOfExchangeTransaction_Lines COM object behind the CylaLia.BaseLayer.DI
 * interface, and every property read and write goes straight to that wrapped object. BoBOETypes
 * values are translated between the SAP and CylaLia enums through Wrapper.ConvertEnum. The
 * UserFields wrapper is built on first access and registered in the inherited disposables list.
 * SetCurrentLine and Add call the COM method first and then hand the object and method name to the
 * inherited Execute.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using System;
using SAPbobsCOM;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.BillOfExchangeTransaction_Lines))]
    class BillOfExchangeTransaction_LinesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BillOfExchangeTransaction_Lines, IBaseSap
    {
        #region private fields

        /// <summary>
        /// The wrapped COM object that all members read through; SetOriginalSapObject replaces it
        /// and DisposeImp clears it.
        /// </summary>
        private SAPbobsCOM.BillOfExchangeTransaction_Lines billofexchangetransaction_lines;
        private string token;
        /// <summary>
        /// Cached UserFields wrapper, null until UserFields is first read.
        /// </summary>
        private CylaLia.BaseLayer.DI.UserFields userfields;

        #endregion

        #region properties

        public SAPbobsCOM.BillOfExchangeTransaction_Lines OriginalSapObject
        {
            get
            {
                return billofexchangetransaction_lines;
            }

            private set
            {
                billofexchangetransaction_lines = value;
            }
        }

        public BillOfExchangeTransaction_LinesSap(SAPbobsCOM.BillOfExchangeTransaction_Lines __billofexchangetransaction_lines)
        {
            billofexchangetransaction_lines = __billofexchangetransaction_lines;
        }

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

        public int Count
        {
            get
            {
                return billofexchangetransaction_lines.Count;
            }
        }

        public int BillOfExchangeNo
        {
            get
            {
                return billofexchangetransaction_lines.BillOfExchangeNo;
            }

            set
            {
                billofexchangetransaction_lines.BillOfExchangeNo = value;
            }
        }

        public CylaLia.BaseLayer.DI.BoBOETypes BillOfExchangeType
        {
            get
            {
                // The SAP enum is boxed to object so the generic ConvertEnum helper can map it to
                // the CylaLia enum; the setter below does the reverse.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoBOETypes>((object)billofexchangetransaction_lines.BillOfExchangeType);
            }

            set
            {
                billofexchangetransaction_lines.BillOfExchangeType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoBOETypes>((object)value);
            }
        }

        /// <summary>
        /// Only a getter is exposed, so callers cannot set the due date through this wrapper.
        /// </summary>
        public DateTime BillOfExchangeDueDate
        {
            get
            {
                return billofexchangetransaction_lines.BillOfExchangeDueDate;
            }
        }

        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // The check means the wrapper is created and registered once, and later reads
                // return the same instance.
                if (userfields == null)
                {
                    userfields = (CylaLia.BaseLayer.DI.UserFields)CylaLia.SAP.Wrapper.Wrapper.GetWrapper(billofexchangetransaction_lines.UserFields, this);
                    // The lambda reads the field when it is invoked rather than capturing the
                    // current object, so it follows any object set later by SetOriginalSapObject.
                    disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => { return billofexchangetransaction_lines.UserFields; }, NameProperty = "UserFields" });
                }

                return userfields;
            }
        }

        #endregion

        #region public methods

        public void SetCurrentLine(int LineNum)
        {

            billofexchangetransaction_lines.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");
        }

        public void Add()
        {

            billofexchangetransaction_lines.Add();
            Execute(OriginalSapObject, "Add");
        }

        #endregion

        public override void DisposeImp()
        {

            // The COM object is released before the field is nulled, because once it is null the
            // reference can no longer be released.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return (object)billofexchangetransaction_lines;
        }

        public override void SetOriginalSapObject(object newObject)
        {

            // The dynamic cast resolves the conversion to the COM type at runtime, so an object of
            // the wrong type fails only when this line runs.
            this.billofexchangetransaction_lines = (dynamic)newObject;
        }
    }
}
