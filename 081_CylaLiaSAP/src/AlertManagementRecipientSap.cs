/*
 * Wraps a SAPbobsCOM AlertManagementRecipient COM object behind the AlertManagementRecipient
 * interface, and most members simply forward to the held object. The yes/no properties convert in
 * both directions between the wrapper's BoYesNoEnum and SAPbobsCOM.BoYesNoEnum using
 * Wrapper.ConvertEnum. The methods that write or load XML call the COM method first and then pass
 * the object and the method name to the inherited Execute. DisposeImp releases the COM object and
 * sets the reference to null, so the wrapper should not be used after it is disposed.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.AlertManagementRecipient))]
    internal class AlertManagementRecipientSap : BaseCOMBridge, AlertManagementRecipient
    {
        /// <summary>
        /// OriginalSapObject, GetOriginalSapObject and SetOriginalSapObject all read or replace
        /// this one field.
        /// </summary>
        private SAPbobsCOM.AlertManagementRecipient alertmanagementrecipient;

        public SAPbobsCOM.AlertManagementRecipient OriginalSapObject
        {
            get => alertmanagementrecipient;
            private set => alertmanagementrecipient = value;
        }

        public AlertManagementRecipientSap(SAPbobsCOM.AlertManagementRecipient __alertmanagementrecipient)
        {
            OriginalSapObject = __alertmanagementrecipient;
        }
        private string token;
        /// <summary>
        /// Token lives only in the wrapper and is never passed to the COM object.
        /// </summary>
        public string Token
        {
            get => token;
            set => token = value;
        }
        /// <summary>
        /// Code has no setter here, so callers cannot change it through the wrapper.
        /// </summary>
        public int Code
        {
            get => alertmanagementrecipient.Code;
        }
        public int UserCode
        {
            get => alertmanagementrecipient.UserCode;
            set => alertmanagementrecipient.UserCode = value;
        }
        public BoYesNoEnum SendEmail
        {
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(alertmanagementrecipient.SendEmail);
            set => alertmanagementrecipient.SendEmail = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }
        public BoYesNoEnum SendSMS
        {
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(alertmanagementrecipient.SendSMS);
            set => alertmanagementrecipient.SendSMS = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }
        public BoYesNoEnum SendFax
        {
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(alertmanagementrecipient.SendFax);
            set => alertmanagementrecipient.SendFax = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }
        public BoYesNoEnum SendInternal
        {
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(alertmanagementrecipient.SendInternal);
            set => alertmanagementrecipient.SendInternal = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }
        public void ToXMLFile(string bstrFileName)
        {
           
                        alertmanagementrecipient.ToXMLFile(bstrFileName);
            // The COM call runs before Execute, so if the COM object throws, Execute is skipped.
            Execute(OriginalSapObject, nameof(OriginalSapObject.ToXMLFile));
                    }
        public string ToXMLString()
        {
           
                        // The read-only XML methods return the COM result directly and do not call
                        // Execute.
                        return alertmanagementrecipient.ToXMLString();
        }
        public string GetXMLSchema()
        {
           
                        return alertmanagementrecipient.GetXMLSchema();
        }
        public void FromXMLFile(string bstrFileName)
        {
           
                        alertmanagementrecipient.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(OriginalSapObject.FromXMLFile));
                    }
        public void FromXMLString(string bstrXML)
        {
           
                        alertmanagementrecipient.FromXMLString(bstrXML);
            Execute(OriginalSapObject, nameof(OriginalSapObject.FromXMLString));
                    }
        public override void DisposeImp()
        {
           
                        // The reference is cleared after release so the wrapper no longer holds
                        // the released COM object.
                        Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
                    }
        public override object GetOriginalSapObject()
        {
           
                        return alertmanagementrecipient;
        }
        public override void SetOriginalSapObject(object newObject)
        {
           
                        // The dynamic cast checks the type at runtime, so an object of the wrong
                        // type fails here rather than at compile time.
                        alertmanagementrecipient = (dynamic)newObject;
                    }
    }
}
