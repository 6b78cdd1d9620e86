/*
 * Adapts a SAP DI API UserActionRecord COM object to the BaseLayer UserActionRecord interface.
 * Most properties read straight through to the wrapped object, which lives in one field that the
 * constructor sets and SetOriginalSapObject can replace. Action is converted between enum types,
 * and UserFields is wrapped lazily and registered in the base class disposables. DisposeImp
 * releases the COM object and clears the field.
 */
using System;
using SAPbobsCOM;
using CylaLia.BaseLayer;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.UserActionRecord))]
    internal class UserActionRecordSap : BaseCOMBridge, BaseLayer.DI.UserActionRecord, IBaseSap
    {

        SAPbobsCOM.UserActionRecord useractionrecord;
        public SAPbobsCOM.UserActionRecord OriginalSapObject { get => useractionrecord; private set => useractionrecord = value; }
        public UserActionRecordSap(SAPbobsCOM.UserActionRecord __useractionrecord)
        {
            useractionrecord = __useractionrecord;
        }
        string seg;

        /// <summary>
        /// Token is kept only in this wrapper and is never passed to the COM object.
        /// </summary>
        public string Token { get { return seg; } set { seg = value; } }
        public string UserCode => useractionrecord.UserCode;

        /// <summary>
        /// Converted through ConvertEnum on every read; nothing is cached.
        /// </summary>
        public BaseLayer.DI.UserActionTypeEnum Action => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.UserActionTypeEnum>(useractionrecord.Action);

        public string ActionBy => useractionrecord.ActionBy;

        public string ClientIP => useractionrecord.ClientIP;

        public string ClientName => useractionrecord.ClientName;

        public DateTime ActionDate => useractionrecord.ActionDate;

        public DateTime ActionTime => useractionrecord.ActionTime;
        BaseLayer.DI.UserFields userfields;
        public BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // Created once, so later reads return the same wrapper. The descriptor's delegate
                // rereads UserFields from whichever COM object the field holds when the delegate
                // is called.
                if (userfields is null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(this.useractionrecord.UserFields, this);
                    disposables.Add(new DisposeDecriptor { BaseObject = this.userfields, GetOriginSAPValueMethod = delegate { return this.useractionrecord.UserFields; }, NameProperty = nameof(this.UserFields) });
                }

                return userfields;
            }
        }

        public int Count => useractionrecord.Count;

        public string WindowsUser => useractionrecord.WindowsUser;

        public int WindowsSession => useractionrecord.WindowsSession;

        public string ProcessName => useractionrecord.ProcessName;

        public int ProcessID => useractionrecord.ProcessID;

        public int AliveDuration => useractionrecord.AliveDuration;

        public void SetCurrentLine(int LineNum)
        {
            useractionrecord.SetCurrentLine(LineNum);
            // Execute receives the COM object and this method's name after the current line has
            // moved.
            Execute(this.OriginalSapObject, nameof(this.SetCurrentLine));
        }

        public override void DisposeImp()
        {
            // The COM object is released before the field is cleared; after that, every
            // pass-through property would dereference null.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;

        }

        public override object GetOriginalSapObject()
        {
            return this.useractionrecord;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast is checked at run time, so an object of another type throws here.
            this.useractionrecord = (dynamic)newObject;

        }
    }
}
