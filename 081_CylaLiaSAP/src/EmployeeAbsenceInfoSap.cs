/*
 * Wraps a SAPbobsCOM.EmployeeAbsenceInfo COM object and forwards each property get and set
 * straight to it, so nothing except Token and the UserFields wrapper is cached here. UserFields is
 * wrapped lazily on first access and registered in the disposables list. SetCurrentLine and Add
 * call the COM method first and then pass the object and method name to Execute. DisposeImp
 * releases the COM object, and the Get/SetOriginalSapObject overrides let the base class read or
 * replace it.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.EmployeeAbsenceInfo))]
    internal class EmployeeAbsenceInfoSap : BaseCOMBridge, EmployeeAbsenceInfo
    {
        /// <summary>
        /// Every member reads or writes through this one reference; DisposeImp sets it to null.
        /// </summary>
        private SAPbobsCOM.EmployeeAbsenceInfo employeeabsenceinfo;

        public EmployeeAbsenceInfoSap(SAPbobsCOM.EmployeeAbsenceInfo __employeeabsenceinfo)
        {
            employeeabsenceinfo = __employeeabsenceinfo;
        }

        public SAPbobsCOM.EmployeeAbsenceInfo OriginalSapObject
        {
            get
            {
                return this.employeeabsenceinfo;
            }
            // Private so that only DisposeImp clears the reference from inside the class.
            private set
            {
                this.employeeabsenceinfo = value;
            }
        }

        /// <summary>
        /// Held only in this wrapper and never passed to the COM object.
        /// </summary>
        private string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        private UserFields userfields;
        public UserFields UserFields
        {
            get
            {
                // Built once, then cached; replacing the object through SetOriginalSapObject does
                // not reset this field.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(this.employeeabsenceinfo.UserFields, this);
                    // The lambda reads UserFields from whatever object the field holds when it
                    // runs, not the object present when the descriptor was created.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => { return this.employeeabsenceinfo.UserFields; },
                        NameProperty = "UserFields"
                    });
                }
                return userfields;
            }
        }

        /// <summary>
        /// Count and LineNum are read-only; line selection goes through SetCurrentLine.
        /// </summary>
        public int Count
        {
            get
            {
                return this.employeeabsenceinfo.Count;
            }
        }

        public int LineNum
        {
            get
            {
                return this.employeeabsenceinfo.LineNum;
            }
        }

        public DateTime FromDate
        {
            get
            {
                return this.employeeabsenceinfo.FromDate;
            }
            set
            {
                this.employeeabsenceinfo.FromDate = value;
            }
        }

        public DateTime ToDate
        {
            get
            {
                return this.employeeabsenceinfo.ToDate;
            }
            set
            {
                this.employeeabsenceinfo.ToDate = value;
            }
        }

        public string Reason
        {
            get
            {
                return this.employeeabsenceinfo.Reason;
            }
            set
            {
                this.employeeabsenceinfo.Reason = value;
            }
        }

        public string ApprovedBy
        {
            get
            {
                return this.employeeabsenceinfo.ApprovedBy;
            }
            set
            {
                this.employeeabsenceinfo.ApprovedBy = value;
            }
        }

        public int EmployeeID
        {
            get
            {
                return this.employeeabsenceinfo.EmployeeID;
            }
            set
            {
                this.employeeabsenceinfo.EmployeeID = value;
            }
        }

        public int ConfirmerNumber
        {
            get
            {
                return this.employeeabsenceinfo.ConfirmerNumber;
            }
            set
            {
                this.employeeabsenceinfo.ConfirmerNumber = value;
            }
        }

        public void SetCurrentLine(int LineNum)
        {
            this.employeeabsenceinfo.SetCurrentLine(LineNum);
            // Runs only after the COM call returns, so an exception from SetCurrentLine skips
            // Execute.
            Execute(this.OriginalSapObject, "SetCurrentLine");
        }

        public void Add()
        {
            this.employeeabsenceinfo.Add();
            // As with SetCurrentLine, Execute is reached only if the COM Add call does not throw.
            Execute(this.OriginalSapObject, "Add");
        }

        public override void DisposeImp()
        {
            // Releases the COM object before clearing the reference, so the release still has the
            // object to act on.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.employeeabsenceinfo;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast is checked at run time, so an object that is not an
            // EmployeeAbsenceInfo throws here rather than at compile time.
            this.employeeabsenceinfo = (dynamic)newObject;
        }
    }
}
