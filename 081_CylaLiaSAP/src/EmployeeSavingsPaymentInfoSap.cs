/*
 * Wraps a SAPbobsCOM.EmployeeSavingsPaymentInfo COM object behind the EmployeeSavingsPaymentInfo
 * interface, forwarding most property reads and writes straight to it. Enum values are translated
 * between the wrapper's ContractSequenceEnum and the SAP one through Wrapper.ConvertEnum.
 * UserFields is wrapped lazily and registered in the base class's disposables list. SetCurrentLine
 * and Add call the SAP method first, then hand the object and the method name to Execute.
 * DisposeImp releases the COM object, and Get/SetOriginalSapObject let the base class read or
 * replace the wrapped instance.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;

using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    /// <summary>
    /// The attribute ties this class to the SAP COM type it stands in for.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.EmployeeSavingsPaymentInfo))]
    class EmployeeSavingsPaymentInfoSap : BaseCOMBridge, EmployeeSavingsPaymentInfo
    {
        /// <summary>
        /// Every member dereferences this field without a null check, so it needs a live object,
        /// whether from the constructor or from SetOriginalSapObject.
        /// </summary>
        SAPbobsCOM.EmployeeSavingsPaymentInfo employeesavingspaymentinfo;
        public SAPbobsCOM.EmployeeSavingsPaymentInfo OriginalSapObject
        {
            get
            {
                return employeesavingspaymentinfo;
            }
            // Private so that, within this class, only DisposeImp clears the wrapped object
            // through it.
            private set
            {
                employeesavingspaymentinfo = value;
            }
        }

        /// <summary>
        /// The argument is stored as given, with no null check.
        /// </summary>
        public EmployeeSavingsPaymentInfoSap(SAPbobsCOM.EmployeeSavingsPaymentInfo __employeesavingspaymentinfo)
        {
            employeesavingspaymentinfo = __employeesavingspaymentinfo;
        }
        /// <summary>
        /// Plain storage that is never passed to the SAP object in this class.
        /// </summary>
        string token;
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
        /// <summary>
        /// Cache for the wrapped UserFields; it stays null until the property is first read.
        /// </summary>
        UserFields userfields;

        public UserFields UserFields
        {
            get
            {


                // The first read wraps the SAP UserFields and caches it, so later reads return
                // that same wrapper instead of creating a new one.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(employeesavingspaymentinfo.UserFields, this);
                    // The delegate reads employeesavingspaymentinfo.UserFields when it is called,
                    // not when it is registered, so it follows the field even after
                    // SetOriginalSapObject swaps the object.
                    disposables.Add(new DisposeDecriptor { BaseObject = userfields, GetOriginSAPValueMethod = () => employeesavingspaymentinfo.UserFields, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }

        /// <summary>
        /// Count and LineNum have no setter and read the SAP object on every access, so they are
        /// never cached.
        /// </summary>
        public int Count
        {
            get
            {
                return employeesavingspaymentinfo.Count;
            }
        }

        public int LineNum
        {
            get
            {
                return employeesavingspaymentinfo.LineNum;
            }
        }

        public int EmployeeID
        {
            get
            {
                return employeesavingspaymentinfo.EmployeeID;
            }
            set
            {
                employeesavingspaymentinfo.EmployeeID = value;
            }
        }

        public string ContractName
        {
            get
            {
                return employeesavingspaymentinfo.ContractName;
            }
            set
            {
                employeesavingspaymentinfo.ContractName = value;
            }
        }

        public string PaymentNotes
        {
            get
            {
                return employeesavingspaymentinfo.PaymentNotes;
            }
            set
            {
                employeesavingspaymentinfo.PaymentNotes = value;
            }
        }

        public string AN
        {
            get
            {
                return employeesavingspaymentinfo.AN;
            }
            set
            {
                employeesavingspaymentinfo.AN = value;
            }
        }

        public string ANcurrency
        {
            get
            {
                return employeesavingspaymentinfo.ANcurrency;
            }
            set
            {
                employeesavingspaymentinfo.ANcurrency = value;
            }
        }

        public string AG
        {
            get
            {
                return employeesavingspaymentinfo.AG;
            }
            set
            {
                employeesavingspaymentinfo.AG = value;
            }
        }

        public string AGcurrency
        {
            get
            {
                return employeesavingspaymentinfo.AGcurrency;
            }
            set
            {
                employeesavingspaymentinfo.AGcurrency = value;
            }
        }

        public string BankName
        {
            get
            {
                return employeesavingspaymentinfo.BankName;
            }
            set
            {
                employeesavingspaymentinfo.BankName = value;
            }
        }

        public string BankCode
        {
            get
            {
                return employeesavingspaymentinfo.BankCode;
            }
            set
            {
                employeesavingspaymentinfo.BankCode = value;
            }
        }

        public string BankAccount
        {
            get
            {
                return employeesavingspaymentinfo.BankAccount;
            }
            set
            {
                employeesavingspaymentinfo.BankAccount = value;
            }
        }

        public ContractSequenceEnum Sequence
        {
            get
            {
                // The conversion runs in both directions, SAP to wrapper here and back in the
                // setter, so each enum member needs a counterpart on the other side.
                return Wrapper.Wrapper.ConvertEnum<ContractSequenceEnum>(employeesavingspaymentinfo.Sequence);
            }
            set
            {
                employeesavingspaymentinfo.Sequence = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ContractSequenceEnum>(value);
            }
        }

        public void SetCurrentLine(int LineNum)
        {
            // This SAP call runs before Execute, so if it throws, Execute is never reached.
            employeesavingspaymentinfo.SetCurrentLine(LineNum);
            this.Execute(OriginalSapObject, "SetCurrentLine");
        }

        public void Add()
        {
            // As in SetCurrentLine, the SAP Add call runs first and Execute only afterwards.
            employeesavingspaymentinfo.Add();
            this.Execute(OriginalSapObject, "Add");
        }

        public override void DisposeImp()
        {
            // After the release the field is set to null, so every forwarding member throws until
            // SetOriginalSapObject supplies a new object; the cached userfields is not cleared
            // here.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return employeesavingspaymentinfo;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast to dynamic delays the type check until run time, so an argument that is not
            // an EmployeeSavingsPaymentInfo fails when it is assigned here.
            employeesavingspaymentinfo = (dynamic)newObject;
        }
    }
}
