/*
 * Exposes an SAPbobsCOM.Boxes1099 COM object through the Boxes1099 interface by forwarding each
 * property and method to the held instance. The UserFields wrapper is created on first read and
 * registered with the base class's disposables list. Add and SetCurrentLine call the COM method
 * first, then pass the COM object to the base Execute. DisposeImp releases the COM object and
 * clears the reference, after which forwarding members would dereference null.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.Boxes1099))]
    [Log]
    internal class Boxes1099Sap : BaseCOMBridge, Boxes1099

    {
        #region Variables
        private SAPbobsCOM.Boxes1099 boxes1099;
        private string token;
        private CylaLia.BaseLayer.DI.UserFields userfields;
        public SAPbobsCOM.Boxes1099 OriginalSapObject
        {
            get { return boxes1099; }
            private set { boxes1099 = value; }
        }
        #endregion
        #region Constructor
        public Boxes1099Sap(SAPbobsCOM.Boxes1099 __boxes1099)
        {
            boxes1099 = __boxes1099;
        }
        #endregion
        #region Fields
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
        }public int Count
        {
            get
            {
                return boxes1099.Count;
            }
        }public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // The wrapper is built only on the first read and cached, so later reads return
                // the same instance and register no further descriptor.
                if (userfields == null)
                {
                    userfields = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(boxes1099.UserFields, this);
                    // The descriptor pairs the wrapper with a lambda that reads boxes1099 when it
                    // is invoked, so it sees any object later installed by SetOriginalSapObject.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = this.userfields,
                        GetOriginSAPValueMethod = () => { return boxes1099.UserFields; },
                        NameProperty = "UserFields"
                    });
                }

                return (CylaLia.BaseLayer.DI.UserFields)userfields;
            }
        }public int FormCode
        {
            get
            {
                return boxes1099.FormCode;
            }
        }public string Box1099
        {
            get
            {
                return boxes1099.Box1099;
            }

            set
            {
                boxes1099.Box1099 = value;
            }
        }public string BoxDescription
        {
            get
            {
                return boxes1099.BoxDescription;
            }

            set
            {
                boxes1099.BoxDescription = value;
            }
        }public double Minimum1099Amount
        {
            get
            {
                return boxes1099.Minimum1099Amount;
            }

            set
            {
                boxes1099.Minimum1099Amount = value;
            }
        }
        #endregion
        #region Methods
        public void Add()
        {
            boxes1099.Add();
            // Execute receives the COM object and the operation name only after the COM call has
            // returned.
            Execute(OriginalSapObject, "Add");
        }public void SetCurrentLine(int LineNum)
        {
            boxes1099.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");
        }
        #endregion
        #region IBaseSAP SAP
        public override void DisposeImp()
        {
            // The COM object is released before the field is set to null, because afterwards the
            // reference would be lost.
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;

        }
        public override object GetOriginalSapObject()
        {
            return this.boxes1099;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at runtime, so an object that is not a
            // Boxes1099 fails here rather than at compile time.
            this.boxes1099 = (dynamic)newObject;
        }

        #endregion
    }
}
