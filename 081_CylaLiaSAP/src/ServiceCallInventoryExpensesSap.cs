/*
 * Wraps an SAPbobsCOM service-call inventory-expenses COM object behind the library's own
 * interface, forwarding each property and method to the held COM object. Enum values are
 * translated in both directions through Wrapper.ConvertEnum. The UserFields wrapper is built once
 * on first access and registered in the inherited disposables list. SetCurrentLine, Add and Delete
 * call the COM object first and then report the call to the base Execute. DisposeImp releases the
 * COM object and clears the stored reference.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    /// <summary>
    /// Ties this class to the SAPbobsCOM type it wraps.
    /// </summary>
    [Wrapper.WrapsAttribute(WrapperType = typeof(SAPbobsCOM.ServiceCallInventoryExpenses))]
    internal class ServiceCallInventoryExpensesSap : BaseCOMBridge, ServiceCallInventoryExpenses
    {
        private SAPbobsCOM.ServiceCallInventoryExpenses servicecallinventoryexpenses;
        public SAPbobsCOM.ServiceCallInventoryExpenses OriginalSapObject { get => servicecallinventoryexpenses; private set => servicecallinventoryexpenses = value; }

        public ServiceCallInventoryExpensesSap(SAPbobsCOM.ServiceCallInventoryExpenses __servicecallinventoryexpenses)
        {
            this.servicecallinventoryexpenses = __servicecallinventoryexpenses;
        }

        private string token;
        public string Token
        {
            get => token;
            set
            {
                token = value;
            }
        }

        private UserFields userfields;
        public UserFields UserFields
        {
            get
            {
                if (userfields == null)
                {
                    // Built only on the first read and cached afterwards; this wrapper is passed
                    // in as the owner of the new one.
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(servicecallinventoryexpenses.UserFields, this);
                    // The descriptor keeps a delegate that re-reads the COM UserFields and the
                    // property's name, so the base class can reach the underlying value later.
                    disposables.Add(new DisposeDecriptor { BaseObject = userfields, GetOriginSAPValueMethod = () => servicecallinventoryexpenses.UserFields, NameProperty = nameof(UserFields) });
                }
                return userfields;
            }
        }

        public int Count => servicecallinventoryexpenses.Count;

        public int LineNum => servicecallinventoryexpenses.LineNum;

        /// <summary>
        /// Read-only: the SAP enum value is mapped to the library's enum of the same name.
        /// </summary>
        public BoSvcExpPartTypes PartType => Wrapper.Wrapper.ConvertEnum<BoSvcExpPartTypes>(servicecallinventoryexpenses.PartType);

        /// <summary>
        /// The setter maps the value back to the SAPbobsCOM enum before assigning it.
        /// </summary>
        public BoSvcEpxDocTypes DocumentType { get => Wrapper.Wrapper.ConvertEnum<BoSvcEpxDocTypes>(servicecallinventoryexpenses.DocumentType); set => servicecallinventoryexpenses.DocumentType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoSvcEpxDocTypes>(value); }
        public DateTime DocumentPostingDate => servicecallinventoryexpenses.DocumentPostingDate;

        public int DocumentNumber { get => servicecallinventoryexpenses.DocumentNumber; set => servicecallinventoryexpenses.DocumentNumber = value; }
        public BoStckTrnDir StockTransferDirection { get => Wrapper.Wrapper.ConvertEnum<BoStckTrnDir>(servicecallinventoryexpenses.StockTransferDirection); set => servicecallinventoryexpenses.StockTransferDirection = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoStckTrnDir>(value); }
        public int DocEntry { get => servicecallinventoryexpenses.DocEntry; set => servicecallinventoryexpenses.DocEntry = value; }

        public void SetCurrentLine(int LineNum)
        {
            servicecallinventoryexpenses.SetCurrentLine(LineNum);
            // Runs after the COM call returns, passing the raw object and the method name to the
            // inherited Execute.
            Execute(this.OriginalSapObject, "SetCurrentLine");
        }

        public void Add()
        {
            servicecallinventoryexpenses.Add();
            Execute(this.OriginalSapObject, "Add");
        }

        public void Delete()
        {
            servicecallinventoryexpenses.Delete();
            Execute(this.OriginalSapObject, "Delete");
        }

        public override void DisposeImp()
        {
            // Releases the COM object, then clears the field through the private setter.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject() { return servicecallinventoryexpenses; }   //Unwrap COM
        public override void SetOriginalSapObject(object newObject)
        {
            // Because of the dynamic cast, an object of the wrong type fails at run time rather
            // than at compile time.
            servicecallinventoryexpenses = (dynamic)newObject;
        }
    }
}
