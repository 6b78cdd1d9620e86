/*
 * Wraps a SAP Business One DI API EmployeeEducationInfo COM object behind the
 * BaseLayer.DI.EmployeeEducationInfo interface. Most properties read and write straight through to
 * the held COM object, while UserFields is wrapped lazily and registered in the inherited
 * disposables list with a callback that re-reads the COM value. SetCurrentLine and Add call the
 * COM method first, then pass the object and method name to the inherited Execute. DisposeImp
 * releases the COM object and clears the reference, so pass-through members used afterwards hit a
 * null reference.
 */
using System;
using BaseCom = CylaLia.SAP.BaseCom;
using Com = SAPbobsCOM;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [PostSharp.Patterns.Diagnostics.Log(AttributeInheritance = PostSharp.Extensibility.MulticastInheritance.None)]
    [Wrapper.Wraps(WrapperType = typeof(Com.EmployeeEducationInfo))]
    internal class EmployeeEducationInfoSap : BaseCom.BaseCOMBridge, BaseLayer.DI.EmployeeEducationInfo
    {
        /// <summary>
        /// Replaced through SetOriginalSapObject and cleared by DisposeImp; every pass-through
        /// member reads whatever object is stored here at call time.
        /// </summary>
        public SAPbobsCOM.EmployeeEducationInfo OriginalSapObject { get; private set; }

        public EmployeeEducationInfoSap(Com.EmployeeEducationInfo __employeeeducationinfo) : base()
        {
            OriginalSapObject = __employeeeducationinfo;
        }

        /// <summary>
        /// Held only in this wrapper and never forwarded to the COM object.
        /// </summary>
        private string token;

        public string Token
        {
            get { return token; }

            set { token = value; }
        }

        private BaseLayer.DI.UserFields userfields;

        public BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // The null check builds the wrapper once; a later SetOriginalSapObject does not
                // rebuild it, so the cached wrapper keeps the earlier COM UserFields.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(OriginalSapObject.UserFields, this);
                    disposables.Add(new BaseCom.DisposeDecriptor()
                    {
                        NameProperty = "UserFields",
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () =>
                        {
                            // The lambda reads OriginalSapObject when invoked, so it sees the
                            // object most recently stored, not the one present when the descriptor
                            // was built.
                            return OriginalSapObject.UserFields;
                        }
                    });
                }
                return userfields;
            }
        }

        public int Count
        {
            get { return OriginalSapObject .Count; }
        }

        public int LineNum
        {
            get { return OriginalSapObject .LineNum; }
        }

        public DateTime FromDate
        {
            get { return OriginalSapObject .FromDate; }
            set { OriginalSapObject .FromDate = value; }
        }

        public DateTime ToDate
        {
            get { return OriginalSapObject .ToDate; }
            set { OriginalSapObject .ToDate = value; }
        }

        public Int32 EducationType
        {
            get { return OriginalSapObject .EducationType; }
            set { OriginalSapObject .EducationType = value; }
        }

        public String Institute
        {
            get { return OriginalSapObject .Institute; }
            set { OriginalSapObject .Institute = value; }
        }

        public String Major
        {
            get { return OriginalSapObject .Major; }
            set { OriginalSapObject .Major = value; }
        }

        public String Diploma
        {
            get { return OriginalSapObject .Diploma; }
            set { OriginalSapObject .Diploma = value; }
        }

        public Int32 EmployeeNo
        {
            get { return OriginalSapObject .EmployeeNo; }
            set { OriginalSapObject .EmployeeNo = value; }
        }

        /// <summary>
        /// The parameter shadows the LineNum property inside this method.
        /// </summary>
        public void SetCurrentLine(Int32 LineNum)
        {
            OriginalSapObject .SetCurrentLine(LineNum);
            Execute(OriginalSapObject , "SetCurrentLine");
        }

        public void Add()
        {
            OriginalSapObject.Add();
            Execute(OriginalSapObject, "Add");
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at runtime, so an object of another type
            // throws a binder exception here.
            OriginalSapObject = (dynamic)newObject;
        }
    }
}
