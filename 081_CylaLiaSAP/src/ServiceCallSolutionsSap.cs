/*
 * Adapts a SAP DI API service-call-solutions COM object to the CylaLia ServiceCallSolutions
 * interface. Property reads and writes pass straight to the held COM object. SetCurrentLine, Add
 * and Delete also hand their method name to the base bridge's Execute once the COM call returns.
 * The UserFields wrapper is built on first use and registered for disposal, and DisposeImp
 * releases the COM object itself.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ServiceCallSolutions))]
    class ServiceCallSolutionsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ServiceCallSolutions
    {
        private SAPbobsCOM.ServiceCallSolutions servicecallsolutions;
        public SAPbobsCOM.ServiceCallSolutions OriginalSapObject
        {
            get
            {
                return servicecallsolutions;
            }
            private set
            {
                servicecallsolutions = value;
            }
        }
        public ServiceCallSolutionsSap(SAPbobsCOM.ServiceCallSolutions __servicecallsolutions)
        {
            servicecallsolutions = __servicecallsolutions;
        }

        /// <summary>
        /// Held only in this wrapper; it is never passed to the COM object.
        /// </summary>
        private string token;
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

        private CylaLia.BaseLayer.DI.UserFields userfields;
        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // The wrapper is built on first read and cached, so later reads return the same
                // instance.
                if (userfields == null)
                {
                    this.userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(this.servicecallsolutions.UserFields, this);
                    // The delegate reads the field when it is called, so it follows any object
                    // later set through SetOriginalSapObject.
                    disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = this.userfields, GetOriginSAPValueMethod = () => { return this.servicecallsolutions.UserFields; }, NameProperty = "UserFields" });
                }
                return userfields;
            }

        }

        public int Count
        {
            get
            {
                return servicecallsolutions.Count;
            }
        }

        public int LineNum
        {
            get
            {
                return servicecallsolutions.LineNum;
            }
        }

        public int SolutionID
        {
            get
            {
                return servicecallsolutions.SolutionID;
            }
            set
            {
                servicecallsolutions.SolutionID = value;
            }
        }

        /// <summary>
        /// Moves the COM object's current line; LineNum and SolutionID then refer to the selected
        /// line.
        /// </summary>
        public void SetCurrentLine(int LineNum)
        {
            servicecallsolutions.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");
        }

        public void Add()
        {
            servicecallsolutions.Add();
            Execute(OriginalSapObject, "Add");
        }

        public void Delete()
        {
            servicecallsolutions.Delete();
            Execute(OriginalSapObject, "Delete");
        }

        /// <summary>
        /// The private setter clears the field, so GetOriginalSapObject returns null after
        /// disposal.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return servicecallsolutions;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException if newObject is not a ServiceCallSolutions COM
            // object.
            this.servicecallsolutions = (SAPbobsCOM.ServiceCallSolutions)newObject;
        }
    }
}
