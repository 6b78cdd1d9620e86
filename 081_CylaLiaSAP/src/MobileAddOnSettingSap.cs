/*
 * Wraps a SAPbobsCOM MobileAddOnSetting COM object behind the MobileAddOnSetting interface so
 * callers work with CylaLia types instead of the COM types. Most properties read and write
 * straight through to the wrapped object. Enum properties are converted both ways with
 * Wrapper.ConvertEnum. The XML import and export methods forward to the COM object. Disposal
 * releases the COM object and clears the reference, so every forwarding member needs the object to
 * still be present.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    /// <summary>
    /// The attribute ties this wrapper class to the COM type it forwards to.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.MobileAddOnSetting))]
    internal class MobileAddOnSettingSap : BaseCOMBridge, MobileAddOnSetting
    {
        /// <summary>
        /// Backing field shared by OriginalSapObject and the Get/SetOriginalSapObject overrides. It
        /// is null after DisposeImp runs.
        /// </summary>
        private SAPbobsCOM.MobileAddOnSetting mobileaddonsetting;
        #region ObjectMethods

        #region Constructors-Destructor

        [Log(AttributePriority = 2)]
        public SAPbobsCOM.MobileAddOnSetting OriginalSapObject
        {
            get { return mobileaddonsetting; }
            private set { mobileaddonsetting = value; }
        }

        /// <summary>
        /// Stores the COM object as given. There is no null check, so a null argument only fails
        /// later, when a member is first used.
        /// </summary>
        [Log(AttributePriority = 2)]
        public MobileAddOnSettingSap(SAPbobsCOM.MobileAddOnSetting __mobileaddonsetting)
        {
            OriginalSapObject = __mobileaddonsetting;
        }

        #endregion
        #region UDFProperties

        #endregion
        #region Properties

        /// <summary>
        /// Unlike the other properties, Token is held only in this wrapper and is never read from
        /// or written to the COM object.
        /// </summary>
        public string Token { get; set; }


        public string Code
        {
            get { return OriginalSapObject.Code; }
            set { OriginalSapObject.Code = value; }
        }

        public string Description
        {
            get { return OriginalSapObject.Description; }
            set { OriginalSapObject.Description = value; }
        }

        public string Url
        {
            get { return OriginalSapObject.Url; }
            set { OriginalSapObject.Url = value; }
        }

        public MobileAddonSettingTypeEnum Type
        {
            // The getter converts the COM enum to the CylaLia enum, and the setter converts back.
            // Both directions must stay in step when either enum changes.
            get { return Wrapper.Wrapper.ConvertEnum<MobileAddonSettingTypeEnum>(OriginalSapObject.Type); }
            set { OriginalSapObject.Type = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.MobileAddonSettingTypeEnum>(value); }
        }

        public string Provider
        {
            get { return OriginalSapObject.Provider; }
            set { OriginalSapObject.Provider = value; }
        }

        public ViewStyleTypeEnum ViewStyle
        {
            get { return Wrapper.Wrapper.ConvertEnum<ViewStyleTypeEnum>(OriginalSapObject.ViewStyle); }
            set { OriginalSapObject.ViewStyle = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ViewStyleTypeEnum>(value); }
        }

        public LogonMethodEnum LogonMethod
        {
            get { return Wrapper.Wrapper.ConvertEnum<LogonMethodEnum>(OriginalSapObject.LogonMethod); }
            set { OriginalSapObject.LogonMethod = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.LogonMethodEnum>(value); }
        }

        /// <summary>
        /// The four yes/no properties reuse the same conversion in both directions between the COM
        /// BoYesNoEnum and the CylaLia BoYesNoEnum.
        /// </summary>
        public BoYesNoEnum Enable
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(OriginalSapObject.Enable); }
            set { OriginalSapObject.Enable = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public BoYesNoEnum B1MobileApp
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(OriginalSapObject.B1MobileApp); }
            set { OriginalSapObject.B1MobileApp = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public BoYesNoEnum B1SalesApp
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(OriginalSapObject.B1SalesApp); }
            set { OriginalSapObject.B1SalesApp = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public BoYesNoEnum B1ServiceApp
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(OriginalSapObject.B1ServiceApp); }
            set { OriginalSapObject.B1ServiceApp = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        #endregion
        #region Methods

        [Log(AttributePriority = 2)]
        public void ToXMLFile(string bstrFileName)
        {
            OriginalSapObject.ToXMLFile(bstrFileName);
            // After the COM call returns, the object and the method name are handed to the base
            // class's Execute.
            Execute(OriginalSapObject, "ToXMLFile");
        }


        [Log(AttributePriority = 2)]
        public string ToXMLString()
        {
            // Returns the COM object's XML text directly, with no conversion.
            return OriginalSapObject.ToXMLString();
        }


        [Log(AttributePriority = 2)]
        public string GetXMLSchema()
        {
            return OriginalSapObject.GetXMLSchema();
        }


        [Log(AttributePriority = 2)]
        public void FromXMLFile(string bstrFileName)
        {
            OriginalSapObject.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }


        [Log(AttributePriority = 2)]
        public void FromXMLString(string bstrXML)
        {
            OriginalSapObject.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        [Log(AttributePriority = 2)]
        public override void DisposeImp()
        {
            // Releases the COM object first and then nulls the reference. Any later property or
            // method call then fails on the null reference.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        [Log(AttributePriority = 2)]
        public override object GetOriginalSapObject()
        {
            return mobileaddonsetting;
        }

        [Log(AttributePriority = 2)]
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast goes through dynamic, so a newObject of the wrong type only fails at
            // runtime.
            mobileaddonsetting = (SAPbobsCOM.MobileAddOnSetting)(dynamic)newObject;
        }


        #endregion

        #endregion
    }
}
