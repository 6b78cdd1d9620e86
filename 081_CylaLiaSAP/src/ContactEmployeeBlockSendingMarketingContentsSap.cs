/*
 * Wraps a SAP Business One DI API COM object that holds a contact employee's block on marketing
 * content for one communication medium, and exposes it through the BaseLayer.DI interface. The
 * properties read and write straight through to the wrapped object. Add, Delete and SetCurrentLine
 * call the COM method first and then pass the object and the method name to the base class's
 * Execute. DisposeImp releases and clears the object, so any member used after it throws.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;
namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ContactEmployeeBlockSendingMarketingContents))]
    internal class ContactEmployeeBlockSendingMarketingContentsSap : BaseCOMBridge, BaseLayer.DI.ContactEmployeeBlockSendingMarketingContents
    {
        /// <summary>
        /// The single backing field shared by OriginalSapObject, every pass-through property and
        /// the overrides. The constructor stores it without a null check.
        /// </summary>
        private SAPbobsCOM.ContactEmployeeBlockSendingMarketingContents contactemployeeblocksendingmarketingcontents;
        public SAPbobsCOM.ContactEmployeeBlockSendingMarketingContents OriginalSapObject
        {
            get
            {
                return this.contactemployeeblocksendingmarketingcontents;
            }
            private set
            {
                this.contactemployeeblocksendingmarketingcontents = value;
            }
        }
        public ContactEmployeeBlockSendingMarketingContentsSap(SAPbobsCOM.ContactEmployeeBlockSendingMarketingContents __contactemployeeblocksendingmarketingcontents)
        {
            this.contactemployeeblocksendingmarketingcontents = __contactemployeeblocksendingmarketingcontents;
        }
        /// <summary>
        /// Token is kept only on the wrapper and is never passed to the COM object.
        /// </summary>
        private string token;
        public string Token
        {
            get
            {
                return this.token;
            }
            set
            {
                this.token = value;
            }
        }
        public int ContactEmployeeAbsEntry
        {
            get
            {
                return this.contactemployeeblocksendingmarketingcontents.ContactEmployeeAbsEntry;
            }
            set
            {
                this.contactemployeeblocksendingmarketingcontents.ContactEmployeeAbsEntry = value;
            }
        }
        public int CommunicationMediaId
        {
            get
            {
                return this.contactemployeeblocksendingmarketingcontents.CommunicationMediaId;
            }
            set
            {
                this.contactemployeeblocksendingmarketingcontents.CommunicationMediaId = value;
            }
        }
        /// <summary>
        /// ConvertEnum maps the SAPbobsCOM enum to the BaseLayer enum on get and maps it back on
        /// set.
        /// </summary>
        public BaseLayer.DI.BoYesNoEnum Choose
        {
            get
            {
                return this.contactemployeeblocksendingmarketingcontents.Choose.ConvertEnum<BaseLayer.DI.BoYesNoEnum>();
            }
            set
            {
                this.contactemployeeblocksendingmarketingcontents.Choose = value.ConvertEnum<SAPbobsCOM.BoYesNoEnum>();
            }
        }
        public void Add()
        {
            this.contactemployeeblocksendingmarketingcontents.Add();
            // Execute runs only after the COM call has returned, and it gets the method name as a
            // string.
            Execute(OriginalSapObject, "Add");
        }
        public void Delete()
        {
            this.contactemployeeblocksendingmarketingcontents.Delete();
            Execute(OriginalSapObject, "Delete");
        }
        public void SetCurrentLine(int LineNum)
        {
            this.contactemployeeblocksendingmarketingcontents.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");
        }
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return contactemployeeblocksendingmarketingcontents;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so an object of the wrong type
            // throws here rather than failing to compile.
            contactemployeeblocksendingmarketingcontents = (dynamic)newObject;
        }
    }
}
