/*
 * Adapts an SAP Business One UserValidValues COM object to the UserValidValues interface,
 * forwarding Count, FieldValue, Add and SetCurrentLine to it. Add and SetCurrentLine each call the
 * COM method first and then pass the original object and the method name to Execute. UserFields is
 * wrapped only on first access and recorded in disposables. DisposeImp releases the COM object and
 * clears the field.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.UserValidValues))]
    class UserValidValuesSap : BaseCOMBridge, UserValidValues, IBaseSap
    {
        private SAPbobsCOM.UserValidValues uservalidvalues;
        private string smk;
        public SAPbobsCOM.UserValidValues OriginalSapObject { get => uservalidvalues;
            private set
            {
                uservalidvalues = value; } }

        public UserValidValuesSap(SAPbobsCOM.UserValidValues __uservalidvalues)
        {
            uservalidvalues = __uservalidvalues;
        }

        public string Token { get => smk; set => smk = value; }

        public int Count => uservalidvalues.Count;

        private CylaLia.BaseLayer.DI.UserFields userfields;
        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                if (userfields == null)
                {

                    // The wrapper is built once and cached in userfields, so repeated reads return
                    // the same instance.
                    userfields = (Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(uservalidvalues.UserFields, this));
                    // The delegate reads uservalidvalues.UserFields when it is invoked, so it sees
                    // whatever COM object the field holds at that time.
                    disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = (userfields), GetOriginSAPValueMethod = () => { return (uservalidvalues.UserFields); }, NameProperty = nameof(UserFields) });
                }
                return userfields;
            }
        }
        public string FieldValue { get => uservalidvalues.FieldValue; set => uservalidvalues.FieldValue = value; }

        public void Add()
        {
            uservalidvalues.Add();
            Execute(OriginalSapObject, nameof(Add));
        }

        public void SetCurrentLine(int LineNum)
        {
            uservalidvalues.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, nameof(SetCurrentLine));
        }
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return uservalidvalues;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Going through dynamic defers the type conversion to run time, so an incompatible
            // object fails here rather than at compile time.
            uservalidvalues = (newObject as dynamic);
        }
    }
}
